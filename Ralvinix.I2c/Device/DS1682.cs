/*
 * Talks to an elapsed-time counter chip over I2C through the bridge that I2cBridges.Instance
 * returns for a handle. Every operation exists as a static method taking handle and chip address,
 * and as an instance method that forwards its own Handle and Address. Multi-byte registers pass
 * through Common.Endian.Convert on both write and read, while single bytes go through ReadByte and
 * WriteByte. Reset and the two disable flags need a key byte matching a private constant.
 * Configure chains these into a fixed sequence and returns a text report.
 */
#region Using directives

using System;
using System.Text;
using System.Threading;

#endregion Using directives

namespace Ralvinix.I2c.Device
{
    // DS1682 Elapsed Running-Time Indicator

    public class DS1682 : I2cBase
    {
        // Static constants

        private const byte CmdNumBytes = 1;

        private const byte DataNumBytesConfigReg = 1;

        private const byte DataNumBytesAlarmReg = 4;

        private const byte DataNumBytesElapsedCounter = 4;

        private const byte DataNumBytesEventCounter = 2;

        private const byte DataNumBytesUserMemory = 10;

        private const byte DataNumBytesNotUsed = 8;

        private const byte DataNumBytesWriteDisable = 1;

        private const byte DataNumBytesWriteMemoryDisable = 1;

        /// <summary>
        /// The addresses and the sizes above tile the register map without gaps: each region's
        /// address plus its byte count is the next address. For example, alarm at 1 plus 4 bytes
        /// gives the elapsed counter at 5, and user memory at 11 plus 10 gives the unused block at
        /// 21.
        /// </summary>
        private const byte AddrConfigReg = 0;

        private const byte AddrAlarmReg = 1;

        private const byte AddrElapsedCounter = 5;

        private const byte AddrEventCounter = 9;

        private const byte AddrUserMemory = 11;

        private const byte AddrNotUsed = 21;

        private const byte AddrReset = 29;

        private const byte AddrWriteDisable = 30;

        private const byte AddrWriteMemoryDisable = 31;

        /// <summary>
        /// Reset, SetWriteDisableFlag and SetWriteMemoryDisableFlag compare the caller's key with
        /// these constants; a mismatch returns at once with no bus traffic and no error.
        /// </summary>
        private const byte KeyReset = 0x55;

        private const byte KeyWriteDisable = 0xAA;

        private const byte KeyWriteMemoryDisable = 0xF0; 

        #region Constructors

        public DS1682(uint handle, byte i2cAddr) : base(handle, i2cAddr)
        {
            Format = "0.000";
        }

        #endregion Constructors

        #region Static methods

        public static void WriteAlarmRegister(uint handle, byte i2cAddr, uint value)
        {
            // The alarm value goes out as four data bytes after the one-byte register address.
            // WriteElapsedCounter and WriteEventCounter follow the same pattern with four and two
            // bytes.
            I2cBridges.Instance(handle).Write(i2cAddr, AddrAlarmReg,
                CmdNumBytes, Ralvinix.Common.Endian.Convert(value), DataNumBytesAlarmReg);
        }

        public static void WriteElapsedCounter(uint handle, byte i2cAddr, uint value)
        {
            I2cBridges.Instance(handle).Write(i2cAddr, AddrElapsedCounter,
                CmdNumBytes, Ralvinix.Common.Endian.Convert(value), DataNumBytesElapsedCounter);
        }

        public static void WriteEventCounter(uint handle, byte i2cAddr, ushort value)
        {
            I2cBridges.Instance(handle).Write(i2cAddr, AddrEventCounter,
                CmdNumBytes, Ralvinix.Common.Endian.Convert(value), DataNumBytesEventCounter);
        }

        public static void WriteUserMemory(uint handle, byte i2cAddr, byte[] data)
        {
            // Bytes are written one at a time from data[0] to data[9] into addresses 11 through
            // 20. An array shorter than ten throws IndexOutOfRangeException after the earlier
            // bytes are already written, and bytes past the tenth are ignored.
            for (byte i = 0; i < DataNumBytesUserMemory; i++)
            {
                WriteByte(handle, i2cAddr, (byte)(AddrUserMemory + i), data[i]);
            }
        }

