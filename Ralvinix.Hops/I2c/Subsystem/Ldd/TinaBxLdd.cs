/*
 * Inherits the TinaAx driver setup and Initialize behavior unchanged.
 */
namespace Ralvinix.Hops.I2c.Subsystem.Ldd
{
  public class TinaBxLdd : TinaAxLdd
  {
    #region Constructors

    public TinaBxLdd(uint handle)
      : base(handle)
    {
    }

    #endregion
  }
}
