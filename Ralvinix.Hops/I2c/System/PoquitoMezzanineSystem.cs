/*
 * Assembles a Poquito mezzanine laser system. It sets each subsystem property, leaving controller
 * EEPROM, head EEPROM, head temperature calibration and hour meter null, then initializes the
 * whole system.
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
    public sealed class PoquitoMezzanineSystem : BaseLaserSystem {
        public PoquitoMezzanineSystem(uint handle, Bridge mode) : base(handle, mode) {
            ControllerEeprom = null;
            HeadEeprom = null;
            HeadTempCal = null;
            MainTemp = new PoquitoMainTemp(handle);
            HourMeter = null;
            Adc = new PoquitoMezzanineAdc(handle);
            Gpio = new PoquitoMezzanineGpio(handle);
            Ldd = new PoquitoMezzanineLdd(handle);
            OpticsTemps = new Mini00OpticsTemps(handle);
            // Initialize runs only after every subsystem is assigned. The exact-type check keeps
            // it out of a subclass constructor, and because the class is sealed the check always
            // holds.
            if (GetType() == typeof(PoquitoMezzanineSystem)) {
                Initialize();
            }
        }
    }
}
