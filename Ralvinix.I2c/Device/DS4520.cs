/*
 * Reads and writes three 16-bit registers of an I/O expander over I2C, with a one-byte command
 * code and two data bytes per transfer. All access is through static methods given a handle and
 * chip address, and an instance only stores those two values. Values pass through Endian.Convert
 * in both directions, and reads keep only the low nine bits.
 */
#region Using directives

using System;
using System.Text;

#endregion Using directives

namespace Ralvinix.I2c.Device
{
    // DS4520 9-Bit I/O Expander

    public class DS4520 : I2cBase
    {
        // Static constants

        private const uint PotLevels = 1024;

        private const byte CmdNumBytes = 1;

        private const byte DataNumBytes = 2;

        private const bool IsAlt = false;

        private const bool IsAdc = false;

        /// <summary>
        /// Each transfer sends one of these command codes first, then the two data bytes.
        /// </summary>
        private const byte CmdPullup = 0xF0;

        private const byte CmdControl = 0xF2;

        private const byte CmdStatus = 0xF8;

        /// <summary>
        /// (1 &lt;&lt; 9) - 1 = 0x1FF, so a converted read of 0xFFFF comes back as 0x01FF.
        /// </summary>
        private const UInt16 DataMask = (1 << 9) - 1;  // 9-bits

        private const byte WriteMemoryDelay = 15; // ms

        #region Constructors

        public DS4520(uint handle, byte address)
            : base(handle, address)
        {
        }

        #endregion Constructors

        #region Static methods

        public static void WritePullup(uint handle, byte i2cAddr, UInt16 value)
        {
            // The value is converted but not masked, so any bits above the ninth are sent as
            // given.
            I2cBridges.Instance(handle).Write(i2cAddr,
                CmdPullup,
                CmdNumBytes,
                Ralvinix.Common.Endian.Convert(value),
                DataNumBytes);
        }

        public static void WriteControl(uint handle, byte i2cAddr, UInt16 value)
        {
            I2cBridges.Instance(handle).Write(i2cAddr,
                CmdControl,
                CmdNumBytes,
                Ralvinix.Common.Endian.Convert(value),
                DataNumBytes);
        }

        public static UInt16 ReadPullupEnable(uint handle, byte i2cAddr)
        {
            // This Read call passes IsAlt and IsAdc, both false here, whereas ADS7828 passes IsAdc
            // as true.
            UInt16 value = (UInt16)I2cBridges.Instance(handle).Read(i2cAddr,
                CmdPullup,
                CmdNumBytes,
                DataNumBytes, 
                IsAlt,
                IsAdc);

            return (UInt16)(Ralvinix.Common.Endian.Convert(value) & DataMask);
        }

        public static UInt16 ReadControl(uint handle, byte i2cAddr)
        {
            UInt16 value = (UInt16)I2cBridges.Instance(handle).Read(i2cAddr,
                CmdControl,
                CmdNumBytes,
                DataNumBytes, 
                IsAlt,
                IsAdc);

            return (UInt16)(Ralvinix.Common.Endian.Convert(value) & DataMask);
        }

        public static UInt16 ReadStatus(uint handle, byte i2cAddr)
        {
            UInt16 value = (UInt16)I2cBridges.Instance(handle).Read(i2cAddr,
                CmdStatus,
                CmdNumBytes,
                DataNumBytes, 
                IsAlt,
                IsAdc);

            return (UInt16)(Ralvinix.Common.Endian.Convert(value) & DataMask);
        }

        #endregion Static methods
    }
}
