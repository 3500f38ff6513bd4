/*
 * Static helpers for a 1024-tap digital potentiometer's wiper and memory registers, using the I2C
 * bridge for a handle with one command byte and two data bytes. Codes are byte-swapped on the way
 * out and on the way back, and reads are masked to 10 bits, 0 to 1023.
 */
#region Using directives

using System;
using System.Threading;

#endregion Using directives

namespace Ralvinix.I2c.Device
{
    // X9119 1024-Tap Digital Potentiometer: wiper counter register (WCR) and
    // non-volatile data register; the 10-bit code is sent low byte first

    public static class X9119
    {
        // Static constants

        private const byte CmdNumBytes = 1;

        private const byte DataNumBytes = 2;

        private const byte CmdReadWiper = 0x90;

        private const byte CmdWriteWiper = 0xA0;

        private const byte CmdReadMemory = 0xB0;

        private const byte CmdWriteMemory = 0xC0;

        private const UInt16 DataMask = (1 << 10) - 1;  // 10-bits

        private const byte WriteMemoryDelay = 10; // ms

        #region Static methods

        public static UInt16 ReadWiper(uint handle, byte i2cAddr)
        {
            UInt16 value = (UInt16)I2cBridges.Instance(handle).Read(i2cAddr,
                CmdReadWiper, CmdNumBytes, DataNumBytes);

            // With a bridge that sends the most significant byte first, as IPortAIBridge and
            // NxpBridge do, received bytes 0x23 then 0x01 fold to 0x2301. The swap turns that into
            // code 0x0123, and the mask drops the top six bits.
            return (UInt16)(Ralvinix.Common.Endian.Convert(value) & DataMask);
        }

        public static UInt16 ReadMemory(uint handle, byte i2cAddr)
        {
            UInt16 value = (UInt16)I2cBridges.Instance(handle).Read(i2cAddr,
                CmdReadMemory, CmdNumBytes, DataNumBytes);

            return (UInt16)(Ralvinix.Common.Endian.Convert(value) & DataMask);
        }

        public static void WriteWiper(uint handle, byte i2cAddr, UInt16 code)
        {
            // Code 0x0123 swaps to 0x2301 and is sent as 0x23 then 0x01, low byte first; the code
            // is not masked here.
            I2cBridges.Instance(handle).Write(i2cAddr,
                CmdWriteWiper, CmdNumBytes, Ralvinix.Common.Endian.Convert(code), DataNumBytes);
        }

        public static void WriteMemory(uint handle, byte i2cAddr, UInt16 code)
        {
            I2cBridges.Instance(handle).Write(i2cAddr,
                CmdWriteMemory, CmdNumBytes, Ralvinix.Common.Endian.Convert(code), DataNumBytes);
            Thread.Sleep(WriteMemoryDelay);
        }

        #endregion Static methods
    }
}
