using System.Collections.Generic;
using Ralvinix.Hops.I2c.Element;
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
      byte i2cAddress = 0xa4;

      ControllerSerialNumber = new MemoryElement<string>("Controller Serial Number",
        new M24c64Memory<string>(handle, i2cAddress, 0x26, 0x10));

      HeadType = new MemoryElement<string>("Head Type on Controller",
        new M24c64Memory<string>(handle, i2cAddress, 0x100, 0x10));

      ControllerFirmwareVersion = new MemoryElement<string>("Controller Firmware Version",
        new Stm32Memory<string>(handle, 0xAE, 0xB0, 0x10));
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
