namespace Ralvinix.Hops.I2c.Subsystem.Gpio
{
    using Ralvinix.Hops.I2c.Element;

    /// <summary>
    /// GPIO used by MiniX-Ax
    /// </summary>
    public class MiniXAxGpio : MiniX640Gpio
    {
        /// <summary>
        /// Adds nothing to MiniX640Gpio; the handle is passed on unchanged.
        /// </summary>
        public MiniXAxGpio(uint handle) : base(handle)
        {
        }     
    }
}
