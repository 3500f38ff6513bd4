/*
 * Assembles a laser system on one I2C handle from these subsystems: controller and head EEPROMs,
 * head temperature calibration, hour meter, main temperature, ADC, GPIO, LDD and optics
 * temperatures. Initialize runs only after every subsystem property is assigned.
 */
using Ralvinix.Hops.I2c.Element;
using Ralvinix.Hops.I2c.Subsystem.Adc;
using Ralvinix.Hops.I2c.Subsystem.ControllerEeprom;
using Ralvinix.Hops.I2c.Subsystem.Gpio;
using Ralvinix.Hops.I2c.Subsystem.HeadEeprom;
using Ralvinix.Hops.I2c.Subsystem.HeadTempCal;
using Ralvinix.Hops.I2c.Subsystem.Ldd;
using Ralvinix.Hops.I2c.Subsystem.OpticsTemps;
using static Ralvinix.I2c.I2cBridges;
using Ralvinix.Hops.I2c.Subsystem.MainTemp;

namespace Ralvinix.Hops.I2c.System
{
    public sealed class G10AxSystem : BaseLaserSystem
    {

        public G10AxSystem(uint handle, Bridge mode) : base(handle, mode)
        {
            ControllerEeprom = new LocoControllerEeprom(handle);
            HeadEeprom = new CommonHeadEeprom(handle);
            HeadTempCal = new TinaHeadTempCal(handle);
            HourMeter = new Subsystem.HourMeter(handle);
            MainTemp = new LocoMainTemp(handle);

            Adc = new G10AxAdc(handle);
            Gpio = new G10AxGpio(handle);
            Ldd = new G10AxLdd(handle);
            OpticsTemps = new G10AxOpticsTemps(handle);

            // The class is sealed, so this check always holds and Initialize always runs here.
            if (GetType() == typeof(G10AxSystem))//Called from here or constructor of derived class called by me
            {
                Initialize();
            }
        }
    }
}
