/*
 * Assembles a TinyTina head on a Loco controller. Head EEPROM, temperature calibration, hour meter
 * and optics temps all go through the head's STM32 address, and the rest uses Loco controller
 * parts. Unlock and Lock write the head EEPROM's Service word, which controls write access.
 */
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
    public class TinyTinaLocoSystem : BaseLaserSystem
    {
        public TinyTinaLocoSystem(uint handle, Bridge mode)
            : base(handle, mode)
        {
            ControllerEeprom = new LocoControllerEeprom(handle);
            HeadEeprom = new TinyTinaHeadEeprom(handle, I2cAddress.Stm32.Head);
            HeadTempCal = new TinyTinaHeadTempCal(handle, I2cAddress.Stm32.Head);
            MainTemp = new LocoMainTemp(handle);
            HourMeter = new Subsystem.TinyTinaHourMeter(handle, I2cAddress.Stm32.Head);
            Ldd = new TinyTinaLocoLdd(handle);
            Adc = new LocoAdc(handle);
            Gpio = new LocoGpio(handle);
            OpticsTemps = new TinyTinaOpticsTemps(handle, I2cAddress.Stm32.Head);

            // Because this class is not sealed, a derived system skips this call and must run
            // Initialize itself once its own subsystems are set.
            if (GetType() == typeof(TinyTinaLocoSystem))
                Initialize();
        }

        public override void Unlock()
        {
            HeadEeprom.Service.Write(0x166F); // Set the "lock_service_" word to enable EEPROM write access.
        }

        public override void Lock()
        {
            HeadEeprom.Service.Write(0x0000); // Clear the "lock_service_" word to disable writes.
        }
    }
}
