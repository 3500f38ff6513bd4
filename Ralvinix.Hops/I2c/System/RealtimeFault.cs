namespace Ralvinix.Hops.I2c.System
{
    /// <summary>
    /// Realtime fault bits of a MiniX-640 laser
    /// </summary>
    public enum RealtimeFault : ushort
    {
        /// <summary>
        /// Each fault occupies its own bit, so several faults can be reported at once by OR-ing
        /// values into one ushort.
        /// </summary>
        X350VFAULT = 0x0001,
        ODLFAULT = 0x0002,
        INTLCKFAULT = 0x0004,
        MAX5387VDDGOODFAULT = 0x0008,
        CDRHDELAYFAULT = 0x0010,
        HEADAFMFAULT = 0x0020,
        HEADADCFAULT = 0x0040,
        HEADTEMPFAULT = 0x0080
    }
}
