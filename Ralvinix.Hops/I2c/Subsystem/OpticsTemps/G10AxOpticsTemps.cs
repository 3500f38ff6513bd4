/*
 * Creates the four PT100 optics temperature channels of a G10-Ax head. Each uses the shared
 * parameters for its index plus four constants, and channel A differs from B–D in its first and
 * last constants.
 */
namespace Ralvinix.Hops.I2c.Subsystem.OpticsTemps
{
    using Ralvinix.Hops.I2c.Element;   
    using Ralvinix.Hops.I2c.Subsystem.TinaPt100;

    /// <summary>
    /// The temperatures in G10-Ax heads. 
    /// </summary>
    public class G10AxOpticsTemps : AbstractOpticsTemps
    {
        #region Constructors

        public G10AxOpticsTemps(uint handle)
        {
            this.OpticsTemps = new AbstractTemp[4];
            this.Brf = this.OpticsTemps[0] = new TinaCxPT100(handle, "A", "BRF", TinaPt100Common.CreatePT100Common(0), 1194f, 6490f, 243f, 10874f);
            this.Shg = this.OpticsTemps[1] = new TinaCxPT100(handle, "B", "SHG", TinaPt100Common.CreatePT100Common(1), 1213f, 6490f, 243f, 11049f);
            // Slot 3 is filled before slot 2, but every slot is set once the constructor ends,
            // with slot 2 labelled "-C-".
            this.Eta = this.OpticsTemps[3] = new TinaCxPT100(handle, "D", "ETA", TinaPt100Common.CreatePT100Common(3), 1213f, 6490f, 243f, 11049f);
            this.Thg = this.OpticsTemps[2] = new TinaCxPT100(handle, "C", "-C-", TinaPt100Common.CreatePT100Common(2), 1213f, 6490f, 243f, 11049f);
        }
        #endregion
    }
}
