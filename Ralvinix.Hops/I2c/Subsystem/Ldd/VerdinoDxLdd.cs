using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Subsystem.Ldd
{
    /// <summary>
    /// Same as TinaDxLdd, including the null UV and IR head power elements.
    /// </summary>
    public class VerdinoDxLdd : TinaDxLdd
    {
        public VerdinoDxLdd(uint handle)
            : base(handle)
        {
        }
    }
}
