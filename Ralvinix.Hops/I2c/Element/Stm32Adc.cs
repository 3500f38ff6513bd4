/*
 * Reads a float from one fixed location of a device through Stm32<float>.Read, using the handle
 * and slave address given at construction.
 */
using Ralvinix.I2c.Device;

namespace Ralvinix.Hops.I2c.Element
{
    public class Stm32Adc : IAdc
    {
        public Stm32Adc(uint handle, byte slaveAddress, ushort location)
        {
            // With Levels set to 1, an element that divides the reading by Levels keeps it
            // unchanged.
            Levels = 1;
            Handle = handle;
            SlaveAddress = slaveAddress;
            Location = location;
        }

        public uint Levels { get; protected set; }
        protected uint Handle { get; set; }
        protected byte SlaveAddress { get; set; }
        protected ushort Location { get; set; }

        public virtual double Read()
        {
            return Stm32<float>.Read(Handle, SlaveAddress, Location);
        }
    }
}
