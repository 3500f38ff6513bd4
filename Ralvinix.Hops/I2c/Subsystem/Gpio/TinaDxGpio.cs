/*
 * Inherits the TinaCx wiring unchanged and only forwards the handle.
 */
namespace Ralvinix.Hops.I2c.Subsystem.Gpio
{
  public class TinaDxGpio : TinaCxGpio
  {
    #region Constructors

    public TinaDxGpio(uint handle)
      : base(handle)
    {
    }


    #endregion
  }
}
