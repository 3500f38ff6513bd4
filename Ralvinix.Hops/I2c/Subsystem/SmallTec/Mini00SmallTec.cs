/*
 * A small TEC variant that clears Enable after the base constructor finishes.
 */
namespace Ralvinix.Hops.I2c.Subsystem.SmallTec
{
    public class Mini00SmallTec : MiniXAxSmallTec
    {
        public Mini00SmallTec(uint handle, string name, SmallTecCommon st)
            : base(handle, name, st)
        {
            Enable = null;
        }
    }
}
