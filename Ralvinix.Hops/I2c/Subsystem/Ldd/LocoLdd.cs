/*
 * Sets up the laser diode driver for LoCo hardware. The current limit, command and actual elements
 * are scaled to a 100 A full scale. The power limit, command and actual elements get no full-scale
 * argument.
 */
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
      // This is set before the elements are built because each current element receives the value
      // as a constructor argument. Changing it later does not rescale them.
      FullScaleCurrentAmpsValue = 100.0;

      CurrentLimCmd = new DacElement("Current Lim Cmd (A)", new Ad5254Dac(handle, I2cAddress.Pot.CurrentLimCmd, PotChannel.CurrentLim), FullScaleCurrentAmpsValue);
      CurrentCmd = new DacElement("Current Cmd (A)", new X9119Dac(handle, I2cAddress.Pot.CurrentCmd), FullScaleCurrentAmpsValue);
      CurrentAct = new AdcElement("Current Act (A)", new Ads7828Adc(handle, I2cAddress.Adc.CurrentAct, AdcChannel.CurrentAct), FullScaleCurrentAmpsValue);

      PowerLimCmd = new DacElement("Power Lim Cmd (0-255)", new Ad5254Dac(handle, I2cAddress.Pot.PowerLimCmd, PotChannel.PowerLimCmd));
      PowerCmd = new DacElement("Power Cmd (0-1023)", new X9119Dac(handle, I2cAddress.Pot.PowerCmd));
      PowerAct = new AdcElement("Power Act Alt (0-4095)", new Ads7828Adc(handle, I2cAddress.Adc.PowerAct, AdcChannel.LocoPowerAct));
      PowerActAdc = new AdcElement("Power Act Alt (0-4095)", new Ads7828Adc(handle, I2cAddress.Adc.PowerAct, AdcChannel.LocoPowerAct));
    }
    #endregion
  }
}
