/*
 * Describes the values stored in a head EEPROM as typed memory elements and lists them for
 * display. AbstractHeadEeprom declares the full set of properties, each null until a derived class
 * assigns it. CommonHeadEeprom fills a subset in its constructor, each bound to a fixed location
 * in an M24c64 device at the head EEPROM's I2C address. AddElements then appends a header followed
 * by those elements in a fixed order, so the list mirrors what CreateCommonItems built.
 */
using System.Collections.Generic;
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Subsystem.HeadEeprom
{
    public abstract class AbstractHeadEeprom : AbstractSubsystem
    {
        protected AbstractHeadEeprom() { }

        public MemoryElement<int> Service { get; protected set; }
        public MemoryElement<string> DataHeadType { get; protected set; }
        public MemoryElement<string> DataHeadSerialNumber { get; protected set; }
        public MemoryElement<string> DataHeadFirmwareVersion { get; protected set; }
        public MemoryElement<string> DataControllerFirmwareVersion { get; protected set; }
        public MemoryElement<string> DataHeadBoardRevision { get; protected set; }
        public MemoryElement<string> DataHeadBoardSerialNumber { get; protected set; }
        public AdcElement DataHeadHoursOffset { get; protected set; }
        public AdcElement DataHeadHoursChip { get; protected set; }
        public MemoryElement<float> DataHeadHoursTotal { get; protected set; }
        public MemoryElement<int> ManufactureDate { get; protected set; }
        public MemoryElement<int> CalibrationDate { get; protected set; }
        public MemoryElement<string> BoardSerialNumber { get; protected set; }
        public MemoryElement<string> HeadSerialNumber { get; protected set; }
        public MemoryElement<string> HeadType { get; protected set; }
        public MemoryElement<string> Tag { get; protected set; }
        public MemoryElement<string> BoardRev { get; protected set; }
        public MemoryElement<float> ConfigCurrentLim { get; protected set; }
        public MemoryElement<float> ConfigPowerLim { get; protected set; }
        public MemoryElement<float> ConfigPowerCmd { get; protected set; }
        public MemoryElement<float> ConfigMainTempCmd { get; protected set; }
        public MemoryElement<float> ConfigRatedPower { get; protected set; }
        public MemoryElement<byte> Config0 { get; protected set; }
        public MemoryElement<byte> Config1 { get; protected set; }
        public MemoryElement<byte> Config2 { get; protected set; }
        public MemoryElement<byte> Config3 { get; protected set; }
        public MemoryElement<int> HourMeterOffsetCounts { get; protected set; }
        public MemoryElement<float> HourMeterOffsetHours { get; protected set; }
        public MemoryElement<float> Wavelength { get; protected set; }
        public MemoryElement<float> PowerFullScale { get; protected set; }
        public MemoryElement<float> CurrentFullScale { get; protected set; }
        public MemoryElement<short> PhotodiodeGain { get; protected set; }

        /// <summary>
        /// Adds nothing itself; it only forwards to AbstractSubsystem, so derived classes can
        /// always chain to it.
        /// </summary>
        public override void AddElements(ref List<PrimitiveElement> list)
        {
            base.AddElements(ref list);
        }
    }

    public class CommonHeadEeprom : AbstractHeadEeprom
    {
        /// <summary>
        /// The handle is passed unchanged into every memory device, and the address is taken from
        /// the head EEPROM entry of I2cAddress.
        /// </summary>
        public CommonHeadEeprom(uint handle)
        {
            CreateCommonItems(handle, I2cAddress.Eeprom.Head);
        }
        /// <summary>
        /// Each call builds fresh elements and replaces any assigned before. The handle and address
        /// are shared by all of them, while the EepromLocation value selects where each one is
        /// stored. Properties not assigned here, such as Service, the Data values and
        /// PhotodiodeGain, stay null and would be skipped by Add.
        /// </summary>
        public void CreateCommonItems(uint handle, byte address)
        {
            HeadSerialNumber = new MemoryElement<string>("Head Serial Number", 
                new M24c64Memory<string>(handle, address, EepromLocation.HeadSerialNumber));
            HeadType = new MemoryElement<string>("Head Type", 
                new M24c64Memory<string>(handle, address, EepromLocation.HeadType));
            // Tag is the only element given an explicit EepromLength; the other strings are
            // created without one.
            Tag = new MemoryElement<string>("Head Tag", 
                new M24c64Memory<string>(handle, address, EepromLocation.HeadTag, EepromLength.HeadTag));
            BoardRev = new MemoryElement<string>("Head Board Rev", 
                new M24c64Memory<string>(handle, address, EepromLocation.HeadBoardRevision));
            // The trailing "0.000" is a .NET numeric format string that shows these floats with
            // three decimal places; elements created without one, such as the config bytes and
            // Wavelength, pass no format.
            ConfigCurrentLim = new MemoryElement<float>("Config Current Limit (A)", 
                new M24c64Memory<float>(handle, address, EepromLocation.ConfigCurrentLim), "0.000");
            ConfigPowerLim = new MemoryElement<float>("Config Power Limit (mW)", 
                new M24c64Memory<float>(handle, address, EepromLocation.ConfigPowerLim), "0.000");
            ConfigPowerCmd = new MemoryElement<float>("Config Power Cmd (mW)", 
                new M24c64Memory<float>(handle, address, EepromLocation.ConfigPowerCmd), "0.000");
            ConfigMainTempCmd = new MemoryElement<float>("Config Temp Cmd (deg C)", 
                new M24c64Memory<float>(handle, address, EepromLocation.ConfigMainTempCmd), "0.000");
            Config0 = new MemoryElement<byte>("Config Byte 0", 
                new M24c64Memory<byte>(handle, address, EepromLocation.ConfigByte0));
            Config1 = new MemoryElement<byte>("Config Byte 1", 
                new M24c64Memory<byte>(handle, address, EepromLocation.ConfigByte1));
            Config2 = new MemoryElement<byte>("Config Byte 2", 
                new M24c64Memory<byte>(handle, address, EepromLocation.ConfigByte2));
            Config3 = new MemoryElement<byte>("Config Byte 3", 
                new M24c64Memory<byte>(handle, address, EepromLocation.ConfigByte3));
            // The hour meter offset is stored here as an integer count; HourMeterOffsetHours is
            // not created.
            HourMeterOffsetCounts = new MemoryElement<int>("Hour Meter Offset (counts)",
                new M24c64Memory<int>(handle, address, EepromLocation.HeadHoursOffset));
            Wavelength = new MemoryElement<float>("Wavelength (nm)",
                new M24c64Memory<float>(handle, address, EepromLocation.Wavelength));
            PowerFullScale = new MemoryElement<float>("Full Scale Power (W)", 
                new M24c64Memory<float>(handle, address, EepromLocation.FullScalePower), "0.000");
            CurrentFullScale = new MemoryElement<float>("Full Scale Current (A)", 
                new M24c64Memory<float>(handle, address, EepromLocation.FullScaleCurrent), "0.000");
        }

        /// <summary>
        /// Chains to the base first, then writes a header row and the sixteen elements in the order
        /// they were created. A caller building a combined list gets the head section appended
        /// after whatever the list already holds.
        /// </summary>
        public override void AddElements(ref List<PrimitiveElement> list)
        {
            base.AddElements(ref list);
            // The DummyElement carries only a description and serves as a section title among the
            // real elements.
            AddDummy("********** HEAD DATA **********", ref list);
            Add(HeadSerialNumber, ref list);
            Add(HeadType, ref list);
            Add(Tag, ref list);
            Add(BoardRev, ref list);
            Add(ConfigCurrentLim, ref list);
            Add(ConfigPowerLim, ref list);
            Add(ConfigPowerCmd, ref list);
            Add(ConfigMainTempCmd, ref list);
            Add(Config0, ref list);
            Add(Config1, ref list);
            Add(Config2, ref list);
            Add(Config3, ref list);
            Add(HourMeterOffsetCounts, ref list);
            Add(Wavelength, ref list);
            Add(PowerFullScale, ref list);
            Add(CurrentFullScale, ref list);
        }
    }
}
