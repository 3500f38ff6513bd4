/*
 * Extends the LoCo driver with power elements in watts, a photodiode gain pot, UV and IR head
 * power readbacks, and full-scale current and power floats read from the head EEPROM. The
 * constructor starts the watt elements at a 0.1 W full scale. Initialize later reads
 * FullScalePower and copies that value into the FullScale of each watt-scaled element.
 */
using System;
using Ralvinix.Hops.I2c.Element;
using Ralvinix.I2c;
using Ralvinix.I2c.Device;

namespace Ralvinix.Hops.I2c.Subsystem.Ldd
{
  public class TinaAxLdd : LocoLdd
  {
    #region Constructors

    public TinaAxLdd(uint handle)
      : base(handle)
    {
      FullScalePowerWatts = 0.1;

      PowerLimCmd = new DacElement("Power Lim Cmd (W)", new Ad5254Dac(handle, I2cAddress.Pot.PowerLimCmd, PotChannel.PowerLimCmd), FullScalePowerWatts);
      PowerCmd = new DacElement("Power Cmd (W)", new X9119Dac(handle, I2cAddress.Pot.PowerCmd), FullScalePowerWatts);
      PowerAct = new AdcElement("Power Act Alt (W)", new Ads7828Adc(handle, I2cAddress.Adc.PowerAct, AdcChannel.LocoPowerAct), FullScalePowerWatts);
      // Reads the same channel as PowerAct but without a full scale, so it gives the raw code.
      PowerActAdc = new AdcElement("Power Act Alt (0-4095)", new Ads7828Adc(handle, I2cAddress.Adc.PowerAct, AdcChannel.LocoPowerAct));

      PhotodiodeGain = new DacElement("Photodiode Gain (0-1023)", new X9119Dac(handle, I2cAddress.Pot.PhotodiodeGain));

      HeadPowerActUV = new AdcElement("Head Power Act UV (W)", new Ads7828Adc(handle, I2cAddress.Adc.PowerActUV, AdcChannel.PowerActUV), FullScalePowerWatts);
      HeadPowerActIR = new AdcElement("Head Power Act IR (W)", new Ads7828Adc(handle, I2cAddress.Adc.PowerActIR, AdcChannel.PowerActIR), FullScalePowerWatts);

      FullScaleCurrent = new MemoryElement<float>("Full Scale Current (A)",
        new M24c64Memory<float>(handle, I2cAddress.Eeprom.Head, EepromLocation.FullScaleCurrent), "0.000");

      FullScalePower = new MemoryElement<float>("Full Scale Power (W)",
        new M24c64Memory<float>(handle, I2cAddress.Eeprom.Head, EepromLocation.FullScalePower), "0.000");
    }

    #endregion

    #region Properties

    protected Double FullScalePowerWatts
    {
      get;
      set;
    }

    #endregion

    #region Public Methods

    public override void Initialize()
    {
      base.Initialize();

      // An exception from the EEPROM read is swallowed, and FullScalePowerWatts keeps its previous
      // value, 0.1 on the first call. The rescaling below then still runs with that value.
      try
      {
        FullScalePowerWatts = FullScalePower.Read();
      }
      catch
      {

      }

      // Only a NaN from the EEPROM skips rescaling. A float such as 0.5f widens to 0.5 and becomes
      // the new full scale.
      if (!Double.IsNaN(FullScalePowerWatts))
      {
        // Each assignment has its own try, so a null or failing element does not stop the rest.
        try
        {
          PowerLimCmd.FullScale = FullScalePowerWatts;
        }
        catch { }

        try
        {
          PowerCmd.FullScale = FullScalePowerWatts;
        }
        catch { }

        try
        {
          PowerAct.FullScale = FullScalePowerWatts;
        }
        catch { }

        try
        {
          HeadPowerActUV.FullScale = FullScalePowerWatts;
        }
        catch { }

        try
        {
          HeadPowerActIR.FullScale = FullScalePowerWatts;
        }
        catch { }
      }

    }
    #endregion
  }
}
