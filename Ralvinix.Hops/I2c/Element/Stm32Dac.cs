/*
 * Reads and writes a float at two STM32 register locations over I2C, one for the live output and
 * one for the stored memory value. Values pass through without range checks or rounding.
 */
using System;
using Ralvinix.I2c.Device;

namespace Ralvinix.Hops.I2c.Element
{
    public class Stm32Dac : IDac
    {
        public Stm32Dac(UInt32 handle, byte slaveAddress, ushort outputLocation, ushort memoryLocation)
        {
            // MaxLevel is 1 here, because the value is written directly rather than as a step
            // count.
            MaxLevel = 1;
            Handle = handle;
            SlaveAddress = slaveAddress;
            OutputLocation = outputLocation;
            MemoryLocation = memoryLocation;
        }

        public int MaxLevel { get; protected set; }

        #region Private Variables

        protected UInt32 Handle { get; set; }

        protected byte SlaveAddress { get; set; }

        protected UInt16 OutputLocation { get; set; }

        protected UInt16 MemoryLocation { get; set; }

        #endregion

        public virtual double ReadOutput()
        {
            return Stm32<float>.Read(Handle, SlaveAddress, OutputLocation);
        }

        public virtual double ReadMemory()
        {
            return Stm32<float>.Read(Handle, SlaveAddress, MemoryLocation);
        }

        public virtual void WriteOutput(double value)
        {
            // Convert.ToSingle narrows the double to float, so precision beyond float is lost.
            Stm32<float>.Write(Handle, SlaveAddress, OutputLocation, Convert.ToSingle(value));
        }

        public virtual void WriteMemory(double value)
        {
            Stm32<float>.Write(Handle, SlaveAddress, MemoryLocation, Convert.ToSingle(value));
        }
    }
}
