/*
 * Assembles a VerdinoDx laser system with every subsystem present, including controller and head
 * EEPROMs, head temperature calibration and a DS1682-based HourMeter, then initializes it.
 */
using Ralvinix.Hops.I2c.Subsystem;
using Ralvinix.Hops.I2c.Subsystem.Gpio;
using Ralvinix.Hops.I2c.Subsystem.Adc;
using Ralvinix.Hops.I2c.Subsystem.OpticsTemps;
using Ralvinix.Hops.I2c.Subsystem.HeadEeprom;
using Ralvinix.Hops.I2c.Subsystem.HeadTempCal;
using Ralvinix.Hops.I2c.Subsystem.ControllerEeprom;
using Ralvinix.Hops.I2c.Subsystem.MainTemp;
using Ralvinix.Hops.I2c.Subsystem.Ldd;
using static Ralvinix.I2c.I2cBridges;

namespace Ralvinix.Hops.I2c.System {
    public sealed class VerdinoDxSystem : BaseLaserSystem {
        public VerdinoDxSystem(uint handle, Bridge mode) : base(handle, mode) {
            ControllerEeprom = new LocoControllerEeprom(handle);
            HeadEeprom = new CommonHeadEeprom(handle);
            HeadTempCal = new TinaHeadTempCal(handle);
            HourMeter = new HourMeter(handle);
            MainTemp = new LocoMainTemp(handle);

            Adc = new VerdinoDxAdc(handle);
            Gpio = new VerdinoDxGpio(handle);
            Ldd = new VerdinoDxLdd(handle);
            OpticsTemps = new VerdinoDxOpticsTemps(handle);

            // All nine subsystems are set before this point, so Initialize sees them. The
            // exact-type check is true for every instance because the class is sealed.
            if (GetType() == typeof(VerdinoDxSystem)) {
                Initialize();
            }
        }
    }
}
