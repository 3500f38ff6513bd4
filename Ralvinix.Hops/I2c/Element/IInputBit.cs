using System;

namespace Ralvinix.Hops.I2c.Element
{
    /// <summary>
    /// Input only: this interface offers no way to drive the bit.
    /// </summary>
    public interface IInputBit
    {
        /// <summary>
        /// Reads a general purpose digital input bit.
        /// </summary>
        /// <returns>Returns the Boolean value of the input bit: true if 1, false if 0.</returns>
        bool Read();
    }
}
