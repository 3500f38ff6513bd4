/*
 * Adds nothing to TinaBxGpio, so its wiring is the LoCo layout plus the head port.
 */
using Ralvinix.I2c;
using Ralvinix.I2c.Device;
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Subsystem.Gpio
{
  public class TinaCxGpio : TinaBxGpio
  {
    #region Constructors

    public TinaCxGpio(uint handle)
      : base(handle)
    {
    }
    #endregion
  }
}
