/*
 * Reads and writes typed values at a fixed 16-bit memory address on an I2C device, always sending
 * that address as two command bytes through the I2cBridges instance for the handle. The static
 * Read and Write pick the transfer size from T: one byte for byte, two for ushort, four for int
 * and float. A double takes two four-byte transfers, high half first, and strings use the
 * byte-array overloads. Each static write waits 15 ms afterward. Instance Read and Write forward
 * the stored handle, address, memory address and length to the matching static method.
 */
using System;
using Ralvinix.I2c;
using System.Text;

namespace Ralvinix.I2c.Device
{
    public class M24C64<T>
        : I2cBase
    {
        /// <summary>
        /// Milliseconds slept after each write, before the next transfer.
        /// </summary>
        const int WriteMemoryDelay = 15;
        /// <summary>
        /// Memory addresses always go out as two command bytes.
        /// </summary>
        const byte CmdNumBytes = 2;

        /// <summary>
        /// Bytes are arranged MSB..LSB.
        /// </summary>
        private ushort memAddr;
        /// <summary>
        /// used only for string reads
        /// </summary>
        private ushort length;

        /// <summary>
        /// Scalar constructor: byte values get the hex format X2, and every other type gets the
        /// format 0.
        /// </summary>
        public M24C64(uint handle, byte i2cAddr, ushort memAddr)
            : base(handle, i2cAddr)
        {
            this.memAddr = memAddr;

            // default format string for float
            Format = "0";
            if (typeof(T) == typeof(byte))
            {
                Format = "X2";
            }
        }

        /// <summary>
        /// Format constructor, accepted only for float and double; any other type throws after the
        /// base constructor has run.
        /// </summary>
        public M24C64(uint handle, byte i2cAddr, ushort memAddr, string format)
            : base(handle, i2cAddr)
        {
            this.memAddr = memAddr;
            Format = format;

            if (typeof(T) != typeof(float) && typeof(T) != typeof(double))
            { throw new Exception("M24C64(...,format) constructor is for float/double only"); }
        }

        /// <summary>
        /// String constructor; length is the byte count read from the device and must fit in a
        /// byte. Non-string T throws.
        /// </summary>
        public M24C64(uint handle, byte i2cAddr, ushort memAddr, ushort length)
            : base(handle, i2cAddr)
        {
            this.memAddr = memAddr;
            this.length = length;

            if (typeof(T) != typeof(string))
            { throw new Exception("M24C64(...,length) constructor is for string only"); }
        }

        /// <summary>
        /// Returns default(T) for any type other than byte, ushort, int, float and double.
        /// </summary>
        public static T Read(uint handle, byte i2cAddr, ushort memAddr)
        {
            if (typeof(T) == typeof(byte))
            {
                return (T)(object)((byte)I2cBridges.Instance(handle).Read(i2cAddr, memAddr, CmdNumBytes, 1));
            }
            else if (typeof(T) == typeof(UInt16))
            {
                return (T)(object)((UInt16)(I2cBridges.Instance(handle).Read(i2cAddr, memAddr, CmdNumBytes, 2)));
            }
            else if (typeof(T) == typeof(Int32))
            {
                return (T)(object)((Int32)(I2cBridges.Instance(handle).Read(i2cAddr, memAddr, CmdNumBytes, 4)));
            }
            else if (typeof(T) == typeof(float))
            {
                // The four bytes come back as one uint, and GetBytes followed by ToSingle
                // reinterpret its bits as an IEEE float in the machine's own byte order, so
                // 0x3F800000 gives 1.0f.
                UInt32 result = I2cBridges.Instance(handle).Read(i2cAddr, memAddr, CmdNumBytes, 4);
                byte[] values = BitConverter.GetBytes(result);
                Single result2 = BitConverter.ToSingle(values, 0);
                return (T)(object)result2;
            }
            else if (typeof(T) == typeof(double))
            {
                // The double's upper 32 bits are read at memAddr and its lower 32 bits at
                // memAddr+4. The low half is cast to uint so it stays zero-extended in the OR; for
                // 1.0, high 0x3FF00000 and low 0 rebuild 0x3FF0000000000000.
                long high = M24C64<Int32>.Read(handle, i2cAddr, memAddr);
                uint low = (uint)M24C64<Int32>.Read(handle, i2cAddr, (ushort)(memAddr + 4));
                return (T)(object)BitConverter.Int64BitsToDouble(high << 32 | low);
            }
            else
            {
                return default(T);
            }
        }

        public static void Write(uint handle, byte i2cAddr, ushort memAddr, T data)
        {
            // Types other than byte, ushort, int, float and double throw before any transfer.
            if (typeof(T) == typeof(byte))
            {
                I2cBridges.Instance(handle).Write(i2cAddr, memAddr, CmdNumBytes, (byte)(object)data, 1);
            }
            else if (typeof(T) == typeof(ushort))
            {
                I2cBridges.Instance(handle).Write(i2cAddr, memAddr, CmdNumBytes, (ushort)(object)data, 2);
            }
            else if (typeof(T) == typeof(int))
            {
                I2cBridges.Instance(handle).Write(i2cAddr, memAddr, CmdNumBytes, (uint)((int)(object)data), 4);
            }
            else if (typeof(T) == typeof(float))
            {
                Console.WriteLine("float");
                float value = (float)(object)data;
                // Sends the float's IEEE bit pattern as a four-byte value, so 1.0f goes out as
                // 0x3F800000.
                UInt32 tmp = (UInt32)BitConverter.SingleToInt32Bits(value);
                Console.WriteLine("tmp=" + tmp.ToString("X"));
                I2cBridges.Instance(handle).Write(i2cAddr, memAddr, CmdNumBytes, tmp, 4);
            }
            else if (typeof(T) == typeof(double))
            {
                // high word first, as the EEPROM keeps every value
                long bits = BitConverter.DoubleToInt64Bits((double)(object)data);
                // Each half is a nested int write that sleeps on its own, and this call sleeps
                // once more, so a double write waits 45 ms in total.
                M24C64<int>.Write(handle, i2cAddr, memAddr, (int)(bits >> 32));
                M24C64<int>.Write(handle, i2cAddr, (ushort)(memAddr + 4), (int)bits);
            }
            else
            { throw new Exception("M24C64.Write: type not supported"); }

            System.Threading.Thread.Sleep(WriteMemoryDelay);
        }

        /// <summary>
        /// Reads length bytes at memAddr and returns them as ASCII with every NUL removed; types
        /// other than string return default(T).
        /// </summary>
        public static T Read(uint handle, byte i2cAddr, ushort memAddr, ushort length)
        {
            if (typeof(T) == typeof(string))
            {
                var cmd = new byte[2];
                // memAddr goes most significant byte first, so 0x0120 becomes 01, 20.
                cmd[0] = (byte)((memAddr >> 8) & 0xFF);
                cmd[1] = (byte)((memAddr) & 0xFF);
                byte[] value = I2cBridges.Instance(handle).Read(i2cAddr, cmd, CmdNumBytes, (byte)(length));
                ASCIIEncoding enc = new ASCIIEncoding();
                string s1 = enc.GetString(value, 0, length).Replace("\0", string.Empty);
                return (T)(object)s1;
            }
            else
            {
                return default(T);
            }
        }

        public static void Write(uint handle, byte i2cAddr, uint memAddr, T s1, ushort length)
        {
            if (typeof(T) == typeof(string))
            {
                var cmd = new byte[2];
                cmd[0] = (byte)((memAddr >> 8) & 0xFF);
                cmd[1] = (byte)((memAddr) & 0xFF);
                string value = (string)(object)s1;
                // The string is padded with NUL to 16 characters and 16 is passed as the byte
                // count. A string of up to 16 ASCII characters fills the block, and shorter ones
                // are followed by NULs in memory.
                value = value.PadRight(16, '\0');
                ASCIIEncoding enc = new ASCIIEncoding();
                byte[] data = enc.GetBytes(value);

                I2cBridges.Instance(handle).Write(i2cAddr, cmd, CmdNumBytes, data, 16);
                System.Threading.Thread.Sleep(WriteMemoryDelay);
            }
        }

        /// <summary>
        /// Uses the length-based read for string T and the scalar read for every other type.
        /// </summary>
        public T Read()
        {
            if (typeof(T) == typeof(string))
            { return M24C64<T>.Read(this.Handle, this.Address, this.memAddr, this.length); }
            else
            { return M24C64<T>.Read(this.Handle, this.Address, this.memAddr); }
        }

        public void Write(T value)
        {
            if (typeof(T) == typeof(string))
            { M24C64<T>.Write(this.Handle, this.Address, this.memAddr, value, this.length); }
            else
            { M24C64<T>.Write(this.Handle, this.Address, this.memAddr, value); }
        }
    }
}
