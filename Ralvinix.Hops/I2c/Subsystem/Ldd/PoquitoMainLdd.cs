/*
 * Sets up the Poquito main laser diode driver. Current elements use a 20 A full scale. Power
 * elements start at 2 W, and Initialize later takes their full scale from the head EEPROM.
 */
namespace Ralvinix.Hops.I2c.Subsystem.Ldd
{
    using Ralvinix.Hops.I2c.Element;

    public class PoquitoMainLdd : LocoLdd
    {
        /// <summary>
        /// Default full scale in watts. It is used while the power elements are built and stays in
        /// effect if the EEPROM read throws.
        /// </summary>
        private double fullScaleWatts = 2.0;

        public PoquitoMainLdd(uint handle)
            : base(handle)
        {
            FullScaleCurrentAmpsValue = 20.0;
            CurrentLimCmd = new DacElement("Current Lim Cmd (A)",
                new Ad5254Dac(handle, I2cAddress.Pot.CurrentLimCmd, PotChannel.CurrentLim), FullScaleCurrentAmpsValue);
            CurrentCmd = new DacElement("Current Cmd (A)",
                new X9119Dac(handle, I2cAddress.Pot.CurrentCmd), FullScaleCurrentAmpsValue);
            CurrentAct = new AdcElement("Current Act (A)",
                new Ads7828Adc(handle, I2cAddress.Adc.CurrentAct, AdcChannel.CurrentAct), FullScaleCurrentAmpsValue);
            PowerLimCmd = new DacElement("Power Lim Cmd (W)",
                new Ad5254Dac(handle, I2cAddress.Pot.PowerLimCmd, PotChannel.PowerLimCmd), fullScaleWatts);
            PowerCmd = new DacElement("Power Cmd (W)",
                new X9119Dac(handle, I2cAddress.Pot.PowerCmd), fullScaleWatts);
            PowerAct = new AdcElement("Power Act Alt (W)",
                new Ads7828Adc(handle, I2cAddress.Adc.PowerAct, AdcChannel.PoquitoPowerAct), fullScaleWatts);
            // Gives raw counts from the same ADC channel as PowerAct, with no full-scale scaling.
            PowerActAdc = new AdcElement("Power Act Alt (0-4095)",
                new Ads7828Adc(handle, I2cAddress.Adc.PowerAct, AdcChannel.PoquitoPowerAct));
            FullScalePower = new MemoryElement<float>("Full Scale Power (W)",
                new M24c64Memory<float>(handle, I2cAddress.Eeprom.Head, EepromLocation.FullScalePower));

        }

        public override void Initialize()
        {
            base.Initialize();
            try
            {
                // A failed read is swallowed and leaves the previous value, so the power elements
                // keep 2 W.
                fullScaleWatts = FullScalePower.Read();
            }
            catch { }

            // A NaN from the EEPROM leaves the full scale unchanged. Each assignment has its own
            // try, so one failing element does not stop the others.
            if (!double.IsNaN(fullScaleWatts))
            {
                try { PowerLimCmd.FullScale = fullScaleWatts; }
                catch { };
                try { PowerCmd.FullScale = fullScaleWatts; }
                catch { }
                try { PowerAct.FullScale = fullScaleWatts; }
                catch { }

            }
        }
    }
}
