using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Subsystem.ControllerEeprom
{
    /// Provides access to the Verdi controller manufacturing data buried in the EEPROM.
    public class LocoControllerEeprom : AbstractControllerEeprom
    {
        /// Create and initialize private variables.
        /// handle  device handle.
        public LocoControllerEeprom(uint handle)
            : base(handle)
        {
            const byte address = I2cAddress.Eeprom.Loco; // address for 24c64 EEPROM on Loco control board

            // Reads a ten-byte serial field, where the other controller EEPROMs take the length
            // from EepromLength.ControllerSerialNumber.
            ControllerSerialNumber = new MemoryElement<string>("Power Supply Serial Number",
                new M24c64Memory<string>(handle, address, EepromLocation.ControllerSerialNumber, 10));
        }
    }
}
