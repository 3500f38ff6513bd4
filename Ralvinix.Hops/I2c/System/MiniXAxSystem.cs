namespace Ralvinix.Hops.I2c.System
{
    using static Ralvinix.I2c.I2cBridges;
    using Ralvinix.Hops.I2c.Subsystem;
    using Ralvinix.Hops.I2c.Subsystem.ControllerEeprom;
    using Ralvinix.Hops.I2c.Subsystem.HeadEeprom;
    using Ralvinix.Hops.I2c.Subsystem.HeadTempCal;
    using Ralvinix.Hops.I2c.Subsystem.Gpio;
    using Ralvinix.Hops.I2c.Subsystem.MainTemp;
    using Ralvinix.Hops.I2c.Subsystem.Ldd;
    using Ralvinix.Hops.I2c.Subsystem.Adc;
    using Ralvinix.Hops.I2c.Subsystem.OpticsTemps;

    /// <summary>
    /// Hops system for MiniXAx
    /// </summary>
    public sealed class MiniXAxSystem : BaseLaserSystem
    {
        #region Constructors - create a MiniXAx system

        /// <summary>
        /// Prepares all the sub-systems for a laser, doesn't establish communication
        /// </summary>
        public MiniXAxSystem(uint handle, Bridge mode)
            : base(handle, mode)
        {
            ControllerEeprom = new LocoControllerEeprom(handle);
            HeadEeprom = new CommonHeadEeprom(handle);
            HeadTempCal = new MiniXHeadTempCal(handle);
            MainTemp = new LocoMainTemp(handle);
            HourMeter = new HourMeter(handle);
            Adc = new MiniXAxAdc(handle);
            Gpio = new MiniXAxGpio(handle);
            Ldd = new MiniXAxLdd(handle);
            OpticsTemps = new MiniXAxOpticsTemps(handle);
            // Must do this if not called from a base class constructor       
            if (GetType() == typeof(MiniXAxSystem))
            {
                Initialize();
            }
        }
        #endregion
    }
}
