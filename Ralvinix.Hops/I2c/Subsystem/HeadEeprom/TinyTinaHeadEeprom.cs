/*
 * Maps the Tiny Tina head's register and EEPROM fields to named elements collected into a list of
 * PrimitiveElement. The constructor wraps each field in an Stm32Memory or Stm32Adc accessor. All
 * accessors are bound to the same handle and slave address and point at an entry in
 * TinyTinaRegisterMap or TinyTinaEepromMap. AddElements then appends these elements after the base
 * class's own, in three groups each opened by a marker row. The properties are assigned in the
 * constructor and have protected setters, so only this class or a subclass can replace them.
 */
using Ralvinix.Hops.I2c.Element;
using Ralvinix.Hops.I2c.System;
using System;
using System.Collections.Generic;

namespace Ralvinix.Hops.I2c.Subsystem.HeadEeprom {
	/// <summary>
	/// Service, the Data* elements and most EEPROM elements assigned in the constructor are
	/// inherited from AbstractHeadEeprom; the properties declared below are the ones this class
	/// adds.
	/// </summary>
	public class TinyTinaHeadEeprom : AbstractHeadEeprom {

		/// <summary>
		/// handle and slaveAddress are passed unchanged to every accessor, so every element built
		/// here addresses the same device.
		/// </summary>
		public TinyTinaHeadEeprom(uint handle, byte slaveAddress) {
			// ********** TINY TINA HEAD DATA **********
			this.Service = new MemoryElement<int>    ("HEAD Service Mode",           new Stm32Memory<int>   (handle, slaveAddress, TinyTinaRegisterMap.Service));
			// These read from TinyTinaRegisterMap. HeadType, HeadSerialNumber and BoardRev further
			// down take the same kinds of data from TinyTinaEepromMap, so each appears twice in
			// the list, once per map.
			this.DataHeadType = new MemoryElement<String> ("HEAD Head Type", new Stm32Memory<String> (handle, slaveAddress, TinyTinaRegisterMap.Head.Type));
			this.DataHeadSerialNumber = new MemoryElement<String> ("HEAD Head Serial Number", new Stm32Memory<String> (handle, slaveAddress, TinyTinaRegisterMap.Head.SerialNumber));
			this.DataHeadFirmwareVersion = new MemoryElement<String> ("HEAD Head Firmware Version", new Stm32Memory<String> (handle, slaveAddress, TinyTinaRegisterMap.Head.FirmwareVersion));
			this.DataControllerFirmwareVersion = new MemoryElement<String> ("HEAD Power Supply Firmware Version", new Stm32Memory<String> (handle, slaveAddress, TinyTinaRegisterMap.Controller.FirmwareVersion));
			this.DataHeadBoardRevision = new MemoryElement<String> ("HEAD Head Board Revision", new Stm32Memory<String> (handle, slaveAddress, TinyTinaRegisterMap.Head.BoardRevision));
			this.DataHeadBoardSerialNumber = new MemoryElement<String> ("HEAD Head Board SerialNumber", new Stm32Memory<String> (handle, slaveAddress, TinyTinaRegisterMap.Head.BoardSerialNumber));
			// The offset and chip hour values use Stm32Adc wrapped in AdcElement, while the total
			// below is a Single memory element.
			this.DataHeadHoursOffset = new AdcElement("HEAD Hour Meter Offset (hr)", new Stm32Adc(handle, slaveAddress, TinyTinaRegisterMap.Time.HeadHoursOffset), "0.000");
			this.DataHeadHoursChip = new AdcElement("HEAD Hour Meter Chip (hr)", new Stm32Adc(handle, slaveAddress, TinyTinaRegisterMap.Time.HeadHoursChip), "0.000");
			this.DataHeadHoursTotal = new MemoryElement<Single> ("HEAD DATA Hour Meter Total (hr)", new Stm32Memory<Single> (handle, slaveAddress, TinyTinaRegisterMap.Time.HeadHoursTotal), "0.000");
			this.HeadPowerSense    = new MemoryElement<Single>	 ("HEAD DATA Head Power Sense (W)", new Stm32Memory<Single> (handle, slaveAddress, TinyTinaRegisterMap.Power.Sense), "0.000000");
			// ********** TINY TINA HEAD EEPROM **********
			this.Checksum          = new MemoryElement<uint>("Head EEPROM Checksum",                 new Stm32Memory<uint>  (handle, slaveAddress, TinyTinaEepromMap.Checksum),					"X8");
			this.Format            = new MemoryElement<byte>("Head EEPROM Format",                   new Stm32Memory<byte>  (handle, slaveAddress, TinyTinaEepromMap.Format),						"X2");
			// Dates are int here, while IController and IHead pass dates as uint, so code moving a
			// date between them needs an explicit cast in C#.
			this.ManufactureDate   = new MemoryElement<int> ("Head EEPROM manufacture date",         new Stm32Memory<int>   (handle, slaveAddress, TinyTinaEepromMap.ManufactureDate), "0");
			this.CalibrationDate   = new MemoryElement<int> ("Head EEPROM calibration date",         new Stm32Memory<int>   (handle, slaveAddress, TinyTinaEepromMap.CalibrationDate), "0");
			this.BoardSerialNumber = new MemoryElement<String> ("HEAD EEPROM Head Board Serial Number", new Stm32Memory<String> (handle, slaveAddress, TinyTinaEepromMap.BoardSerialNumber));
			this.HeadSerialNumber  = new MemoryElement<String> ("HEAD EEPROM Head Serial Number", new Stm32Memory<String> (handle, slaveAddress, TinyTinaEepromMap.HeadSerialNumber));
            this.HeadType          = new MemoryElement<String> ("HEAD EEPROM Head Type", new Stm32Memory<String> (handle, slaveAddress, TinyTinaEepromMap.HeadType));
            this.BoardRev          = new MemoryElement<String> ("HEAD EEPROM Head Board Rev", new Stm32Memory<String> (handle, slaveAddress, TinyTinaEepromMap.BoardRevision));
			// The EEPROM copy of the hour-meter offset, separate from DataHeadHoursOffset above,
			// which reads the register map.
			this.HourMeterOffsetHours = new MemoryElement<Single> ("HEAD EEPROM Hour Meter Offset (hr)", new Stm32Memory<Single>(handle, slaveAddress, TinyTinaEepromMap.HourMeterOffset), "0.000");
			this.PowerFullScale       = new MemoryElement<Single> ("HEAD EEPROM Full Scale Power (W)", new Stm32Memory<Single>(handle, slaveAddress, TinyTinaEepromMap.PowerFullScale), "0.000");
            this.Config0           = new MemoryElement<byte>("HEAD EEPROM Config Byte 0",            new Stm32Memory<byte>  (handle, slaveAddress, TinyTinaEepromMap.ConfigByte0),						"X2");
            this.Config1           = new MemoryElement<byte>("HEAD EEPROM Config Byte 1",            new Stm32Memory<byte>  (handle, slaveAddress, TinyTinaEepromMap.ConfigByte1),						"X2");
            this.Config2 = null; // Not implemented in Tina
            this.Config3 = null; // Not implemented in Tina
            this.HeadRatedPower     = new MemoryElement<Single> ("HEAD EEPROM Rated Power (W)",           new Stm32Memory<Single>(handle, slaveAddress, TinyTinaEepromMap.RatedPower), "0.000");
            this.ConfigCurrentLim = new MemoryElement<Single>("HEAD EEPROM Current Limit (A)",          new Stm32Memory<Single>(handle, slaveAddress, TinyTinaEepromMap.CurrentLimit), "0.000");
			this.Wavelength = new MemoryElement<Single>("HEAD EEPROM Wavelength (nm)",                new Stm32Memory<Single>(handle, slaveAddress, TinyTinaEepromMap.Wavelength), "0.000");
			this.HeadPowerLimit   = new MemoryElement<Single> ("HEAD EEPROM Head Power Limit (W)",       new Stm32Memory<Single>(handle, slaveAddress, TinyTinaEepromMap.HeadPowerLimit), "0.000");
			this.ConfigPowerLim   = new MemoryElement<Single> ("HEAD EEPROM Power Limit (A)",            new Stm32Memory<Single>(handle, slaveAddress, TinyTinaEepromMap.ControllerPowerLimit), "0.000");
			this.ConfigPowerCmd    = new MemoryElement<Single>("HEAD EEPROM Power Cmd (A)",              new Stm32Memory<Single>(handle, slaveAddress, TinyTinaEepromMap.ControllerPowerCommand), "0.000");
			this.ConfigMainTempCmd = new MemoryElement<Single>("HEAD EEPROM Main Temp Set Point (deg C)",new Stm32Memory<Single>(handle, slaveAddress, TinyTinaEepromMap.BaseTemp.SP), "0.000");
            this.ConfigMainTempCmd = null;
			this.CurrentFullScale  = null; // not applicable to Tina
			// ********** TINY TINA HEAD DATA **********
			this.Fault      = new MemoryElement<uint>("HEAD Fault",      new Stm32Memory<uint>(handle, slaveAddress, TinyTinaRegisterMap.Fault.Nonlatch), "X8");
			this.FaultLatch = new MemoryElement<uint>("HEAD Fault Latch", new Stm32Memory<uint>(handle, slaveAddress, TinyTinaRegisterMap.Fault.Latch), "X8");
			this.FaultMask  = new MemoryElement<uint>("HEAD Fault Mask",  new Stm32Memory<uint>(handle, slaveAddress, TinyTinaRegisterMap.Fault.Mask), "X8");
        }

