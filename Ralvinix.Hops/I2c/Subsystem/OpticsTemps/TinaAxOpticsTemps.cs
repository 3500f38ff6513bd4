using Ralvinix.Hops.I2c.Subsystem.TinaPt100;

namespace Ralvinix.Hops.I2c.Subsystem.OpticsTemps
{
    /// Abstract class for optical assemblies
    /// - BRF temperature control sensor.
    /// - SHG temperature control sensor.
    /// - Provides access to BRF and SHG.
    public class TinaAxOpticsTemps : AbstractOpticsTemps
    {
        /// Create and initialize private variables.
        /// handle device handle.
        public TinaAxOpticsTemps(uint handle)
        {
            OpticsTemps = new AbstractTemp[4];
            // The channel letter, name, array slot and CreatePT100Common index move together, from
            // A/BRF/0 through D/THG/3.
            Brf = OpticsTemps[0] = new TinaAxPt100(handle, "A", "BRF", TinaPt100Common.CreatePT100Common(0));
            Shg = OpticsTemps[1] = new TinaAxPt100(handle, "B", "SHG", TinaPt100Common.CreatePT100Common(1));
            Eta = OpticsTemps[2] = new TinaAxPt100(handle, "C", "ETA", TinaPt100Common.CreatePT100Common(2));
            Thg = OpticsTemps[3] = new TinaAxPt100(handle, "D", "THG", TinaPt100Common.CreatePT100Common(3));
        }
    }
}
