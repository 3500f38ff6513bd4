using System.Buffers.Binary;

namespace Ralvinix.Common
{
    /// <summary>
    /// Swaps the byte order of an integer.
    /// </summary>
    public static class Endian
    {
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
    }
}
