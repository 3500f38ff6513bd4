/*
 * Reads one channel of an 8-channel ADC and scales the code. The static Read builds a one-byte
 * command and fetches two data bytes through the bridge that I2cBridges.Instance returns for the
 * handle. The instance methods pass their own handle, address and channel to it, and Read() then
 * scales the raw code with CodeToValue.
 */
#region Using directives

using System;

#endregion Using directives

namespace Ralvinix.I2c.Device
{
    // ADS7828 12-Bit, 8-Channel, Sampling ANALOG-TO-DIGITAL CONVERTER

    public class ADS7828 : I2cLevels
    {
        // Static constants

        private const uint AdcLevels = 4096;

        private const byte CmdNumBytes = 1;

        private const byte DataNumBytes = 2;

        private const bool IsAlt = false;

        private const bool IsAdc = true;

        /// <summary>
        /// Indexed by channel 0 to 7 to give the channel-select bits; a channel above 7 throws
        /// IndexOutOfRangeException.
        /// </summary>
        private readonly static byte[] Map =
        {
            0x0, 0x4, 0x1, 0x5, 0x2, 0x6, 0x3, 0x7
        };

        private const byte SD =
            (1 << 7);   // Single-ended inputs, 0=differential

        private const byte PD =
            (1 << 2);   // Power-down between conversions, 0=internal ref off

        private readonly byte channel;

        #region Constructors

        public ADS7828(uint handle, byte i2cAddr, byte channel)
            : base(handle, i2cAddr, AdcLevels)
        {
            this.channel = channel;
            Format = "0";
        }

        public ADS7828(uint handle, byte i2cAddr, byte channel, double fullScale, string units)
            : this(handle, i2cAddr, channel)
        {
            FullScale = fullScale;
            Format = "0.000";
        }

        #endregion Constructors

        #region Static methods

        public static ushort Read(uint handle, byte i2cAddr, byte channel)
        {
            // Shift binds tighter than OR. So for channel 1 the command is 0x80 | 0x04 | (0x4 <<
            // 4) = 0xC4, and for channel 2 it is 0x80 | 0x04 | 0x10 = 0x94.
            byte command = (byte)(SD | PD | Map[channel] << 4);

            return (ushort)I2cBridges.Instance(handle).Read(i2cAddr, command,
                CmdNumBytes, DataNumBytes, IsAlt, IsAdc);
        }

        #endregion Static methods

        #region Methods

        public double Read()
        {
            return CodeToValue(Read(Handle, Address, channel));
        }

        public ushort ReadAdc()
        {
            return ADS7828.Read(Handle, Address, channel);
        }

        /// <summary>
        /// With the default FullScale of 4095 the result equals the code. With fullScale 5.0, code
        /// 2048 gives 2048 * 5.0 / 4095, about 2.5006; FullScale being double keeps the division
        /// fractional.
        /// </summary>
        protected virtual double CodeToValue(int code)
        {
            return code * FullScale / Intervals;
        }

        #endregion Methods
    }
}
