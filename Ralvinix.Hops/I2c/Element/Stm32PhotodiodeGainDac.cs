/*
 * Reads and writes a photodiode gain value at two STM32 register locations over I2C. The output
 * location is 32 bits wide and the memory location is 16 bits wide.
 */
using System;
using Ralvinix.I2c.Device;

namespace Ralvinix.Hops.I2c.Element
{
    public class Stm32PhotodiodeGainDac : IDac
    {
        public Stm32PhotodiodeGainDac(UInt32 handle, byte slaveAddress, ushort outputLocation, ushort memoryLocation)
        {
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

        protected ushort OutputLocation { get; set; }

        protected ushort MemoryLocation { get; set; }

        #endregion

        public virtual double ReadOutput()
        {
            // The output register is read as UInt32, while memory is read as UInt16. The two
            // values therefore have different widths.
            return Stm32<UInt32>.Read(Handle, SlaveAddress, OutputLocation);
        }

        public virtual double ReadMemory()
        {
            return Stm32<UInt16>.Read(Handle, SlaveAddress, MemoryLocation);
        }

        public virtual void WriteOutput(double value)
        {
            // The explicit cast truncates toward zero and does not round. For example, 2.7 is
            // written as 2.
            Stm32<UInt32>.Write(Handle, SlaveAddress, OutputLocation, (UInt32)value);
        }

        public virtual void WriteMemory(double value)
        {
            Stm32<UInt16>.Write(Handle, SlaveAddress, MemoryLocation, (UInt16)value);
        }
    }
}
