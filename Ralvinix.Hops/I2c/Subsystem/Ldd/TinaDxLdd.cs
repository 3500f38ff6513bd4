/*
 * Behaves like the TinaCx LDD, except that the UV and IR head power readbacks are set to null.
 */
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Subsystem.Ldd
{
    public class TinaDxLdd : TinaCxLdd
    {
        public TinaDxLdd(uint handle)
            : base(handle)
        {
            HeadPowerActUV = null;
            HeadPowerActIR = null;
        }
    }
}
