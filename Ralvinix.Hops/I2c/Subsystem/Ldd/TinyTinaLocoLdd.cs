/*
 * Sets up the laser diode driver for a TinyTina head on a Loco controller. Power command, limit
 * and readback go through pots and an ADC on the bus, while gain, full-scale power, head power
 * limit and the interlock bit are registers of the head's STM32. Elements are built with a 0.1 W
 * placeholder full scale, and Initialize reads the real one from the head and applies it.
 */
using Ralvinix.Hops.I2c.Element;
using Ralvinix.Hops.I2c.System;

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

            // This element is built with the placeholder full scale, which Initialize overwrites.
            PowerLimCmd = new DacElement("Power Lim Cmd (W)", new Ad5254Dac(handle, I2cAddress.Pot.PowerLimCmd, PotChannel.PowerLimCmd), FullScalePowerWattsValue);
            PowerCmd = new DacElement("Power Cmd (W)", new X9119Dac(handle, I2cAddress.Pot.PowerCmd), FullScalePowerWattsValue);
            PowerAct = new AdcElement("Power Act Alt (W)", new Ads7828Adc(handle, I2cAddress.Adc.PowerAct, AdcChannel.LocoPowerAct), FullScalePowerWattsValue);
            // It reads the same ADC channel as PowerAct but stays unscaled, so it shows raw 12-bit
            // counts.
            PowerActAdc = new AdcElement("Power Act Alt (0-4095)", new Ads7828Adc(handle, I2cAddress.Adc.PowerAct, AdcChannel.LocoPowerAct));
            PhotodiodeGain = new DacElement("LDD Photodiode Gain", new Stm32PhotodiodeGainDac(handle, I2cAddress.Stm32.Head, TinyTinaRegisterMap.Power.PhotodiodeGain, TinyTinaEepromMap.PhotodiodeGain));
            HeadPowerActUV = null;
            HeadPowerActIR = null;
            FullScalePower = new MemoryElement<float>("Full Scale Power (W)", new Stm32Memory<float>(handle, I2cAddress.Stm32.Head, TinyTinaRegisterMap.Power.FullScale), "0.000");
            PhotodiodeGainMax = 2047;
            HeadPowerLimCmd = new DacElement("Head power limit ()", new Stm32Dac(handle, I2cAddress.Stm32.Head, TinyTinaRegisterMap.Power.Limit, TinyTinaEepromMap.HeadPowerLimit), 1);
            BreakInterlockOnFault = new OutputBitElement("Break Interlock On Fault", new Stm32OutputBit(handle, I2cAddress.Stm32.Head, TinyTinaRegisterMap.Power.CR, 1), "Break", "Don't Break", false);

            FullScalePowerWattsValue = 0.1;
        }

        protected double FullScalePowerWattsValue { get; set; }

        public override void Initialize()
        {
            // If the read fails, the current value is kept, which is the 0.1 W placeholder on the
            // first call.
            try
            {
                FullScalePowerWattsValue = FullScalePower.Read(); // 0.1 for TL-02, 0.5 for TL-04;
            }
            catch { }

            // A NaN from memory leaves every element at its existing full scale.
            if (!double.IsNaN(FullScalePowerWattsValue))
            {
                // Each update has its own try block, so one failing element does not stop the
                // rest.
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
