/*
 * Reads one fixed channel of an ADS7828 through ADS7828.Read, using the handle, slave address and
 * channel given at construction. It reports 4096 levels for elements that scale codes by Levels.
 */
using Ralvinix.I2c.Device;

namespace Ralvinix.Hops.I2c.Element
{
    public class Ads7828Adc : IAdc
    {
        public Ads7828Adc(uint handle, byte slaveAddress, byte channel)
        {
            Levels = 4096;
            Handle = handle;
            SlaveAddress = slaveAddress;
            Channel = channel;
        }

        public uint Levels { get; protected set; }
        protected uint Handle { get; set; }
        protected byte SlaveAddress { get; set; }
        protected byte Channel { get; set; }

        public virtual double Read()
        {
            return ADS7828.Read(Handle, SlaveAddress, Channel);
        }
    }
}
