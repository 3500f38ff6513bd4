using System;
using Ralvinix.I2c.Device;

namespace Ralvinix.Hops.I2c.Element
{
    // Provides access to I2c or serial memory as an element
    public class MemoryElement<T> : PrimitiveElement
    {
        /// <summary>
        /// Uses the default format "0", which displays a number with no decimals.
        /// </summary>
        public MemoryElement(string description, IMemory<T> memory)
        {
            Memory = memory;
            Description = description;
            Format = "0";
        }

        /// <summary>
        /// Same as the other constructor but with a caller-supplied display format.
        /// </summary>
        public MemoryElement(string description, IMemory<T> memory, string format)
        {
            Memory = memory;
            Description = description;
            Format = format;
        }

        /// <summary>
        /// Kept private so that every access goes through Read and Write below.
        /// </summary>
        private IMemory<T> Memory { get; set; }

        // We hide access to the memory object and require use of
        // the special read and write methods.
        public T Read()
        {
            return Memory.Read();
        }
        public void Write(T value)
        {
            Memory.Write(value);
        }
    }

    /// <summary>
    /// Reads and writes one value of type T at a fixed Location through M24C64&lt;T&gt;. Strings
    /// carry an explicit Length; every other T uses the overloads without a length.
    /// </summary>
    public class M24c64Memory<T> : IMemory<T>
    {
        // Examples of Location:
        // In Gun both E4 and Config9 use "int" as their generic type, but
        // they need to access different parts of the same 64Kbit I2c EEPROM.
        // Same thing for String E2 and G10AX DT.

        public M24c64Memory(uint handle, byte slaveAddress, ushort location)
        {
            // Handle, SlaveAddress and Location are passed unchanged on every call. Two instances
            // with different Locations can share one device.
            Handle = handle;
            SlaveAddress = slaveAddress;
            Location = location;
            // Strings default to 16 as the length. For any other T, Length is 0 and is never
            // passed on.
            Length = (ushort)(typeof(T) == typeof(string) ? 16 : 0); // default of 16
        }

        public M24c64Memory(uint handle, byte slaveAddress, ushort location, ushort length)
        {
            // The length overload is only meant for strings. For any other T it throws a plain
            // Exception before any field is set.
            if (typeof(T) != typeof(string))
            {
                throw new Exception("M24c64Memory: only strings have Length");
            }
            Handle = handle;
            SlaveAddress = slaveAddress;
            Location = location;
            Length = length;
        }

        private uint Handle { get; set; }
        private byte SlaveAddress { get; set; }
        private ushort Location { get; set; }
        private ushort Length { get; set; }

        public virtual T Read()
        {
            // The branch is chosen from T at run time, so one class serves both strings and
            // fixed-size types.
            if (typeof(T) == typeof(string))
            {
                return M24C64<T>.Read(Handle, SlaveAddress, Location, Length);
            }
            else
            {
                return M24C64<T>.Read(Handle, SlaveAddress, Location);
            }
        }

        public virtual void Write(T value)
        {
            // Strings are written with Length. Non-string values use the length-free overload.
            if (typeof(T) == typeof(string))
            {
                M24C64<T>.Write(Handle, SlaveAddress, Location, value, Length);
            }
            else
            {
                M24C64<T>.Write(Handle, SlaveAddress, Location, value);
            }
        }
    }

    /// <summary>
    /// Same shape and rules as M24c64Memory, but calls are routed through Stm32&lt;T&gt; instead of
    /// M24C64&lt;T&gt;.
    /// </summary>
    public class Stm32Memory<T> : IMemory<T>
    {
        // Examples of Location:
        // In Gun both E4 and Config9 use "int" as their generic type, but
        // they need to access different parts of the same 64Kbit I2c EEPROM.
        // Same thing for String E2 and G10AX DT.

        public Stm32Memory(uint handle, byte slaveAddress, ushort location)
        {
            Handle = handle;
            SlaveAddress = slaveAddress;
            Location = location;
            // Strings default to 16 as the length. For any other T, Length is 0 and is never
            // passed on.
            Length = (ushort)(typeof(T) == typeof(string) ? 16 : 0); // default of 16
        }

        public Stm32Memory(uint handle, byte slaveAddress, ushort location, ushort length)
        {
            // As in M24c64Memory, a length is rejected with a plain Exception unless T is string.
            if (typeof(T) != typeof(string))
            {
                throw new Exception("Stm32Memory: only strings have Length");
            }
            Handle = handle;
            SlaveAddress = slaveAddress;
            Location = location;
            Length = length;
        }

        private uint Handle { get; set; }
        private byte SlaveAddress { get; set; }
        private ushort Location { get; set; }
        private ushort Length { get; set; }

        public virtual T Read()
        {
            // Strings read Length characters' worth through the string overload. Other types use
            // the length-free overload.
            if (typeof(T) == typeof(string))
            {
                return Stm32<T>.Read(Handle, SlaveAddress, Location, Length);
            }
            else
            {
                return Stm32<T>.Read(Handle, SlaveAddress, Location);
            }
        }

        public virtual void Write(T value)
        {
            // Strings pass Length to the write. Other types do not.
            if (typeof(T) == typeof(string))
            {
                Stm32<T>.Write(Handle, SlaveAddress, Location, value, Length);
            }
            else
            {
                Stm32<T>.Write(Handle, SlaveAddress, Location, value);
            }
        }
    }
}
