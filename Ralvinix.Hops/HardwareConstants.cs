/*
 * Groups the hardware numbers the I2C code works with: ADC channels, EEPROM byte offsets and
 * lengths, I2C device addresses and digipot channel numbers. Each struct holds only constants and
 * so acts as a named scope. Several constants share one value, so a number alone does not identify
 * which signal or device it names.
 */
namespace Ralvinix.Hops
{
    public struct AdcChannel
    {
		// Opal
        public const byte CurrentAct = 0;
        /// <summary>
        /// MainTempAct and PoquitoPowerAct are both channel 2, and ShgAct shares channel 0 with
        /// CurrentAct; only the device address used with it tells these readings apart.
        /// </summary>
        public const byte MainTempAct = 2;
        public const byte PoquitoPowerAct = 2;
        public const byte MainTecDrive = 3;
		// Loco
		public const byte LocoPowerAct = 5;
		// Paladin SHG - HX ADC
		public const byte ShgAct = 0;
		public const byte ShgDrive = 1;
		public const byte BrfAct = 2;
		public const byte BrfDrive = 3;
		public const byte ShgVref = 4;
		public const byte BrfVref = 5;
		// Tina Pump Current
		public const byte PowerActUV = 6;
		public const byte PowerActIR = 7;
	}

    /// <summary>
    /// Values that represent EEPROM hardware addresses.
    /// </summary>
    public struct EepromLocation
    {
        /// <summary>
        /// With its 16-byte length from EepromLength, this field spans bytes 38 to 53.
        /// </summary>
        public const ushort ControllerSerialNumber = 38; 

        public const ushort HeadTag = 0;
        /// <summary>
        /// String fields sit back to back with their EepromLength. HeadType at 256 plus 16 bytes
        /// ends at 271, so HeadSerialNumber starts at 272. HeadBoardRevision at 352 plus 16 reaches
        /// 368, where FullScalePower begins.
        /// </summary>
        public const ushort HeadType = 256;
        public const ushort HeadSerialNumber = 272;
        public const ushort HeadBoardRevision = 352;
        /// <summary>
        /// From here values step by four bytes (368, 372, 376, 380), the size of a float.
        /// ConfigCurrentLim to ConfigMainTempCmd step by four from 400, and ConfigByte0 to
        /// ConfigByte3 fill 416 to 419 one byte each.
        /// </summary>
        public const ushort FullScalePower = 368;
        public const ushort FullScaleCurrent = 372;
		public const ushort Wavelength = 376; // Float
		public const ushort HeadHoursOffset = 380; // Float
		public const ushort ConfigCurrentLim = 400; // Float
		public const ushort ConfigPowerLim   = 404;
		public const ushort ConfigPowerCmd   = 408;
		public const ushort ConfigMainTempCmd= 412;
		public const ushort ConfigByte0 = 416;
		public const ushort ConfigByte1 = 417;
		public const ushort ConfigByte2 = 418;
		public const ushort ConfigByte3 = 419;
    }

	/// <summary>
	/// Byte lengths for the string fields in EepromLocation; HeadTag takes three bytes starting at
	/// offset 0.
	/// </summary>
	public struct EepromLength {
		public const ushort ControllerSerialNumber = 16;
		public const ushort HeadTag = 3;
		public const ushort HeadType = 16;
		public const ushort HeadSerialNumber = 16;
		public const ushort HeadBoardRevision = 16;
	}

    public struct I2cAddress
    {
        /// <summary>
        /// Every address in I2cAddress is even, the 8-bit form of a 7-bit I2C address with the
        /// read/write bit clear. For example, 0xA0 is 7-bit 0x50.
        /// </summary>
        public const byte HourMeter = 0xD6;

        public struct Adc
        {
            /// <summary>
            /// PowerSupply, CurrentAct and PowerAct name one device at 0x90, and HeadBoard,
            /// PowerActUV and PowerActIR share 0x94.
            /// </summary>
            public const byte PowerSupply = 0x90;
            public const byte CurrentAct = 0x90;
            public const byte PowerAct = 0x90;
            public const byte HeadBoard = 0x94;
            public const byte PowerActUV = 0x94;
            public const byte PowerActIR = 0x94;
            public const byte Pt1000 = 0x96;
        };

        public struct Eeprom
        {
            public const byte Loco = 0xA0;
            public const byte Head = 0xA4;
			/// <summary>
			/// An alias of Head, and Stm32.Head below has the same value 0xA4.
			/// </summary>
			public const byte TinyTinaPoquito = Head;
        };

        public struct Gpio
        {
            public const byte Loco0 = 0x40;
            public const byte Head2 = 0x44;
            public const byte Loco4 = 0x48;
            public const byte Loco5 = 0x4A;
        };

        public struct Pot
        {
            /// <summary>
            /// Pot device addresses are shared: three commands on 0x58, three on 0x5C and two on
            /// 0x52. The address alone therefore does not identify the command.
            /// </summary>
            public const byte PowerLimCmd = 0x58;
            public const byte LocoMainTempCmd = 0x58;
            public const byte PoquitoMainTempCmd = 0x5C;
            public const byte CurrentLimCmd = 0x58;
            public const byte SmallTecCmd = 0x5C;
            public const byte Pt100Cmd = 0x5C;
            public const byte PowerCmd = 0x52;
            public const byte CurrentCmd = 0x52;
            public const byte PhotodiodeGain = 0x54;
            public const byte HeadPowerLimCmd = 0x56;
        };
        public struct Stm32
        {
            public const byte Head = 0xA4;
            public const byte Controller = 0xAE;
        };
    }

    /// <summary>
    /// Values that represent actual digipot hardware potentiometer numbers.
    /// </summary>
    public struct PotChannel
    {
		// Verdi Temp Pot Addresses
		public const byte LocoMainTempCmd = 0x00;

        // NOTE: Superceded by IR laser implementation.
        public const byte PowerLimCmd = 0x02;
        // The current limit command is wired to the photodiode limit control in our circuit.
        public const byte CurrentLim = 0x03;

        // Booster new platform implementation
		public const byte BrfTempCmd = 0x01;
		/// <summary>
		/// ShgTempCmd and LocoMainTempCmd are both channel 0, and PoquitoMainTempCmd is 3, the same
		/// as CurrentLim.
		/// </summary>
		public const byte ShgTempCmd = 0x00;
		// Poquito Pot Addresses
		public const byte PoquitoMainTempCmd = 0x03;
    }
}
