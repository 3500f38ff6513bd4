/*
 * Takes the Poquito main GPIO layout unchanged.
 */
namespace Ralvinix.Hops.I2c.Subsystem.Gpio
{
    public class Mini00Gpio : PoquitoMainGpio
    {
        public Mini00Gpio(uint handle) : base(handle)
        {
        }
    }
}