		/// <summary>
		/// Declared here rather than in the base class; protected set lets a subclass swap the
		/// element after construction.
		/// </summary>
		public MemoryElement<uint> Fault {
			get;
			protected set;
		}
		public MemoryElement<uint> FaultLatch {
			get;
			protected set;
		}
		public MemoryElement<uint> FaultMask {
			get;
			protected set;
		}
		public MemoryElement<uint> PowerControl {
			get;
			protected set;
		}
		public MemoryElement<uint> PowerStatus {
			get;
			protected set;
		}
		/// <summary>
		/// Single in the constructor and float here are the same type, so those assignments need no
		/// conversion.
		/// </summary>
		public MemoryElement<float> HeadRatedPower {
			get;
			protected set;
		}
		public MemoryElement<float> HeadPowerSense {
			get;
			protected set;
		}
		public MemoryElement<float> HeadPowerLimit {
			get;
			protected set;
		}
		public MemoryElement<uint> Checksum {
			get;
			protected set;
		}
		public MemoryElement<byte> Format {
			get;
			protected set;
		}

		/// <summary>
		/// Calls the base first so its elements lead the list. The order of the Add calls below is
		/// the order of the rows, with each AddDummy call inserting a marker row carrying its text.
		/// </summary>
		public override void AddElements(ref List<PrimitiveElement> list) {
			base.AddElements(ref list);
			AddDummy("********** TINY TINA HEAD DATA **********", ref list);
			Add(Service, ref list);
			Add (DataHeadType, ref list);
			Add (DataHeadSerialNumber, ref list);
			Add (DataHeadFirmwareVersion, ref list);
			Add (DataHeadBoardRevision, ref list);
			Add (DataHeadBoardSerialNumber, ref list);
			Add (DataHeadHoursOffset, ref list);
			Add (DataHeadHoursChip, ref list);
			Add (DataHeadHoursTotal, ref list);
			Add(HeadPowerSense, ref list);

			AddDummy("********** TINY TINA HEAD EEPROM **********", ref list);
			Add(Checksum, ref list);
			Add(Format, ref list);
			Add(ManufactureDate, ref list);
			Add(CalibrationDate, ref list);
			Add(BoardSerialNumber, ref list);
			Add(HeadSerialNumber, ref list);
			Add(HeadType, ref list);
			Add(BoardRev, ref list);
			Add(HourMeterOffsetHours, ref list);
			Add(PowerFullScale, ref list);
			Add(Config0, ref list);
			Add(Config1, ref list);
			// Config2 and Config3 were set to null in the constructor, so these two calls receive
			// null.
			Add(Config2, ref list);
			Add(Config3, ref list);
			Add(ConfigRatedPower, ref list);
			Add(HeadRatedPower, ref list);
			Add(ConfigCurrentLim, ref list);
			Add(Wavelength, ref list);
			Add(HeadPowerLimit, ref list);
			Add(ConfigPowerLim, ref list);
			Add(ConfigPowerCmd, ref list);
			Add(ConfigMainTempCmd, ref list);
			
			// Reuses the first group's marker text, so two marker rows read the same; only the
			// three fault elements follow this one.
			AddDummy("********** TINY TINA HEAD DATA **********", ref list);
			Add(Fault, ref list);
			Add(FaultLatch, ref list);
			Add(FaultMask, ref list);
		}
	}
}
