namespace Ralvinix.Hops.I2c.Subsystem.OpticsTemps
{
    /// <summary>
    /// Indexes of the optics temperatures, MAX is their number
    /// </summary>
    public enum NumOpticsTemps
    {
        BRF,
        SHG,
        ETA,
        THG,
        /// <summary>
        /// Keep MAX last; its value, 4, is the number of temperatures.
        /// </summary>
        MAX
    }
}
