/*
 * Uses the TinaDx GPIO layout unchanged for the given bus handle.
 */
namespace Ralvinix.Hops.I2c.Subsystem.Gpio
{
    public class G10AxGpio : TinaDxGpio
    {
        public G10AxGpio(uint handle)
            : base(handle)
        {
        }
    }
}