        public static byte ReadConfigurationRegister(uint handle, byte i2cAddr)
        {
            // The cast keeps the single configuration byte the one-byte read returns.
            return (byte)I2cBridges.Instance(handle).Read(i2cAddr,
                AddrConfigReg, CmdNumBytes, DataNumBytesConfigReg); 
        }

        public static uint ReadAlarmRegister(uint handle, byte i2cAddr)
        {
            var value = I2cBridges.Instance(handle).Read(i2cAddr,
                 AddrAlarmReg, CmdNumBytes, DataNumBytesAlarmReg);
            return Common.Endian.Convert(value);
        }

        public static uint ReadElapsedCounter(uint handle, byte i2cAddr)
        {
           var value = I2cBridges.Instance(handle).Read(i2cAddr,
               AddrElapsedCounter, CmdNumBytes, DataNumBytesElapsedCounter);
           return Common.Endian.Convert(value);
        }

        public static ushort ReadEventCounter(uint handle, byte i2cAddr)
        {
            // The cast to ushort comes before Endian.Convert, so the ushort overload is chosen and
            // the result needs no further cast.
            var value = (ushort)I2cBridges.Instance(handle).Read(i2cAddr,
                AddrEventCounter, CmdNumBytes, DataNumBytesEventCounter);
            return Common.Endian.Convert(value);
        }

        // Elapsed hours

        public static double ReadElapsedHours(uint handle, byte i2cAddr)
        {
            double lsb = 1 / 4.0;  // 4 counts per second
            // 4.0 keeps lsb at 0.25 instead of integer 1/4 = 0. For example, 14400 counts times
            // 0.25 is 3600 seconds, which divided by 3600 gives 1.0 hour.
            return ReadElapsedCounter(handle, i2cAddr) * lsb / 3600;
        }

        public static string ReadUserMemoryString(uint handle, byte i2cAddr)
        {
            string s = string.Empty;

            for (byte i = 0; i < DataNumBytesUserMemory; i++)
            {
                // Each byte becomes two upper-case hex digits and a space, and each is a separate
                // one-byte bus read. So ten zero bytes give "00 " ten times, 30 characters
                // including the trailing space.
                s += string.Format("{0:X2} ", ReadByte(handle, i2cAddr, (byte)(AddrUserMemory + i)));
            }

            return s;
        }

        public static string ReadNotUsedString(uint handle, byte i2cAddr)
        {
            string s = string.Empty;

            for (byte i = 0; i < DataNumBytesNotUsed; i++)
            {
                // Same format over the eight bytes at 21 to 28, giving 24 characters.
                s += string.Format("{0:X2} ", ReadByte(handle, i2cAddr, (byte)(AddrNotUsed + i)));
            }

            return s;
        }

        public static byte ReadResetCommandRegister(uint handle, byte i2cAddr)
        {
            return ReadByte(handle, i2cAddr, AddrReset);
        }

        public static byte ReadWriteDisableRegister(uint handle, byte i2cAddr)
        {
            return ReadByte(handle, i2cAddr, AddrWriteDisable);
        }

        public static byte ReadMemoryDisableRegister(uint handle, byte i2cAddr)
        {
            return ReadByte(handle, i2cAddr, AddrWriteMemoryDisable);
        }

        public static byte ReadByte(uint handle, byte i2cAddr, byte memAddr)
        {
            // The memory address is sent as the single command byte and exactly one data byte is
            // transferred. ReadByte and WriteByte are the building blocks for the string, reset,
            // flag and reset-enable helpers.
            byte dataNumBytes = 1;
            return (byte)I2cBridges.Instance(handle).Read(i2cAddr,
                memAddr, CmdNumBytes, dataNumBytes);
        }

        public static void WriteByte(uint handle, byte i2cAddr, byte memAddr, byte b)
        {
            byte dataNumBytes = 1;
            I2cBridges.Instance(handle).Write(i2cAddr,
                memAddr, CmdNumBytes, b, dataNumBytes);
        }

        // We must write the key byte twice to the Write Disable register to restore all
        // EEPROM write protection and the Reset function. If some kind of failure were
        // to occur between the two writes, the DS1682 could be put into an unrecoverable
        // state where power must be removed and cycled to reinitialize the DS1682

