/*
 * Assembles the system that LaserFactory picks for Tina heads with D-prefixed or unrecognized
 * board revisions. It shares the controller EEPROM, head EEPROM, head temperature calibration,
 * hour meter and main temperature subsystems with TinaAxSystem. It uses the Dx ADC, GPIO, LDD and
 * optics-temperature classes instead.
 */
using Ralvinix.Hops.I2c.Subsystem.ControllerEeprom;
using Ralvinix.Hops.I2c.Subsystem.HeadEeprom;
using Ralvinix.Hops.I2c.Subsystem.HeadTempCal;
using Ralvinix.Hops.I2c.Subsystem.MainTemp;
using static Ralvinix.I2c.I2cBridges;
using Adc = Ralvinix.Hops.I2c.Subsystem.Adc;
using Gpio = Ralvinix.Hops.I2c.Subsystem.Gpio;
using Ldd = Ralvinix.Hops.I2c.Subsystem.Ldd;
using OpticsTemps = Ralvinix.Hops.I2c.Subsystem.OpticsTemps;

namespace Ralvinix.Hops.I2c.System
{
    public sealed class TinaDxSystem : BaseLaserSystem
    {
        public TinaDxSystem(uint handle, Bridge mode) : base(handle, mode)
        {
            ControllerEeprom = new LocoControllerEeprom(handle);
            HeadEeprom = new CommonHeadEeprom(handle);
            HeadTempCal = new TinaHeadTempCal(handle);
            HourMeter = new Subsystem.HourMeter(handle);
            MainTemp = new LocoMainTemp(handle);
            Adc = new Adc.TinaDxAdc(handle);
            Gpio = new Gpio.TinaDxGpio(handle);
            Ldd = new Ldd.TinaDxLdd(handle);
            OpticsTemps = new OpticsTemps.TinaDxOpticsTemps(handle);

            // The class is sealed, so this check always passes and Initialize runs after all nine
            // subsystem assignments.
            if (GetType() == typeof(TinaDxSystem))
            {
                Initialize();
            }
        }
    }
}
