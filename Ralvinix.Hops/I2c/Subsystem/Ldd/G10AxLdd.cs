namespace Ralvinix.Hops.I2c.Subsystem.Ldd
{
    /// <summary>
    /// LDD used by G10-Ax
    /// </summary>
    public class G10AxLdd : TinaDxLdd
    {
        /// <summary>
        /// Adds nothing to TinaDxLdd; the handle is passed on unchanged.
        /// </summary>
        public G10AxLdd(uint handle)
            : base(handle)
        {
        }
    }
}
