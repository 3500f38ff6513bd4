using Ralvinix.I2c;
using Ralvinix.I2c.Device;
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Subsystem.Ldd
{
  public class LocoLdd : AbstractLdd
  {
    #region Constructors

    public LocoLdd(uint handle)
      : base(handle)
    {
      FullScaleCurrentAmpsValue = 100.0;

      CurrentLimCmd = new DacElement("Current Lim Cmd (A)", new Ad5254Dac(handle, 0x58, 3), FullScaleCurrentAmpsValue);
      CurrentCmd = new DacElement("Current Cmd (A)", new X9119Dac(handle, 0x52), FullScaleCurrentAmpsValue);
      CurrentAct = new AdcElement("Current Act (A)", new Ads7828Adc(handle, 0x90, 0), FullScaleCurrentAmpsValue);

      PowerLimCmd = new DacElement("Power Lim Cmd (0-255)", new Ad5254Dac(handle, 0x58, 2));
      PowerCmd = new DacElement("Power Cmd (0-1023)", new X9119Dac(handle, 0x52));
      PowerAct = new AdcElement("Power Act Alt (0-4095)", new Ads7828Adc(handle, 0x90, 5));
      PowerActAdc = new AdcElement("Power Act Alt (0-4095)", new Ads7828Adc(handle, 0x90, 5));
    }
    #endregion
  }
}
