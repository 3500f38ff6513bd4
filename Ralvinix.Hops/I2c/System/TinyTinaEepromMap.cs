/*
 * Lists fixed addresses in the TinyTina STM32 EEPROM area. Each constant is the area start plus a
 * field offset, and each temperature channel gets an address pair, CR followed by SP four bytes
 * later.
 */
namespace Ralvinix.Hops.I2c.System
{
    public struct TinyTinaEepromMap
    {
        /// <summary>
        /// Changing this shifts every address below.
        /// </summary>
        internal const ushort EepromStart = 0x0800;

        // References
        internal const ushort Checksum = EepromStart + 0x0000;
        internal const ushort Format = EepromStart + 0x0004;
        internal const ushort ManufactureDate = EepromStart + 0x0008;
        internal const ushort CalibrationDate = EepromStart + 0x000c;
        /// <summary>
        /// Serial numbers, head type and board revision each get a 16-byte slot; for example,
        /// BoardSerialNumber runs from 0x0810 to 0x081F.
        /// </summary>
        internal const ushort BoardSerialNumber = EepromStart + 0x0010;
        internal const ushort HeadSerialNumber = EepromStart + 0x0020;
        internal const ushort HeadType = EepromStart + 0x0030;
        internal const ushort BoardRevision = EepromStart + 0x0040;
        internal const ushort HourMeterOffset = EepromStart + 0x0050;
        internal const ushort PowerFullScale = EepromStart + 0x0054;
        /// <summary>
        /// PhotodiodeGain and the two config bytes are packed tighter, taking 2, 1 and 1 bytes
        /// before RatedPower at 0x085C.
        /// </summary>
        internal const ushort PhotodiodeGain = EepromStart + 0x0058;
        internal const ushort ConfigByte0 = EepromStart + 0x005A;
        internal const ushort ConfigByte1 = EepromStart + 0x005B;
        internal const ushort RatedPower = EepromStart + 0x005C;
        internal const ushort CurrentLimit = EepromStart + 0x0060;
        internal const ushort Wavelength = EepromStart + 0x0064;
        internal const ushort HeadPowerLimit = EepromStart + 0x0068;
        internal const ushort ControllerPowerLimit = EepromStart + 0x006C;
        internal const ushort ControllerPowerCommand = EepromStart + 0x0070;

        // Calibration tables
        public struct Temp
        {
            public Temp(ushort offset)
                : this()
            {
                CR = offset;
                // For example, Brf gives CR 0x0880 and SP 0x0884.
                SP = (ushort)(offset + 0x04);
            }
            public ushort CR { get; private set; }
            public ushort SP { get; private set; }
        }
        /// <summary>
        /// Channel blocks sit 0x20 apart, from Brf at 0x0880 to OtherTemp at 0x0920.
        /// </summary>
        internal static Temp Brf = new Temp(EepromStart + 0x0080);
        internal static Temp Shg = new Temp(EepromStart + 0x00A0);
        internal static Temp Thg = new Temp(EepromStart + 0x00C0);
        internal static Temp Eta = new Temp(EepromStart + 0x00E0);
        internal static Temp BaseTemp = new Temp(EepromStart + 0x0100);
        internal static Temp OtherTemp = new Temp(EepromStart + 0x0120);
    }
}
