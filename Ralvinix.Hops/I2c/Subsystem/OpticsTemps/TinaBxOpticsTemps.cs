/*
 * Fills the optics temperature array with four TinaBxPt100 controllers on channels A–D, one per
 * named optic. Each uses common settings index 0–3 and the same three numeric constants. Each
 * controller is stored in its enum slot and in the matching named property.
 */
using Ralvinix.Hops.I2c.Subsystem.TinaPt100;
namespace Ralvinix.Hops.I2c.Subsystem.OpticsTemps
{
    public class TinaBxOpticsTemps : AbstractOpticsTemps
    {
        public TinaBxOpticsTemps(uint handle)
        {
            // Any slot not assigned below stays null.
            OpticsTemps = new AbstractTemp[(int)NumOpticsTemps.MAX];

            Brf = OpticsTemps[(int)NumOpticsTemps.BRF] =
                new TinaBxPt100(handle, "A", "BRF", TinaPt100Common.CreatePT100Common(0),
                                                            100f, 114000f, 10000f);
            Shg = OpticsTemps[(int)NumOpticsTemps.SHG] =
                new TinaBxPt100(handle, "B", "SHG", TinaPt100Common.CreatePT100Common(1),
                                                            100f, 114000f, 10000f);
            Eta = OpticsTemps[(int)NumOpticsTemps.ETA] =
                new TinaBxPt100(handle, "C", "ETA", TinaPt100Common.CreatePT100Common(2),
                                                            100f, 114000f, 10000f);
            Thg = OpticsTemps[(int)NumOpticsTemps.THG] =
                new TinaBxPt100(handle, "D", "THG", TinaPt100Common.CreatePT100Common(3),
                                                            100f, 114000f, 10000f);
        }
    }
}
