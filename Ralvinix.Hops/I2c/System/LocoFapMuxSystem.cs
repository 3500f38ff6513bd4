/*
 * Assembles a loco system whose head EEPROM and GPIO handle the FAP mux, with loco controller
 * EEPROM, main temperature, LDD and ADC. It has no head temperature calibration and no optics
 * temperatures. Initialize runs last, after every subsystem is set.
 */
using Ralvinix.Hops.I2c.Element;
using Ralvinix.Hops.I2c.Subsystem.Adc;
using Ralvinix.Hops.I2c.Subsystem.ControllerEeprom;
using Ralvinix.Hops.I2c.Subsystem.Gpio;
using Ralvinix.Hops.I2c.Subsystem.HeadEeprom;
using Ralvinix.Hops.I2c.Subsystem.HeadTempCal;
using Ralvinix.Hops.I2c.Subsystem.Ldd;
using Ralvinix.Hops.I2c.Subsystem.MainTemp;
using Ralvinix.Hops.I2c.Subsystem.OpticsTemps;
using static Ralvinix.I2c.I2cBridges;

namespace Ralvinix.Hops.I2c.System
{
    /// <summary>
    /// Models a system whose head EEPROM handles FAP Mux outputs.
    /// </summary>
    public sealed class LocoFapMuxSystem : BaseLaserSystem
    {
        public LocoFapMuxSystem(uint handle, Bridge mode) : base(handle, mode)
        {
            ControllerEeprom = new LocoControllerEeprom(handle);
            HeadEeprom = new LocoFapMuxHeadEeprom(handle);
            // HeadTempCal and OpticsTemps are assigned null, so anything that touches them must
            // handle null for this system.
            HeadTempCal = null;
            MainTemp = new LocoMainTemp(handle);
            HourMeter = new Subsystem.HourMeter(handle);
            Ldd = new LocoLdd(handle);
            Adc = new LocoAdc(handle);
            Gpio = new LocoFapMuxGpio(handle);
            OpticsTemps = null;

            // The class is sealed, so this always holds and Initialize always runs.
            if (GetType() == typeof(LocoFapMuxSystem))//Called from here or constructor of derived class called by me
            {
                Initialize();
            }

        }


    }
}
