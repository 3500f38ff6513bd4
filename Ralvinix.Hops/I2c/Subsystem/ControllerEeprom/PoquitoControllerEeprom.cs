/*
 * Assigns only the serial number, read as a string from an M24c64 EEPROM at address 0xa4 using the
 * shared serial-number location and length. HeadType stays null.
 */
using Ralvinix.Hops.I2c.Element;
using Ralvinix.I2c.Device;
using Ralvinix.I2c;

namespace Ralvinix.Hops.I2c.Subsystem.ControllerEeprom
{
  public class PoquitoControllerEeprom : AbstractControllerEeprom
  {
    #region Constructors

    public PoquitoControllerEeprom(uint handle)
      : base(handle)
    {
      ControllerSerialNumber = null;

      ControllerSerialNumber = new MemoryElement<string>("Power Supply Serial Number",
        new M24c64Memory<string>(handle, 0xa4, EepromLocation.ControllerSerialNumber, EepromLength.ControllerSerialNumber));
    }

    #endregion
  }
}
