/*
 * Reads and writes typed values in an STM32 device's memory over I2C, always addressed by a 16-bit
 * memory address sent as two command bytes through the I2cBridges instance for the handle. The
 * static Read and Write choose the transfer size from T, and every multi-byte integer and float
 * passes through Endian.Convert on its way in or out. A double is split into two UInt32 transfers,
 * with the low half at memAddr. Strings use the byte-array overloads with a caller-given length.
 * Each static write sleeps 35 ms, and instance Read and Write forward the stored handle, address,
 * memory address and length.
 */
using System;
using Ralvinix.I2c;
using System.Text;
using Ralvinix.Common;

namespace Ralvinix.I2c.Device
{
    public class Stm32<T> : I2cBase
    {
        /// <summary>
        /// Milliseconds slept after each write.
        /// </summary>
        const int WriteMemoryDelay = 35;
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
        /// Scalar constructor: byte values format as X2, and everything else formats as 0.
        /// </summary>
        public Stm32(uint handle, byte i2cAddr, ushort memAddr)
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
        /// Only float and double may take a caller-given format; any other type throws.
        /// </summary>
        public Stm32(uint handle, byte i2cAddr, ushort memAddr, string format)
            : base(handle, i2cAddr)
        {
            this.memAddr = memAddr;
            Format = format;

            if (typeof(T) != typeof(float) && typeof(T) != typeof(double))
            { throw new Exception("Stm32(...,format) constructor is for float/double only"); }
        }

        /// <summary>
        /// Length constructor, for strings only; length is the number of bytes read and written.
        /// </summary>
        public Stm32(uint handle, byte i2cAddr, ushort memAddr, ushort length)
            : base(handle, i2cAddr)
        {
            this.memAddr = memAddr;
            this.length = length;

            if (typeof(T) != typeof(string))
            { throw new Exception("Stm32(...,length) constructor is for string only"); }
        }

        /// <summary>
        /// Supports byte, ushort, uint, short, int, float and double; any other type gives
        /// default(T).
        /// </summary>
        public static T Read(uint handle, byte i2cAddr, ushort memAddr)
        {
            if (typeof(T) == typeof(byte))
            {
                return (T)(object)((byte)I2cBridges.Instance(handle).Read(i2cAddr, memAddr, CmdNumBytes, 1));
            }
            else if (typeof(T) == typeof(ushort))
            {
                // Two bytes are read as one packed number, narrowed to UInt16 and then passed
                // through Endian.Convert.
                return (T)(object)Endian.Convert((UInt16)(I2cBridges.Instance(handle).Read(i2cAddr, memAddr, CmdNumBytes, 2)));
            }
            else if (typeof(T) == typeof(UInt32))
            {
                UInt32 value = I2cBridges.Instance(handle).Read(i2cAddr, memAddr, CmdNumBytes, 4);
                return (T)(object)Endian.Convert(value);
            }
            else if (typeof(T) == typeof(Int16))
            {
                // For Int16 the packed value is narrowed to Int16 before conversion.
                return (T)(object)Endian.Convert((Int16)(I2cBridges.Instance(handle).Read(i2cAddr, memAddr, CmdNumBytes, 2)));
            }
            else if (typeof(T) == typeof(Int32))
            {
                UInt32 value = I2cBridges.Instance(handle).Read(i2cAddr, memAddr, CmdNumBytes, 4);
                return (T)(object)Endian.Convert((Int32)value);
            }
            else if (typeof(T) == typeof(float))
            {
                UInt32 result = I2cBridges.Instance(handle).Read(i2cAddr, memAddr, CmdNumBytes, 4);
                // The bits go through Endian.Convert first, then GetBytes and ToSingle reinterpret
                // them as an IEEE float, so 0x3F800000 after conversion reads as 1.0f.
                result = Endian.Convert(result);
                byte[] values = BitConverter.GetBytes(result);
                Single result2 = BitConverter.ToSingle(values, 0);
                return (T)(object)result2;
            }
            else if (typeof(T) == typeof(double))
            {
                // The low 32 bits are read at memAddr and the high 32 bits at memAddr+4, each as a
                // converted UInt32. Widening to ulong keeps both halves zero-extended for the OR:
                // low 0 and high 0x3FF00000 give 0x3FF0000000000000, which is 1.0.
                ulong low = Stm32<UInt32>.Read(handle, i2cAddr, memAddr);
                ulong high = Stm32<UInt32>.Read(handle, i2cAddr, (ushort)(memAddr + 4));
                return (T)(object)BitConverter.Int64BitsToDouble((long)(high << 32 | low));
            }
            else
            {
                return default(T);
            }
        }

