/*
 * Inherits the TinaDx wiring unchanged and only forwards the handle.
 */
namespace Ralvinix.Hops.I2c.Subsystem.Gpio
{
  public class VerdinoDxGpio : TinaDxGpio
  {
    #region Constructors

    public VerdinoDxGpio(uint handle)
      : base(handle)
    {
    }


    #endregion
  }
}
