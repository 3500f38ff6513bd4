namespace Ralvinix.Hops.I2c.System
{
    using global::System;
    using static Ralvinix.I2c.I2cBridges;
    using Ralvinix.Hops.I2c.Subsystem;
    using Ralvinix.Hops.I2c.Subsystem.ControllerEeprom;
    using Ralvinix.Hops.I2c.Subsystem.Adc;
    using Ralvinix.Hops.I2c.Subsystem.Gpio;
    using Ralvinix.Hops.I2c.Subsystem.HeadEeprom;
    using Ralvinix.Hops.I2c.Subsystem.HeadTempCal;
    using Ralvinix.Hops.I2c.Subsystem.MainTemp;
    using Ralvinix.Hops.I2c.Subsystem.Ldd;
    using Ralvinix.Hops.I2c.Subsystem.OpticsTemps;

    /// <summary>
    /// Hops system for Tiny Tina-Poquito
    /// </summary>
    public class TinyTinaPoquitoSystem : BaseLaserSystem
    {
        #region Constructors - create a Tina system

        /// <summary>
        /// Prepares all the sub-systems for a laser, doesn't establish communication
        /// </summary>
        /// <remarks>
        /// Not all of the 5 head EEPROM blocks exist in every head type.
        /// Therefore, a subclass of Laser must set one or more of the respective properties to null.
        /// That is why HeadEeprom, HeadTempCal, and OpticTemps are assigned here instead of the
        /// base class constructor.
        /// </remarks>
        public TinyTinaPoquitoSystem(uint handle, Bridge mode)
            : base(handle, mode)
        {
            Console.WriteLine("TinyTinaPoquitoSystem.constructor");
            ControllerEeprom = new TinyTinaPoquitoEeprom(handle);
            // The head EEPROM, temperature calibration, hour meter and optics temperatures are all
            // read through the Stm32 controller address rather than the head address.
            HeadEeprom = new TinyTinaHeadEeprom(handle, I2cAddress.Stm32.Controller);
            HeadTempCal = new TinyTinaHeadTempCal(handle, I2cAddress.Stm32.Controller);
            MainTemp = new TinyTinaPoquitoMainTemp(handle);
            HourMeter = new TinyTinaHourMeter(handle, I2cAddress.Stm32.Controller);
            Ldd = new TinyTinaPoquitoLdd(handle);
            Adc = new PoquitoMainAdc(handle);
            Gpio = new PoquitoMainGpio(handle);
            OpticsTemps = new TinyTinaOpticsTemps(handle, I2cAddress.Stm32.Controller);
            // Must do this if not called from a base class constructor       
            if (GetType() == typeof(TinyTinaPoquitoSystem))
            {
                Initialize();
            }
        }
        #endregion

        #region System Interface
        /// <summary>
        /// Allows the laser head to be used
        /// </summary>
        public override void Unlock()
        {
            // 5743 is 0x166F, the same service word the Loco system writes to unlock.
            HeadEeprom.Service.Write(5743);
        }

        /// <summary>
        /// Prevents the laser head from being used
        /// </summary>
        public override void Lock()
        {
            // Writing zero to the service word locks the head again.
            HeadEeprom.Service.Write(0);
        }
        #endregion
    }
}
