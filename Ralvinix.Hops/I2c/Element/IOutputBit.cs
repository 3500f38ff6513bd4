using System;

namespace Ralvinix.Hops.I2c.Element
{
    /// <summary>
    /// Single general-purpose digital output that can be read back as well as written.
    /// </summary>
    public interface IOutputBit
    {
        /// <summary>
        /// Reads a general purpose digital output bit.
        /// </summary>
        /// <returns>Returns the Boolean value of the output bit: true if 1, false if 0.</returns>
        bool Read();

        /// <summary>
        /// Writes to a general purpose digital output bit.
        /// </summary>
        /// <param name="state">true if 1, false if 0.</param>
        void Write(bool state);
    }
}
