/*
 * Gives hour-meter readers a shared read and configure contract. The DS1682 variant forwards both
 * calls to a device driver with its stored bus handle and slave address. The Stm32 variant returns
 * a fixed 55 hours and a not-implemented message.
 */
using Ralvinix.Common;
using Ralvinix.Hops.I2c.Subsystem;

namespace Ralvinix.Hops.I2c.Element
{
    public abstract class HourMeterComponent
    {
        public abstract double ReadHours();
        public abstract string Configure();
    }

    public class Ds1682HourMeter : HourMeterComponent
    {
        public Ds1682HourMeter(uint handle, byte slaveAddress)
        {
            Handle = handle;
            SlaveAddress = slaveAddress;
        }

        private uint Handle { get; set; }
        private byte SlaveAddress { get; set; }
        public override double ReadHours()
        {
            return Ralvinix.I2c.Device.DS1682.ReadElapsedHours(Handle, SlaveAddress);
        }

        public override string Configure()
        {
            return Ralvinix.I2c.Device.DS1682.Configure(Handle, SlaveAddress);
        }
    }

    public class Stm32HourMeter : HourMeterComponent
    {
        public override double ReadHours()
        {
            return 55;
        }

        public override string Configure()
        {
            // It reports through the returned text, not an exception, so callers handle it like
            // any other configure result.
            return string.Format("Stm32HourMeter.Configure not implemented.");
        }
    }
}
