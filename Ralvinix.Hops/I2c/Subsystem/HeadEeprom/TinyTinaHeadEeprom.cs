using Ralvinix.Hops.I2c.Element;
using Ralvinix.Hops.I2c.System;
using System;
using System.Collections.Generic;

namespace Ralvinix.Hops.I2c.Subsystem.HeadEeprom {
	public class TinyTinaHeadEeprom : AbstractHeadEeprom {

		public TinyTinaHeadEeprom(uint handle, byte slaveAddress) {
			// ********** TINY TINA HEAD DATA **********
			this.Service = new MemoryElement<int>    ("HEAD Service Mode",           new Stm32Memory<int>   (handle, slaveAddress, 64));
			this.DataHeadType = new MemoryElement<String> ("HEAD Head Type", new Stm32Memory<String> (handle, slaveAddress, 256));
			this.DataHeadSerialNumber = new MemoryElement<String> ("HEAD Head Serial Number", new Stm32Memory<String> (handle, slaveAddress, 272));
			this.DataHeadFirmwareVersion = new MemoryElement<String> ("HEAD Head Firmware Version", new Stm32Memory<String> (handle, slaveAddress, 304));
			this.DataControllerFirmwareVersion = new MemoryElement<String> ("HEAD Power Supply Firmware Version", new Stm32Memory<String> (handle, slaveAddress, 176));
			this.DataHeadBoardRevision = new MemoryElement<String> ("HEAD Head Board Revision", new Stm32Memory<String> (handle, slaveAddress, 352));
			this.DataHeadBoardSerialNumber = new MemoryElement<String> ("HEAD Head Board SerialNumber", new Stm32Memory<String> (handle, slaveAddress, 368));
			this.DataHeadHoursOffset = new AdcElement("HEAD Hour Meter Offset (hr)", new Stm32Adc(handle, slaveAddress, 912), "0.000");
			this.DataHeadHoursChip = new AdcElement("HEAD Hour Meter Chip (hr)", new Stm32Adc(handle, slaveAddress, 916), "0.000");
			this.DataHeadHoursTotal = new MemoryElement<Single> ("HEAD DATA Hour Meter Total (hr)", new Stm32Memory<Single> (handle, slaveAddress, 920), "0.000");
			this.HeadPowerSense    = new MemoryElement<Single>	 ("HEAD DATA Head Power Sense (W)", new Stm32Memory<Single> (handle, slaveAddress, 872), "0.000000");
			// ********** TINY TINA HEAD EEPROM **********
			this.Checksum          = new MemoryElement<uint>("Head EEPROM Checksum",                 new Stm32Memory<uint>  (handle, slaveAddress, 2048),					"X8");
			this.Format            = new MemoryElement<byte>("Head EEPROM Format",                   new Stm32Memory<byte>  (handle, slaveAddress, 2052),						"X2");
			this.ManufactureDate   = new MemoryElement<int> ("Head EEPROM manufacture date",         new Stm32Memory<int>   (handle, slaveAddress, 2056), "0");
			this.CalibrationDate   = new MemoryElement<int> ("Head EEPROM calibration date",         new Stm32Memory<int>   (handle, slaveAddress, 2060), "0");
			this.BoardSerialNumber = new MemoryElement<String> ("HEAD EEPROM Head Board Serial Number", new Stm32Memory<String> (handle, slaveAddress, 2064));
			this.HeadSerialNumber  = new MemoryElement<String> ("HEAD EEPROM Head Serial Number", new Stm32Memory<String> (handle, slaveAddress, 2080));
            this.HeadType          = new MemoryElement<String> ("HEAD EEPROM Head Type", new Stm32Memory<String> (handle, slaveAddress, 2096));
            this.BoardRev          = new MemoryElement<String> ("HEAD EEPROM Head Board Rev", new Stm32Memory<String> (handle, slaveAddress, 2112));
			this.HourMeterOffsetHours = new MemoryElement<Single> ("HEAD EEPROM Hour Meter Offset (hr)", new Stm32Memory<Single>(handle, slaveAddress, 2128), "0.000");
			this.PowerFullScale       = new MemoryElement<Single> ("HEAD EEPROM Full Scale Power (W)", new Stm32Memory<Single>(handle, slaveAddress, 2132), "0.000");
            this.Config0           = new MemoryElement<byte>("HEAD EEPROM Config Byte 0",            new Stm32Memory<byte>  (handle, slaveAddress, 2138),						"X2");
            this.Config1           = new MemoryElement<byte>("HEAD EEPROM Config Byte 1",            new Stm32Memory<byte>  (handle, slaveAddress, 2139),						"X2");
            this.Config2 = null; // Not implemented in Tina
            this.Config3 = null; // Not implemented in Tina
            this.HeadRatedPower     = new MemoryElement<Single> ("HEAD EEPROM Rated Power (W)",           new Stm32Memory<Single>(handle, slaveAddress, 2140), "0.000");
            this.ConfigCurrentLim = new MemoryElement<Single>("HEAD EEPROM Current Limit (A)",          new Stm32Memory<Single>(handle, slaveAddress, 2144), "0.000");
			this.Wavelength = new MemoryElement<Single>("HEAD EEPROM Wavelength (nm)",                new Stm32Memory<Single>(handle, slaveAddress, 2148), "0.000");
			this.HeadPowerLimit   = new MemoryElement<Single> ("HEAD EEPROM Head Power Limit (W)",       new Stm32Memory<Single>(handle, slaveAddress, 2152), "0.000");
			this.ConfigPowerLim   = new MemoryElement<Single> ("HEAD EEPROM Power Limit (A)",            new Stm32Memory<Single>(handle, slaveAddress, 2156), "0.000");
			this.ConfigPowerCmd    = new MemoryElement<Single>("HEAD EEPROM Power Cmd (A)",              new Stm32Memory<Single>(handle, slaveAddress, 2160), "0.000");
			this.ConfigMainTempCmd = new MemoryElement<Single>("HEAD EEPROM Main Temp Set Point (deg C)",new Stm32Memory<Single>(handle, slaveAddress, TinyTinaEepromMap.BaseTemp.SP), "0.000");
            this.ConfigMainTempCmd = null;
			this.CurrentFullScale  = null; // not applicable to Tina
			// ********** TINY TINA HEAD DATA **********
			this.Fault      = new MemoryElement<uint>("HEAD Fault",      new Stm32Memory<uint>(handle, slaveAddress, 72), "X8");
			this.FaultLatch = new MemoryElement<uint>("HEAD Fault Latch", new Stm32Memory<uint>(handle, slaveAddress, 76), "X8");
			this.FaultMask  = new MemoryElement<uint>("HEAD Fault Mask",  new Stm32Memory<uint>(handle, slaveAddress, 80), "X8");
        }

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
			
			AddDummy("********** TINY TINA HEAD DATA **********", ref list);
			Add(Fault, ref list);
			Add(FaultLatch, ref list);
			Add(FaultMask, ref list);
		}
	}
}
