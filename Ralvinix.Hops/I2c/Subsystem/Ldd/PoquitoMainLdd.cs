namespace Ralvinix.Hops.I2c.Subsystem.Ldd
{
    using Ralvinix.Hops.I2c.Element;

    public class PoquitoMainLdd : LocoLdd
    {
        private double fullScaleWatts = 2.0;

        public PoquitoMainLdd(uint handle)
            : base(handle)
        {
            FullScaleCurrentAmpsValue = 20.0;
            CurrentLimCmd = new DacElement("Current Lim Cmd (A)",
                new Ad5254Dac(handle, 0x58, 3), FullScaleCurrentAmpsValue);
            CurrentCmd = new DacElement("Current Cmd (A)",
                new X9119Dac(handle, 0x52), FullScaleCurrentAmpsValue);
            CurrentAct = new AdcElement("Current Act (A)",
                new Ads7828Adc(handle, 0x90, 0), FullScaleCurrentAmpsValue);
            PowerLimCmd = new DacElement("Power Lim Cmd (W)",
                new Ad5254Dac(handle, 0x58, 2), fullScaleWatts);
            PowerCmd = new DacElement("Power Cmd (W)",
                new X9119Dac(handle, 0x52), fullScaleWatts);
            PowerAct = new AdcElement("Power Act Alt (W)",
                new Ads7828Adc(handle, 0x90, 2), fullScaleWatts);
            PowerActAdc = new AdcElement("Power Act Alt (0-4095)",
                new Ads7828Adc(handle, 0x90, 2));
            FullScalePower = new MemoryElement<float>("Full Scale Power (W)",
                new M24c64Memory<float>(handle, 0xA4, 368));

        }

        public override void Initialize()
        {
            base.Initialize();
            try
            {
                fullScaleWatts = FullScalePower.Read();
            }
            catch { }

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
