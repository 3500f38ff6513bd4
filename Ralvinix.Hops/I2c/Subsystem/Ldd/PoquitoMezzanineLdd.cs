/*
 * Starts from the base LDD subsystem and sets photodiode gain to a raw X9119 pot value, 0 to 1023.
 */
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Subsystem.Ldd
{
    public class PoquitoMezzanineLdd : AbstractLdd
    {
        public PoquitoMezzanineLdd(uint handle)
            : base(handle)
        {
            PhotodiodeGain = new DacElement("Photodiode Gain (0-1023)", new X9119Dac(handle, I2cAddress.Pot.PhotodiodeGain));
        }
    }
}
