/*
 * Builds a GPIO subsystem that keeps no handle and adds no elements of its own.
 */
namespace Ralvinix.Hops.I2c.Subsystem.Gpio
{
    public class PoquitoMezzanineGpio : AbstractGpio
    {
        public PoquitoMezzanineGpio(uint handle)
        {
        }
    }
}
