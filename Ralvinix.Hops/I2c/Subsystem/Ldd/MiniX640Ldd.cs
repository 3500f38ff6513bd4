/*
 * Sets up the laser diode driver's power elements with a 10 W default full scale. Initialize then
 * replaces that scale with the value stored in the head EEPROM. The constructor creates the power
 * command, limit and actual elements against that default. Initialize reads FullScalePower and,
 * unless it is NaN, pushes the value into those elements and into the inherited head power
 * elements.
 */
using Ralvinix.Hops.I2c.Element;
using Ralvinix.Hops.I2c.Subsystem.TinaPt100;
using Ralvinix.Hops.I2c.System;
namespace Ralvinix.Hops.I2c.Subsystem.Ldd
{
    public class MiniX640Ldd : LocoLdd
    {
        public MiniX640Ldd(uint handle)
            : base(handle)
        {
            // This must be assigned before the elements below are created, because they take it as
            // their initial FullScale.
            FullScalePowerWattsValue = 10.0;
            PowerLimCmd = new DacElement("Power Lim Cmd (W)", new Ad5254Dac(handle, I2cAddress.Pot.PowerLimCmd, PotChannel.PowerLimCmd), FullScalePowerWattsValue);
            PowerCmd = new DacElement("Power Cmd (W)", new X9119Dac(handle, I2cAddress.Pot.PowerCmd), FullScalePowerWattsValue);
            PowerAct = new AdcElement("Power Act Alt (W)", new Ads7828Adc(handle, I2cAddress.Adc.PowerAct, AdcChannel.LocoPowerAct), FullScalePowerWattsValue);
            // This element gets no full scale argument, so it is separate from PowerAct even
            // though both read the same ADC channel.
            PowerActAdc = new AdcElement("Power Act Alt (0-4095)", new Ads7828Adc(handle, I2cAddress.Adc.PowerAct, AdcChannel.LocoPowerAct));
            PhotodiodeGain = new DacElement("Photodiode Gain (0-1023)", new X9119Dac(handle, I2cAddress.Pot.PhotodiodeGain));
            FullScaleCurrent = new MemoryElement<float>("Full Scale Current (A)", new M24c64Memory<float>(handle, I2cAddress.Eeprom.Head, EepromLocation.FullScaleCurrent));
            FullScalePower = new MemoryElement<float>("Full Scale Power (W)", new M24c64Memory<float>(handle, I2cAddress.Eeprom.Head, EepromLocation.FullScalePower));
        }
        protected double FullScalePowerWattsValue { get; set; }

        public override void Initialize()
        {
            // The base runs first, so the FullScale values assigned afterwards are the ones the
            // elements keep.
            base.Initialize();

            try
            {
                // If the read throws, the value from the constructor (10 W) stays in effect.
                FullScalePowerWattsValue = FullScalePower.Read();
            }
            catch 
            {
            }
            // A NaN read leaves every element at its previous full scale.
            if(!double.IsNaN(FullScalePowerWattsValue))
            {
                try
                {
                    // Each assignment has its own try, so an exception on one element does not
                    // stop the later ones.
                    PowerLimCmd.FullScale = FullScalePowerWattsValue;
                }
                catch {}
                try
                {
                    PowerCmd.FullScale = FullScalePowerWattsValue;
                }
                catch {}
                try
                {
                    PowerAct.FullScale = FullScalePowerWattsValue;
                }
                catch {}
                try
                {
                    HeadPowerLimCmd.FullScale = FullScalePowerWattsValue;
                }
                catch {}
                try
                {
                    HeadPowerActUV.FullScale = FullScalePowerWattsValue;
                }
                catch {}
                try
                {
                    HeadPowerActIR.FullScale = FullScalePowerWattsValue;
                }
                catch {}
           }
        }
   }

    /// <summary>
    /// Behaves exactly like MiniX640Ldd and adds no members.
    /// </summary>
    public class MiniXAxLdd : MiniX640Ldd
    {
        public MiniXAxLdd(uint handle)
            : base(handle)
        {
        }
    }

}
