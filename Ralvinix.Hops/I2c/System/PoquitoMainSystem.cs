/*
 * Assembles a system from Poquito-specific controller EEPROM, ADC, GPIO and LDD, together with the
 * common head EEPROM, MiniX head calibration and hour meter. MainTemp and OpticsTemps are null.
 * The class is sealed, so the type check always passes and Initialize runs after all assignments.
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
    public sealed class PoquitoMainSystem : BaseLaserSystem
    {
        public PoquitoMainSystem(uint handle, Bridge mode) : base(handle, mode)
        {
            ControllerEeprom = new PoquitoControllerEeprom(handle);
            HeadEeprom = new CommonHeadEeprom(handle);
            HeadTempCal = new MiniXHeadTempCal(handle);
            // This system has no main temperature subsystem, so code using MainTemp here must
            // handle null.
            MainTemp = null;
            HourMeter = new Subsystem.HourMeter(handle);
            Adc = new PoquitoMainAdc(handle);
            Gpio = new PoquitoMainGpio(handle);
            Ldd = new PoquitoMainLdd(handle);
            OpticsTemps = null;

            if (GetType() == typeof(PoquitoMainSystem))//Called from here or constructor of derived class called by me
            {
                Initialize();
            }

        }
    }
}
