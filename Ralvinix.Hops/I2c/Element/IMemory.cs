namespace Ralvinix.Hops.I2c.Element
{
    /// <summary>
    /// This interface describes a memory that can be read and written
    /// with values of any available type.
    /// </summary>
    public interface IMemory<T>
    {
        /// <summary>
        /// This function reads the current memory value.
        /// </summary>
        /// <returns>The current memory value.</returns>
        T Read();

        /// <summary>
        /// This function writes a specified memory value,
        /// overwriting the implicit nonvolatile memory.
        /// 
        /// Ensure that the monitor, the daemon, and any other
        /// processes that could write this value are not running.
        /// </summary>
        /// <param name="value">The new memory value.</param>
        void Write(T value);
    }
}
