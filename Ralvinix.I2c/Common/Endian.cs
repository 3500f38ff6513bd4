using System.Buffers.Binary;

namespace Ralvinix.Common
{
    /// <summary>
    /// Swaps the byte order of an integer, or lays it out most significant byte first.
    /// </summary>
    public static class Endian
    {
        /// <summary>
        /// Swaps unconditionally, whatever the host byte order; 0x12345678 becomes 0x78563412.
        /// </summary>
        public static ushort Convert(ushort value)
        {
            return BinaryPrimitives.ReverseEndianness(value);
        }

        public static uint Convert(uint value)
        {
            return BinaryPrimitives.ReverseEndianness(value);
        }

        public static short Convert(short value)
        {
            return BinaryPrimitives.ReverseEndianness(value);
        }

        public static int Convert(int value)
        {
            return BinaryPrimitives.ReverseEndianness(value);
        }

        /// <summary>
        /// The count low bytes of value, most significant first
        /// </summary>
        public static byte[] ToBytes(uint value, byte count)
        {
            // Count 0 gives an empty array, and only 1 to 4 are meaningful for a uint.
            // ToBytes(0x1234, 2) gives {0x12, 0x34}.
            byte[] bytes = new byte[count];
            for (int i = 0; i < count; i++)
            {
                bytes[i] = (byte)(value >> (8 * (count - 1 - i)));
            }
            return bytes;
        }
    }
}
