using System;
using Ralvinix.I2c.Device;

namespace Ralvinix.Hops.I2c.Element
{
    // For Ad5254Dac and X9119Dac, we make the code argument a double simply so the calib spreadsheet doesn't
    // have to articulate the type of DAC it is talking about. The double will be converted to a byte or ushort
    // at low level I2C interface. However, we round it first, since the value will get truncated otherwise. Our
    // conversion will also make sure that the argument is not negative and doesn't exceed maximum possible
    // for the desired type.

    public class Ad5254Dac : IDac  // AD5254 is a 8 bit DAC device
    {
        public Ad5254Dac(UInt32 handle, byte slaveAddress, byte channel)
        {
            // 0xFF is 255, the top 8-bit code, so CheckCode accepts 0 to 255.
            MaxLevel = 0xFF;
            Handle = handle;
            SlaveAddress = slaveAddress;
            Channel = channel;
        }

        public int MaxLevel { get; protected set; }

        #region Private Variables

        protected UInt32 Handle { get; set; }

        protected byte SlaveAddress { get; set; }

        protected byte Channel { get; set; }

        #endregion
        
        public virtual double ReadOutput()
        {
            // Returned as a double so every IDac hands back values of the same type.
            double code = AD5254.ReadWiper(Handle, SlaveAddress, Channel);
            return code;
        }

        public virtual double ReadMemory()
        {
            double code = AD5254.ReadMemory(Handle, SlaveAddress, Channel);
            return code;
        }

        public virtual void WriteOutput(double code)
        {
            // The range check and rounding happen before Convert.ToByte, so 254.6 is written as
            // 255.
            code = CheckCode(code);
            AD5254.WriteWiper(Handle, SlaveAddress, Channel, Convert.ToByte(code));
        }

        public virtual void WriteMemory(double code)
        {
            code = CheckCode(code);
            AD5254.WriteMemory(Handle, SlaveAddress, Channel, Convert.ToByte(code));
        }

        #region Private Functions

        /// Round the code and make sure it is within 0-255 bounds.
        private double CheckCode(double code)
        {
            // The bounds are tested before rounding, so -0.3 throws even though it would round to
            // 0, and so does 255.2.
            if (code < 0) { throw new Exception("Code too low Ad5254Dac"); }
            if (code > MaxLevel) { throw new Exception("Code too high in Ad5254Dac"); }
            code = Math.Round(code, 0);
            return code;
        }

        #endregion
    }
}
