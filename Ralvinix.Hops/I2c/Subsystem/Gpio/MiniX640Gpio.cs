/*
 * Keeps the LoCo GPIO wiring and adds the head board's PCA9555 port as Gpio2, which the base left
 * null.
 */
using Ralvinix.I2c;
using Ralvinix.I2c.Device;
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Subsystem.Gpio
{
  public class MiniX640Gpio : LocoGpio
  {
    #region Constructors

    public MiniX640Gpio(uint handle)
      : base(handle)
    {
      Gpio2 = new IOPortElement("Digital IO (2) Head In/Out", new Pca9555IOPort(handle, I2cAddress.Gpio.Head2));
    }
    #endregion
  }
}
