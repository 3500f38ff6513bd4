/*
 * Base for a laser system. It opens the I2C bridge for the handle, holds one reference per
 * subsystem, and builds a flat element list from those subsystems. Derived constructors assign the
 * subsystems after this constructor runs, so Initialize and CreateElementList must run after that.
 * Both methods wrap each subsystem call in its own empty catch, so a null subsystem or a device
 * error skips only that one step.
 */
using System.Collections.Generic;
using Ralvinix.Hops.I2c.Element;
using Ralvinix.Hops.I2c.Subsystem;
using Ralvinix.Hops.I2c.Subsystem.Adc;
using Ralvinix.Hops.I2c.Subsystem.ControllerEeprom;
using Ralvinix.Hops.I2c.Subsystem.Gpio;
using Ralvinix.Hops.I2c.Subsystem.HeadEeprom;
using Ralvinix.Hops.I2c.Subsystem.HeadTempCal;
using Ralvinix.Hops.I2c.Subsystem.Ldd;
using Ralvinix.Hops.I2c.Subsystem.MainTemp;
using Ralvinix.Hops.I2c.Subsystem.OpticsTemps;
using Ralvinix.I2c;
using System;

namespace Ralvinix.Hops.I2c.System
{
  public abstract class BaseLaserSystem
  {
    #region Constructors

    public BaseLaserSystem(uint handle, I2cBridges.Bridge bridge)
    {
      Handle = handle;
      I2cBridge = bridge;

      // Only these bridge kinds call Open; any other Bridge value skips opening and just keeps the
      // handle.
      switch (I2cBridge)
      {
        case I2cBridges.Bridge.ComPort:
        case I2cBridges.Bridge.Libusb0:
        case I2cBridges.Bridge.Hid:
        case I2cBridges.Bridge.Beaglebone:
        case I2cBridges.Bridge.Rs232:
          I2cBridges.Instance(handle).Open(handle, bridge);
          break;
      }

      #region Members

      Ldd = null;
      MainTemp = null;
      OpticsTemps = null;
      ControllerEeprom = null;
      HeadEeprom = null;
      HeadTempCal = null;
      Adc = null;
      Gpio = null;
      HourMeter = null;

      #endregion

      // CreateElementList calls list.Clear outside any try, so the list must exist before that
      // call.
      ElementList = new List<PrimitiveElement>();
    }

    #endregion

    #region Properties

    public uint Handle
    {
      get;
      protected set;
    }

    public I2cBridges.Bridge I2cBridge
    {
      get;
      protected set;
    }

    /// <summary>
    /// Laser Diode Driver subsystem
    /// </summary>
    public Subsystem.Ldd.AbstractLdd Ldd
    {
      get;
      protected set;
    }

    /// <summary>
    /// Main temperature subsystem
    /// </summary>
    public AbstractTemp MainTemp
    {
      get;
      protected set;
    }

    /// <summary>
    /// Optics temperatures subsystem
    /// </summary>
    public Subsystem.OpticsTemps.AbstractOpticsTemps OpticsTemps
    {
      get;
      protected set;
    }

    /// <summary>
    /// Controller's EEPROM subsystem
    /// </summary>
    public Subsystem.ControllerEeprom.AbstractControllerEeprom ControllerEeprom
    {
      get;
      protected set;
    }

    /// <summary>
    /// Laser head EEPROM subsystem
    /// </summary>
    public Subsystem.HeadEeprom.AbstractHeadEeprom HeadEeprom
    {
      get;
      protected set;
    }

    /// <summary>
    /// Head temperature calibration subsytem
    /// </summary>
    public Subsystem.HeadTempCal.AbstractHeadTempCal HeadTempCal
    {
      get;
      protected set;
    }

    /// <summary>
    /// Analog To Digital Converter
    /// </summary>
    public Subsystem.Adc.AbstractAdc Adc
    {
      get;
      protected set;
    }

    /// <summary>
    /// General Purpose Input/Output
    /// </summary>
    public Subsystem.Gpio.AbstractGpio Gpio
    {
      get;
      protected set;
    }

    /// <summary>
    /// Hour meter subsystem
    /// </summary>
    public AbstractHourMeter HourMeter
    {
      get;
      protected set;
    }

    private List<PrimitiveElement> list;

    /// <summary>
    /// The setter replaces the same backing field that CreateElementList clears and fills.
    /// </summary>
    public List<PrimitiveElement> ElementList
    {
      get
      {
        return list;
      }

      set
      {
        list = value;
      }
    }

    #endregion

    #region Virtual Methods

    public virtual void Initialize()
    {
      try
      {
        Ldd.Initialize();
      }
      catch
      {

      }

      try
      {
        // OpticsTemps and its Brf, Shg, Eta and Thg members may each be null. Each one is guarded
        // separately, so one failure does not skip the others.
        OpticsTemps.Brf.Initialize();
      }
      catch
      {

      }

      try
      {
        OpticsTemps.Shg.Initialize();
      }
      catch
      {
      }

      try
      {
        OpticsTemps.Eta.Initialize();
      }
      catch
      {
      }

      try
      {
        OpticsTemps.Thg.Initialize();
      }
      catch
      {
      }
    }

    public virtual UInt16 GetFaultCode()
    {
      return 0;
    }

    public virtual void Unlock()
    {
    }

    public virtual void Lock()
    {
    }

    #endregion

    public void CreateElementList()
    {
      // Clearing first makes repeated calls rebuild the list instead of appending duplicates.
      list.Clear();

      try
      {
        // The list is passed by ref, so a subsystem may replace it. Later calls and ElementList
        // then use whatever list it left in the field.
        ControllerEeprom.AddElements(ref list);
      }
      catch
      {
      }

      try
      {
        HeadEeprom.AddElements(ref list);
      }
      catch { }

      try
      {
        HourMeter.AddElements(ref list);
      }
      catch { }

      try
      {
        MainTemp.AddElements(ref list);
      }
      catch { }

      try
      {
        OpticsTemps.AddElements(ref list);
      }
      catch { }

      try
      {
        Ldd.AddElements(ref list);
      }
      catch { }

      try
      {
        Adc.AddElements(ref list);
      }
      catch { }

      try
      {
        Gpio.AddElements(ref list);
      }
      catch { }

      try
      {
        HeadTempCal.AddElements(ref list);
      }
      catch { }
    }

    /// <summary>
    /// Element with only a description and no device behind it.
    /// </summary>
    public class DummyElement : PrimitiveElement
    {
      public DummyElement(string text)
      {
        Description = text;
      }
    }

    /// <summary>
    /// Appends straight to ElementList and skips null. An element with an empty description is
    /// still added, after its ToString output is written to the console.
    /// </summary>
    public void Add(PrimitiveElement obj)
    {
      if (obj == null)
      {
        return;
      }

      if (obj.Description == string.Empty)
      {
        Console.WriteLine(obj.ToString());
      }

      ElementList.Add(obj);
    }
  }
}
