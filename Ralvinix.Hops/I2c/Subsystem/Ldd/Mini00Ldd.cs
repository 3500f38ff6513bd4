/*
 * Poquito main LDD with a photodiode gain pot that replaces any gain element the base constructors
 * set.
 */
namespace Ralvinix.Hops.I2c.Subsystem.Ldd
{
    using Ralvinix.Hops.I2c.Element;


    public class Mini00Ldd : PoquitoMainLdd
    {
        public Mini00Ldd(uint handle)
            : base(handle)
        {
            PhotodiodeGain = new DacElement("Photodiode Gain (0-1023)", new X9119Dac(handle, I2cAddress.Pot.PhotodiodeGain));
        }
    }
}
