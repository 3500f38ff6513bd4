/*
 * Fills the four optics temperature slots. BRF and SHG are small TEC controllers built from PT100
 * common settings 0 and 1, while ETA and THG are dummies. Each named property refers to the same
 * object as its array entry.
 */
using Ralvinix.Hops.I2c.System;
using Ralvinix.Hops.I2c.Subsystem.SmallTec;

namespace Ralvinix.Hops.I2c.Subsystem.OpticsTemps
{
    public class MiniXAxOpticsTemps : AbstractOpticsTemps
    {
        public MiniXAxOpticsTemps(uint handle)
        {
            OpticsTemps = new AbstractTemp[4];
            Brf = OpticsTemps[0] = new MiniXAxSmallTec(handle, "BRF", SmallTecCommon.CreatePT100Common(0));
            Shg = OpticsTemps[1] = new MiniXAxSmallTec(handle, "SHG", SmallTecCommon.CreatePT100Common(1));
            Eta = OpticsTemps[2] = new DummyTemp();
            Thg = OpticsTemps[3] = new DummyTemp();
        }
    }
}
