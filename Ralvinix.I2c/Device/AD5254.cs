/*
 * Static helpers that read and write the volatile wiper and nonvolatile memory registers of a quad
 * digital potentiometer through the I2C bridge registered for a handle. Each transfer is one
 * command byte and one data byte. The command is the register base ORed with the channel, so
 * channel 2 of the memory register gives 0x22.
 */
#region Using directives

using System.Threading;

#endregion Using directives

namespace Ralvinix.I2c.Device
{
    // AD5254 Quad 8-Bit Digital Potentiometer with Nonvolatile Memory

    public static class AD5254
    {
        // Static constants

        private const byte CmdNumBytes = 1;

        private const byte DataNumBytes = 1;

        private const byte CmdRdac = 0x00;  // RDAC register of channel 0..3

        private const byte CmdEemem = 0x20; // EEMEM register of channel 0..3

        private const byte WriteMemoryDelay = 26; // ms

        #region Static methods

        public static byte ReadWiper(uint handle, byte i2cAddr, byte channel)
        {
            return (byte)I2cBridges.Instance(handle).Read(i2cAddr,
                (byte)(CmdRdac | channel), CmdNumBytes, DataNumBytes);
        }

        public static byte ReadMemory(uint handle, byte i2cAddr, byte channel)
        {
            return (byte)I2cBridges.Instance(handle).Read(i2cAddr,
                (byte)(CmdEemem | channel), CmdNumBytes, DataNumBytes);
        }

        public static void WriteWiper(uint handle, byte i2cAddr, byte channel, byte code)
        {
            I2cBridges.Instance(handle).Write(i2cAddr,
                (byte)(CmdRdac | channel), CmdNumBytes, code, DataNumBytes);
        }

        public static void WriteMemory(uint handle, byte i2cAddr, byte channel, byte code)
        {
            I2cBridges.Instance(handle).Write(i2cAddr,
                (byte)(CmdEemem | channel), CmdNumBytes, code, DataNumBytes);
            // Waits 26 ms after a memory write so the nonvolatile store can finish before the next
            // transfer.
            Thread.Sleep(WriteMemoryDelay);
        }

        #endregion Static methods
    }
}
