/*
 * Adds nothing to TinaAxGpio and keeps the same elements and ports.
 */
namespace Ralvinix.Hops.I2c.Subsystem.Gpio
{
  public class TinaBxGpio : TinaAxGpio 
  {
    #region Constructors

    public TinaBxGpio(uint handle)
      : base(handle)
    {
    }

    #endregion
  }
}
