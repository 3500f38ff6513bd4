using Ralvinix.Hops.I2c.System;
using Ralvinix.Hops.I2c.Subsystem.TinaPt100;

namespace Ralvinix.Hops.I2c.Subsystem.OpticsTemps
{
    public class TinaCxOpticsTemps : AbstractOpticsTemps
    {
        // *These numbers came from an upgraded G8.3-2 Poquito system (SP Date 6/12/2013).
        // *It is assumed R5 is 10k for all these tecs as this is what the internal
        // circuit was based on. If not 10k there will be some innaccuracy.
        public TinaCxOpticsTemps(uint handle)
        {
            // Channels A-D use PT100 common indexes 0-3. The four floats are default R1-R4,
            // checked against the EEPROM values in Initialize; only BRF differs from the other
            // three.
            OpticsTemps = new AbstractTemp[4];
            Brf = OpticsTemps[0] = new TinaCxPT100(handle, "A", "BRF", TinaPt100Common.CreatePT100Common(0), 1194f, 6490f, 243f, 10874f);
            Shg = OpticsTemps[1] = new TinaCxPT100(handle, "B", "SHG", TinaPt100Common.CreatePT100Common(1), 1213f, 6490f, 243f, 11049f);
            Eta = OpticsTemps[2] = new TinaCxPT100(handle, "C", "ETA", TinaPt100Common.CreatePT100Common(2), 1213f, 6490f, 243f, 11049f);
            Thg = OpticsTemps[3] = new TinaCxPT100(handle, "D", "THG", TinaPt100Common.CreatePT100Common(3), 1213f, 6490f, 243f, 11049f);
        }
    }
}
