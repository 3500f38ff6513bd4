namespace Ralvinix.Hops.I2c.System
{
    using static Ralvinix.I2c.I2cBridges;
    using Ralvinix.Hops.I2c.Subsystem.HeadEeprom;

    /// <summary>
    /// Hops system DUMMY or error condition
    /// </summary>
    /// <remarks>
    /// Used if there isn't enough information to identify the laser and 
    /// create the correct system object. Additional elements enable the
    /// user to access EEPROMs to read identifiers and potentially restore
    /// configurations.        
    /// </remarks>
    public sealed class DummySystem : BaseLaserSystem
    {
        #region Constructors - create a dummy system

        /// <summary>
        /// Prepares all the sub-systems for a laser, doesn't establish communication
        /// </summary>
        public DummySystem(uint handle, Bridge mode)
            : base(handle, mode)
        {
            // Only the head EEPROM is created so its identifiers can be read; every other
            // subsystem stays null and Initialize skips them through its catch blocks.
            HeadEeprom = new CommonHeadEeprom(handle);
            // Must do this if not called from a base class constructor       
            if (GetType() == typeof(DummySystem))
            {
                Initialize();
            }
        }
        #endregion
    }
}
