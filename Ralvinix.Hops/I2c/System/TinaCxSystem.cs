/*
 * Assembles a TinaCx laser system by giving each subsystem slot a concrete implementation after
 * the base constructor has opened the bridge.
 */
using Ralvinix.Hops.I2c.Subsystem.Adc;
using Ralvinix.Hops.I2c.Subsystem.ControllerEeprom;
using Ralvinix.Hops.I2c.Subsystem.Gpio;
using Ralvinix.Hops.I2c.Subsystem.HeadEeprom;
using Ralvinix.Hops.I2c.Subsystem.HeadTempCal;
using Ralvinix.Hops.I2c.Subsystem.MainTemp;
using Ralvinix.Hops.I2c.Subsystem.Ldd;
using Ralvinix.Hops.I2c.Subsystem.OpticsTemps;
using Ralvinix.I2c;

namespace Ralvinix.Hops.I2c.System
{
  public sealed class TinaCxSystem : BaseLaserSystem
  {
    public TinaCxSystem(uint handle, I2cBridges.Bridge mode)
      : base(handle, mode)
    {
      ControllerEeprom = new LocoControllerEeprom(handle);
      HeadEeprom = new CommonHeadEeprom(handle);
      HeadTempCal = new TinaHeadTempCal(handle);
      HourMeter = new Subsystem.HourMeter(handle);
      MainTemp = new LocoMainTemp(handle);
      Adc = new TinaCxAdc(handle);
      Gpio = new TinaCxGpio(handle);
      Ldd = new TinaCxLdd(handle);
      OpticsTemps = new TinaCxOpticsTemps(handle);

      // Initialize runs here, after every subsystem is assigned. The class is sealed, so this
      // check holds on every construction.
      if (this.GetType() == typeof(TinaCxSystem))
      {
        Initialize();
      }
    }
  }
}
