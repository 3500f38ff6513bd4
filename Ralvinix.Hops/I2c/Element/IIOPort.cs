namespace Ralvinix.Hops.I2c.Element
{
    /// <summary>
    /// Read and Write share one uint width, so a value read can be written straight back.
    /// </summary>
    public interface IIOPort
    {
        /// <summary>
        /// Reads a general purpose digital I/O port.
        /// </summary>
        /// <returns>Returns the byte value of the I/O port.</returns>
        uint Read();

        /// <summary>
        /// Writes to a general purpose digital I/O port.
        /// </summary>
        /// <param name="word">Commanded byte value.</param>
        void Write(uint word);
    }
}