        public static void SetWriteDisableFlag(uint handle, byte i2cAddr, byte key)
        {
            if (key != KeyWriteDisable)
            {
                return;
            }

            // Only KeyWriteDisable gets past the check, so both writes carry the same fixed byte.
            WriteByte(handle, i2cAddr, AddrWriteDisable, KeyWriteDisable);
            WriteByte(handle, i2cAddr, AddrWriteDisable, KeyWriteDisable);
        }

        public static void SetWriteMemoryDisableFlag(uint handle, byte i2cAddr, byte key)
        {
            if (key != KeyWriteMemoryDisable)
            {
                return;
            }

            WriteByte(handle, i2cAddr, AddrWriteMemoryDisable, KeyWriteMemoryDisable);
            WriteByte(handle, i2cAddr, AddrWriteMemoryDisable, KeyWriteMemoryDisable);
        }

        // The result of the register write command is updated on the falling SDA edge that
        // terminates the 4-byte transaction

        public static void SetResetEnable(uint handle, byte i2cAddr)
        {
            // Read-modify-write of bit 2 (0x04), the bit Configure's report labels RE. The other
            // configuration bits are written back as read; for example, 0x30 becomes 0x34.
            byte b = ReadByte(handle, i2cAddr, AddrConfigReg);
            WriteByte(handle, i2cAddr, AddrConfigReg, (byte)(b | 0x04)); // set bit
        }

        public static void ClearResetEnable(uint handle, byte i2cAddr)
        {
            byte b = ReadByte(handle, i2cAddr, AddrConfigReg);
            // Only bit 2 is cleared: 0x37 becomes 0x33 and 0x04 becomes 0x00.
            WriteByte(handle, i2cAddr, AddrConfigReg, (byte)(b & ~0x04)); // clear bit
        }

        // Reset pulse width is nominally 200ms, about 120ms before I2C is available

        public static void Reset(uint handle, byte i2cAddr, byte key)
        {
            if (key != KeyReset)
            {
                return;
            }

            // Configure calls SetResetEnable before this, so RE is already set when the two key
            // writes go out.
            WriteByte(handle, i2cAddr, AddrReset, KeyReset);
            WriteByte(handle, i2cAddr, AddrReset, KeyReset);
            // 350 ms covers the nominal 200 ms pulse noted above with margin, so the chip is given
            // time to come back on the bus before the method returns.
            Thread.Sleep(350);
        }

        // Public interface to chip initialization

        public static string Configure(uint handle, byte i2cAddr)
        {
            // Reset registers
           
            WriteAlarmRegister(handle, i2cAddr, 0);
            // Zeroing comes before the write-disable flags are set later in this method; those
            // flags restore EEPROM write protection, per the note on the write-disable register.
            WriteElapsedCounter(handle, i2cAddr, 0);
            WriteEventCounter(handle, i2cAddr, 0);
            // Exactly ten bytes, matching DataNumBytesUserMemory; WriteUserMemory needs at least
            // that many.
            byte[] data = {0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00};
            WriteUserMemory(handle, i2cAddr, data);

            // Reset enable

            SetResetEnable(handle, i2cAddr);

            // Reset

            Reset(handle, i2cAddr, KeyReset);

            // Write disable flag

            SetWriteDisableFlag(handle, i2cAddr, KeyWriteDisable);

            // Write memory disable flag

            SetWriteMemoryDisableFlag(handle, i2cAddr, KeyWriteMemoryDisable);

            // Print device status

            byte status = ReadConfigurationRegister(handle, i2cAddr);
            // The status is read after both flags are set, so the report shows the final state.
            // The keys passed above are the class's own constants, so none of the key checks skips
            // a step.
            string message = "The hour meter chip has been configured" + "\n";

            message += "\n";
            message += "Configuration Register=" + string.Format("{0:X2}h", status) + "\n";
            // Each line tests one bit, from bit 6 down to bit 0, and prints 0 or 1; bit 7 is not
            // reported. For status 0x34, WDF, WMDF and RE print 1 and the rest print 0.
            message += "    AF=" + (((status & (1 << 6)) == 0) ? 0 : 1) + "\n";
            message += "    WDF=" + (((status & (1 << 5)) == 0) ? 0 : 1) + "\n";
            message += "    WMDF=" + (((status & (1 << 4)) == 0) ? 0 : 1) + "\n";
            message += "    AOS=" + (((status & (1 << 3)) == 0) ? 0 : 1) + "\n";
            message += "    RE=" + (((status & (1 << 2)) == 0) ? 0 : 1) + "\n";
            message += "    AP=" + (((status & (1 << 1)) == 0) ? 0 : 1) + "\n";
            message += "    ECMSB=" + (((status & (1 << 0)) == 0) ? 0 : 1) + "\n";

            message += "\n";
            // These are fresh bus reads taken after the reset, so they show what the chip holds
            // now, not the values written earlier.
            message += "Alarm Register=" + ReadAlarmRegister(handle, i2cAddr) + "\n";
            message += "Elapsed Time Counter=" + ReadElapsedCounter(handle, i2cAddr) + "\n";
            message += "Event Counter=" + ReadEventCounter(handle, i2cAddr) + "\n";
            message += "User Memory=" + ReadUserMemoryString(handle, i2cAddr)  + "\n";
            message += "\n";
            // ReadElapsedHours reads the elapsed counter again rather than reusing the value
            // printed just above.
            message += "Elapsed Hours=" + ReadElapsedHours(handle, i2cAddr) + "\n";

            return message;
        }

