/*
 * Drives a potentiometer over I2C with wiper codes 0 to 1023. Each write first checks the range,
 * then rounds, then converts to UInt16. The live wiper and the stored memory share the same
 * checks.
 */
using System;
using Ralvinix.I2c.Device;

namespace Ralvinix.Hops.I2c.Element
{
    public class X9119Dac : IDac // X9119 is a 10 bit DAC device
    {
        public X9119Dac(UInt32 handle, byte slaveAddress)
        {
            // This is the highest valid code, 2^10-1. CheckCode compares against it.
            MaxLevel = 1023;
            Handle = handle;
            SlaveAddress = slaveAddress;
        }

        public int MaxLevel { get; protected set; }

        #region Private Variables

        protected UInt32 Handle { get; set; }

        protected byte SlaveAddress { get; set; }
        
        #endregion
        
        public virtual double ReadOutput()
        {
            double code = X9119.ReadWiper(Handle, SlaveAddress);
            return code;
        }

        public virtual double ReadMemory()
        {
            double code = X9119.ReadMemory(Handle, SlaveAddress);
            return code;
        }

        public virtual void WriteOutput(double code)
        {
            code = CheckCode(code);
            X9119.WriteWiper(Handle, SlaveAddress, Convert.ToUInt16(code));
        }

        public virtual void WriteMemory(double code)
        {
            code = CheckCode(code);
            X9119.WriteMemory(Handle, SlaveAddress, Convert.ToUInt16(code));
        }

        #region Private Functions

        /// Round the code and make sure it is within 0-1023 bounds.
        private double CheckCode(double code)
        {
            // The checks run before rounding, so -0.3 throws here even though it would round to 0.
            if (code < 0) { throw new Exception("Code too low X9119Dac"); }
            // For example, 1023.4 throws, because the comparison uses the unrounded value.
            if (code > MaxLevel) { throw new Exception("Code too high in X9119Dac"); }
            // Math.Round uses round-half-to-even by default, so 512.5 becomes 512.
            code = Math.Round(code, 0);
            return code;
        }

        #endregion
    }
}
