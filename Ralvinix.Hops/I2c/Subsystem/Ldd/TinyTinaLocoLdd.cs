using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Subsystem.Ldd
{
    public class TinyTinaLocoLdd : LocoLdd
    {
        public TinyTinaLocoLdd(uint handle)
            : base(handle)
        {
            // Constructors are supposed to be lightweight;
            // we accept all the I2c in the Initialize and
            // use a dummy value here.
            FullScalePowerWattsValue = 0.1;

            PowerLimCmd = new DacElement("Power Lim Cmd (W)", new Ad5254Dac(handle, 0x58, 2), FullScalePowerWattsValue);
            PowerCmd = new DacElement("Power Cmd (W)", new X9119Dac(handle, 0x52), FullScalePowerWattsValue);
            PowerAct = new AdcElement("Power Act Alt (W)", new Ads7828Adc(handle, 0x90, 5), FullScalePowerWattsValue);
            PowerActAdc = new AdcElement("Power Act Alt (0-4095)", new Ads7828Adc(handle, 0x90, 5));
            PhotodiodeGain = new DacElement("LDD Photodiode Gain", new Stm32PhotodiodeGainDac(handle, 0xA4, 0x0344, 0x0858));
            HeadPowerActUV = null;
            HeadPowerActIR = null;
            FullScalePower = new MemoryElement<float>("Full Scale Power (W)", new Stm32Memory<float>(handle, (byte)0xA4, (ushort)0x0340), "0.000");
            PhotodiodeGainMax = 2047;
            HeadPowerLimCmd = new DacElement("Head power limit ()", new Stm32Dac(handle, 0xA4, 0x036C, 0x0868), 1);
            BreakInterlockOnFault = new OutputBitElement("Break Interlock On Fault", new Stm32OutputBit(handle, 0xA4, 0x0360, 1), "Break", "Don't Break", false);

            FullScalePowerWattsValue = 0.1;
        }

        protected double FullScalePowerWattsValue { get; set; }

        public override void Initialize()
        {
            try
            {
                FullScalePowerWattsValue = FullScalePower.Read(); // 0.1 for TL-02, 0.5 for TL-04;
            }
            catch { }

            if (!double.IsNaN(FullScalePowerWattsValue))
            {
                try
                {
                    PowerLimCmd.FullScale = FullScalePowerWattsValue;
                }
                catch { }

                try
                {
                    PowerCmd.FullScale = FullScalePowerWattsValue;
                }
                catch { }

                try
                {
                    PowerAct.FullScale = FullScalePowerWattsValue;
                }
                catch { }

                try
                {
                    HeadPowerActUV.FullScale = FullScalePowerWattsValue;
                }
                catch { }
            }
        }
    }
}
