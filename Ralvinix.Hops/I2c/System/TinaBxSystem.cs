using static Ralvinix.I2c.I2cBridges;
using Ralvinix.Hops.I2c.Subsystem.ControllerEeprom;
using Ralvinix.Hops.I2c.Subsystem.HeadEeprom;
using Ralvinix.Hops.I2c.Subsystem.HeadTempCal;
using Ralvinix.Hops.I2c.Subsystem.MainTemp;
using Ralvinix.Hops.I2c.Subsystem.Adc;
using Ralvinix.Hops.I2c.Subsystem.Gpio;
using Ralvinix.Hops.I2c.Subsystem.Ldd;
using Ralvinix.Hops.I2c.Subsystem.OpticsTemps;

namespace Ralvinix.Hops.I2c.System
{
    public sealed class TinaBxSystem : BaseLaserSystem
    {
        public TinaBxSystem(uint handle, Bridge mode)
            : base(handle, mode)
        {
            ControllerEeprom = new LocoControllerEeprom(handle);
            HeadEeprom = new CommonHeadEeprom(handle);
            HeadTempCal = new TinaHeadTempCal(handle);
            // Filter is present in hardware but is an optional feature which we do not support.
            HourMeter = new Subsystem.HourMeter(handle); // Poquito G8.3-2 and SP/HP Date >= 9/1/2013 have hour meter chip. Oldest systems had bare accumulator instead of hour meter chip.
            MainTemp = new LocoMainTemp(handle);
            Adc = new TinaBxAdc(handle);
            Gpio = new TinaBxGpio(handle);
            Ldd = new TinaBxLdd(handle);
            OpticsTemps = new TinaBxOpticsTemps(handle);

            // Initialize must come last, after all nine subsystems are assigned. The type check
            // stops it from running from a derived constructor's base call.
            if (GetType() == typeof(TinaBxSystem))
                Initialize();
        }
    }
}
