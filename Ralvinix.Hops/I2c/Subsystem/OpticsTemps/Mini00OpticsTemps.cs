using Ralvinix.Hops.I2c.Subsystem.SmallTec;

namespace Ralvinix.Hops.I2c.Subsystem.OpticsTemps
{
    /// Abstract class for optical assemblies
    /// - BRF temperature control sensor.
    /// - SHG temperature control sensor.
    /// - Provides access to BRF and SHG.
    public class Mini00OpticsTemps : AbstractOpticsTemps
    {
        /// Create and initialize private variables.
        /// handle device handle.
        public Mini00OpticsTemps(uint handle)
        {
            OpticsTemps = new AbstractTemp[4];
            Brf = OpticsTemps[0] = new Mini00SmallTec(handle, "BRF", SmallTecCommon.CreatePT100Common(0));
            Shg = OpticsTemps[1] = new Mini00SmallTec(handle, "SHG", SmallTecCommon.CreatePT100Common(1));
            // DummyTemp fills slots 2 and 3, so OpticsTemps always has four entries and Eta and
            // Thg are never null.
            Eta = OpticsTemps[2] = new DummyTemp();
            Thg = OpticsTemps[3] = new DummyTemp();
        }
    }
}
