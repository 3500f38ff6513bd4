/*
 * Sets up the laser diode driver for a TinyTina head on a Poquito controller. The base constructor
 * first builds the Loco set of elements. This constructor then replaces them so that STM32
 * registers are reached at the controller's address and the power readback uses the Poquito ADC
 * channel, and it adds current command, limit and readback elements. Initialize follows the base
 * pattern: it reads full-scale power from STM32 memory, then applies it to the power elements.
 */
using Ralvinix.Hops.I2c.Element;
using Ralvinix.Hops.I2c.System;

namespace Ralvinix.Hops.I2c.Subsystem.Ldd
{
    public class TinyTinaPoquitoLdd : TinyTinaLocoLdd
    {
        public TinyTinaPoquitoLdd(uint handle)
            : base(handle)
        {
            // Constructors are supposed to be lightweight;
            // we accept all the I2c in the Initialize and
            // use a dummy value here.
            FullScalePowerWattsValue = 0.1;

            // The full scale setting isn't actually controllable; these serve as placeholders.
            FullScaleCurrentAmpsValue = 20;

            // The current elements keep the fixed 20 A full scale, because Initialize never
            // updates them.
            CurrentLimCmd = new DacElement("Current Lim Cmd (A)", new Ad5254Dac(handle, I2cAddress.Pot.CurrentLimCmd, PotChannel.CurrentLim), FullScaleCurrentAmpsValue);
            CurrentCmd = new DacElement("Current Cmd (A)", new X9119Dac(handle, I2cAddress.Pot.CurrentCmd), FullScaleCurrentAmpsValue);
            CurrentAct = new AdcElement("Current Act (A)", new Ads7828Adc(handle, I2cAddress.Adc.CurrentAct, AdcChannel.CurrentAct), FullScaleCurrentAmpsValue);

            PowerLimCmd = new DacElement("Power Lim Cmd (W)", new Ad5254Dac(handle, I2cAddress.Pot.PowerLimCmd, PotChannel.PowerLimCmd), FullScalePowerWattsValue);
            PowerCmd = new DacElement("Power Cmd (W)", new X9119Dac(handle, I2cAddress.Pot.PowerCmd), FullScalePowerWattsValue);
            // Power readback reads the Poquito channel of the same ADC, not the Loco channel the
            // base uses.
            PowerAct = new AdcElement("Power Act Alt (W)", new Ads7828Adc(handle, I2cAddress.Adc.PowerAct, AdcChannel.PoquitoPowerAct), FullScalePowerWattsValue);
            PowerActAdc = new AdcElement("Power Act Alt (0-4095)", new Ads7828Adc(handle, I2cAddress.Adc.PowerAct, AdcChannel.PoquitoPowerAct));
            PhotodiodeGain = new DacElement("LDD Photodiode Gain", new Stm32PhotodiodeGainDac(handle, I2cAddress.Stm32.Controller, TinyTinaRegisterMap.Power.PhotodiodeGain, TinyTinaEepromMap.PhotodiodeGain));
            HeadPowerActUV = null;
            HeadPowerActIR = null;
            // Full scale is read from the controller's STM32, not the head's, so Initialize picks
            // up the controller's stored value.
            FullScalePower = new MemoryElement<float>("Full Scale Power (W)", new Stm32Memory<float>(handle, I2cAddress.Stm32.Controller, TinyTinaRegisterMap.Power.FullScale), "0.000");
            PhotodiodeGainMax = 2047;
            HeadPowerLimCmd = new DacElement("Head power limit (W)", new Stm32Dac(handle, I2cAddress.Stm32.Controller, TinyTinaRegisterMap.Power.Limit, TinyTinaEepromMap.HeadPowerLimit), 1);
            BreakInterlockOnFault = new OutputBitElement("Break Interlock On Fault", new Stm32OutputBit(handle, I2cAddress.Stm32.Controller, TinyTinaRegisterMap.Power.CR, 1), "Break", "Don't Break", false);
        }

        public override void Initialize()
        {
            // If the read fails, the current value is kept, which is 0.1 W before any good read.
            try
            {
                FullScalePowerWattsValue = FullScalePower.Read(); // 0.1 for TL-02, 0.5 for TL-04
            }
            catch { }

            // This step is skipped on NaN, which leaves each power element at its current full
            // scale.
            if (!double.IsNaN(FullScalePowerWattsValue))
            {
                // Separate try blocks keep one failing element from stopping the others.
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