        #endregion Static methods

        #region Methods

        /// <summary>
        /// From here on, each instance method forwards to its static version with this object's
        /// Handle and Address and adds no checks of its own.
        /// </summary>
        public void WriteAlarmRegister(uint value)
        {
            DS1682.WriteAlarmRegister(Handle, Address, value);
        }

        public void WriteElapsedCounter(uint value)
        {
            DS1682.WriteElapsedCounter(Handle, Address, value);
        }

        public void WriteEventCounter(ushort value)
        {
            DS1682.WriteEventCounter(Handle, Address, value);
        }

        public void WriteUserMemory(byte[] data)
        {
            DS1682.WriteUserMemory(Handle, Address, data);
        }

        public byte ReadConfigurationRegister()
        {
            return DS1682.ReadConfigurationRegister(Handle, Address);
        }

        public uint ReadAlarmRegister()
        {
            return DS1682.ReadAlarmRegister(Handle, Address);
        }

        public uint ReadElapsedCounter()
        {
            return DS1682.ReadElapsedCounter(Handle, Address);
        }

        public ushort ReadEventCounter()
        {
            return DS1682.ReadEventCounter(Handle, Address);
        }

        // Elapsed hours

        public double ReadElapsedHours()
        {
            return DS1682.ReadElapsedHours(Handle, Address);
        }

        public string ReadUserMemoryString()
        {
            return DS1682.ReadUserMemoryString(Handle, Address);
        }

        public string ReadNotUsedString()
        {
            return DS1682.ReadNotUsedString(Handle, Address);
        }

        public byte ReadResetCommandRegister()
        {
            return DS1682.ReadResetCommandRegister(Handle, Address);
        }

        public byte ReadWriteDisableRegister()
        {
            return DS1682.ReadWriteDisableRegister(Handle, Address);
        }

        public byte ReadMemoryDisableRegister()
        {
            return DS1682.ReadMemoryDisableRegister(Handle, Address);
        }

        public byte ReadByte(byte memAddr)
        {
            return DS1682.ReadByte(Handle, Address, memAddr);
        }

        public void WriteByte(byte memAddr, byte b)
        {
            DS1682.WriteByte(Handle, Address, memAddr, b);
        }

        // We must write the key byte twice to the Write Disable register to restore all
        // EEPROM write protection and the Reset function. If some kind of failure were
        // to occur between the two writes, the DS1682 could be put into an unrecoverable
        // state where power must be removed and cycled to reinitialize the DS1682

        public void SetWriteDisableFlag(byte key)
        {
            DS1682.SetWriteDisableFlag(Handle, Address, key);
        }

        public void SetWriteMemoryDisableFlag(byte key)
        {
            DS1682.SetWriteMemoryDisableFlag(Handle, Address, key);
        }

        public void SetResetEnable()
        {
            DS1682.SetResetEnable(Handle, Address);
        }

        public void ClearResetEnable()
        {
            DS1682.ClearResetEnable(Handle, Address);
        }

        // Reset pulse width is nominally 200ms, about 120ms before I2C is available

        public void Reset(byte key)
        {
            DS1682.Reset(Handle, Address, key);
        }


        public string Configure()
        {
            return DS1682.Configure(Handle, Address);
        }

        #endregion Methods
    }
}
