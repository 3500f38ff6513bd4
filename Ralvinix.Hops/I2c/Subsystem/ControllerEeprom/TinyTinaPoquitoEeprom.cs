/*
 * Sets up the controller EEPROM subsystem with three string elements. The serial number and head
 * type come from an M24c64 EEPROM at the TinyTinaPoquito address, and the firmware version comes
 * from the controller STM32 register map. Because AddElements extends the base listing, the order
 * is header, serial number, head type, firmware version.
 */
using System.Collections.Generic;
using Ralvinix.Hops.I2c.Element;
using Ralvinix.Hops.I2c.System;
using Ralvinix.I2c;
using Ralvinix.I2c.Device;
using System;

namespace Ralvinix.Hops.I2c.Subsystem.ControllerEeprom
{
  public class TinyTinaPoquitoEeprom : AbstractControllerEeprom
  {
    #region Constructors

    public TinyTinaPoquitoEeprom(uint handle)
      : base(handle)
    {
      // Both EEPROM fields share this one address, while the firmware version is read from a
      // separate STM32 address.
      byte i2cAddress = I2cAddress.Eeprom.TinyTinaPoquito;

      ControllerSerialNumber = new MemoryElement<string>("Controller Serial Number",
        new M24c64Memory<string>(handle, i2cAddress, EepromLocation.ControllerSerialNumber, EepromLength.ControllerSerialNumber));

      HeadType = new MemoryElement<string>("Head Type on Controller",
        new M24c64Memory<string>(handle, i2cAddress, EepromLocation.HeadType, EepromLength.HeadType));

      ControllerFirmwareVersion = new MemoryElement<string>("Controller Firmware Version",
        new Stm32Memory<string>(handle, I2cAddress.Stm32.Controller, TinyTinaRegisterMap.Controller.FirmwareVersion, 0x10));
    }

    #endregion

    #region Properties

    public MemoryElement<string> ControllerFirmwareVersion
    {
      get;
      protected set;
    }


    #endregion

    #region AbstractSubsystem Members

    public override void AddElements(ref List<PrimitiveElement> list)
    {
      base.AddElements(ref list);

      Add(HeadType, ref list);
      Add(ControllerFirmwareVersion, ref list);
    }

    #endregion
  }
}
