/*
 * Keeps the LoCo GPIO wiring and replaces the base's null Gpio2 with the head board's PCA9555
 * port.
 */
using Ralvinix.Hops.I2c.Element;
using Ralvinix.I2c;
using Ralvinix.I2c.Device;

namespace Ralvinix.Hops.I2c.Subsystem.Gpio
{
  public class TinaAxGpio : LocoGpio
  {
    #region Constructors

    public TinaAxGpio(uint handle)
      : base(handle)
    {
      Gpio2 = new IOPortElement("Digital IO (2) Head In/Out", new Pca9555IOPort(handle, I2cAddress.Gpio.Head2));
    }
    #endregion
  }
}