        /// <summary>
        /// Supports byte, short, ushort, int, uint, float and double; any other type throws before
        /// sending.
        /// </summary>
        public static void Write(uint handle, byte i2cAddr, ushort memAddr, T data)
        {
            if (typeof(T) == typeof(byte))
            {
                I2cBridges.Instance(handle).Write(i2cAddr, memAddr, CmdNumBytes, (byte)(object)data, 
                    1);
            }
            else if (typeof(T) == typeof(Int16))
            {
                // Int16 goes out as its 16-bit two's-complement pattern, so -2 becomes 0xFFFE
                // before Endian.Convert.
                I2cBridges.Instance(handle).Write(i2cAddr, memAddr, CmdNumBytes, 
                    Endian.Convert((UInt16)((Int16)(object)data)), 2);
            }
            else if (typeof(T) == typeof(ushort))
            {
                I2cBridges.Instance(handle).Write(i2cAddr, memAddr, CmdNumBytes, 
                    Endian.Convert((ushort)(object)data), 2);
            }
            else if (typeof(T) == typeof(int))
            {
                I2cBridges.Instance(handle).Write(i2cAddr, memAddr, CmdNumBytes, 
                    Endian.Convert((UInt32)((int)(object)data)), 4);
            }
            else if (typeof(T) == typeof(uint))
            {
                I2cBridges.Instance(handle).Write(i2cAddr, memAddr, CmdNumBytes, 
                    Endian.Convert((uint)(object)data), 4);
            }
            else if (typeof(T) == typeof(float))
            {
                // must handle Endian conversion here because compiler won't let us bit shift floats
                float value = (float)(object)data;
                // The float's IEEE bit pattern is converted as a UInt32 and sent as four bytes.
                UInt32 tmp = Endian.Convert((UInt32)BitConverter.SingleToInt32Bits(value));
                I2cBridges.Instance(handle).Write(i2cAddr, memAddr, CmdNumBytes, tmp, 4);
            }
            else if (typeof(T) == typeof(double))
            {
                // low word first, as the STM32 keeps every value
                ulong bits = (ulong)BitConverter.DoubleToInt64Bits((double)(object)data);
                // The low half goes to memAddr and the high half to memAddr+4, matching how Read
                // reassembles them. Both nested writes sleep and so does this call, 105 ms in all.
                Stm32<uint>.Write(handle, i2cAddr, memAddr, (uint)bits);
                Stm32<uint>.Write(handle, i2cAddr, (ushort)(memAddr + 4), (uint)(bits >> 32));
            }
            else
            { throw new Exception("Stm32.Write: type not supported"); }

            System.Threading.Thread.Sleep(WriteMemoryDelay);
        }

        /// <summary>
        /// Reads length bytes and returns them as ASCII with every NUL removed; length is narrowed
        /// to a byte for the transfer.
        /// </summary>
        public static T Read(uint handle, byte i2cAddr, ushort memAddr, ushort length)
        {
            if (typeof(T) == typeof(string))
            {
                var cmd = new byte[2];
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
                // Pads with NUL up to length characters, then sends length bytes. A longer string
                // keeps its full text in data, but the count passed is still (byte)length.
                value = value.PadRight(length, '\0');
                ASCIIEncoding enc = new ASCIIEncoding();
                byte[] data = enc.GetBytes(value);

                I2cBridges.Instance(handle).Write(i2cAddr, cmd, CmdNumBytes, data, (byte)(length));
                System.Threading.Thread.Sleep(WriteMemoryDelay);
            }
        }

        /// <summary>
        /// String T uses the length-based read, and every other type uses the scalar read.
        /// </summary>
        public T Read()
        {
            if (typeof(T) == typeof(string))
            { return Stm32<T>.Read(this.Handle, this.Address, this.memAddr, this.length); }
            else
            { return Stm32<T>.Read(this.Handle, this.Address, this.memAddr); }
        }

        public void Write(T value)
        {
            if (typeof(T) == typeof(string))
            { Stm32<T>.Write(this.Handle, this.Address, this.memAddr, value, this.length); }
            else
            { Stm32<T>.Write(this.Handle, this.Address, this.memAddr, value); }
        }
    }
}
