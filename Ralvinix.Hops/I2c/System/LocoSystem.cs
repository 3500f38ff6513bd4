namespace Ralvinix.Hops.I2c.System
{
    using static Ralvinix.I2c.I2cBridges;
    using Ralvinix.Hops.I2c.Subsystem.ControllerEeprom;
    using Ralvinix.Hops.I2c.Subsystem.MainTemp;
    using Ralvinix.Hops.I2c.Subsystem.Ldd;
    using Ralvinix.Hops.I2c.Subsystem.Adc;
    using Ralvinix.Hops.I2c.Subsystem.Gpio;

    /// <summary>
    /// Hops system for a LoCo controller without a head
    /// </summary>
    public sealed class LocoSystem : BaseLaserSystem
    {
        #region Constructors - create a LoCo system

        /// <summary>
        /// Prepares all the sub-systems for a laser, doesn't establish communication
        /// </summary>
        public LocoSystem(uint handle, Bridge mode)
            : base(handle, mode)
        {
            // A controller without a head: the head subsystems, hour meter and optics stay null,
            // and the matching steps of Initialize and CreateElementList are skipped.
            ControllerEeprom = new LocoControllerEeprom(handle);
            HeadEeprom = null;
            HeadTempCal = null;
            MainTemp = new LocoMainTemp(handle);
            HourMeter = null;
            Ldd = new LocoLdd(handle);
            Adc = new LocoAdc(handle);
            Gpio = new LocoGpio(handle);
            OpticsTemps = null;
            // Must do this if not called from a base class constructor
            if (GetType() == typeof(LocoSystem))
            {
                Initialize();
            }
        }
        #endregion
    }
}
