namespace Ralvinix.Hops.I2c.Subsystem.SmallTec
{
    /// <summary>
    /// The parameters to define a stack of small TE Coolers (SmallTec)
    /// </summary>
    public class SmallTecCommon
    {
        /// <summary>
        /// The 1-3 character name of the channel, 'LBO' = LBO, 'BRF' = BRF
        /// </summary>
        public string ChannelName { get; set; }
        /// <summary>
        /// The address of the I2C digital potentiometer
        /// </summary>
        public byte PotI2cSlaveAddress { get; set; }
        /// <summary>
        /// The channel of the I2C digital potentiometer
        /// </summary>
        public byte PotCmdChannel { get; set; }
        /// <summary>
        /// The address of the I2C ADC
        /// </summary>
        public byte AdcI2cSlaveAddress { get; set; }
        /// <summary>
        /// The channel of the I2C ADC for actual temperature
        /// </summary>
        public byte AdcActChannel { get; set; }
        /// <summary>
        /// The channel of the I2C ADC for drive voltage
        /// </summary>
        public byte AdcDriveChannel { get; set; }
        /// <summary>
        /// The channel of the I2C ADC for the Vref 
        /// </summary>
        public byte AdcVrefCh { get; set; }
        /// <summary>
        /// The address of the I2C IO Expander
        /// </summary>
        public byte EnableI2cSlaveAddress { get; set; }
        /// <summary>
        /// The byte port of the IO Expander
        /// </summary>
        public byte EnablePort { get; set; }
        /// <summary>
        /// The bit in the byte port of the IO Expander
        /// </summary>
        public byte EnableBit { get; set; }
        /// <summary>
        /// The address of the eeprom
        /// </summary>
        public byte EepromI2cAddress { get; set; }
        /// <summary>
        /// The location of the Vref being adjusted
        /// </summary>
        public ushort EepromLocationVref { get; set; }

        /// <summary>
        /// Builds the parameters for channel i, where 0 is BRF and 1 is LBO, from the parallel
        /// tables in SmallTecData. Returns null for any index of NumberOfChannels or more.
        /// </summary>
        public static SmallTecCommon CreatePT100Common(byte i)
        {
            // Disallow an invalid index into the list of LBO, BRF            
            if (i >= SmallTecData.NumberOfChannels)
            {
                return null;
            }
            // Calculate internal values
            SmallTecCommon result = new SmallTecCommon();
            // Every per-channel table is read at the same index, so each must hold exactly
            // NumberOfChannels entries in the same channel order as ChannelName.
            result.ChannelName = SmallTecData.ChannelName[i];
            // The pot, ADC, IO expander and EEPROM addresses are shared by both channels; only the
            // channels, bits and locations differ.
            result.PotI2cSlaveAddress = SmallTecData.PotI2cAddress;
            result.PotCmdChannel = SmallTecData.PotCmdCh[i];
            result.AdcI2cSlaveAddress = SmallTecData.AdcI2cAddress;
            result.AdcActChannel = SmallTecData.AdcActCh[i];
            result.AdcDriveChannel = SmallTecData.AdcDriveCh[i];
            result.AdcVrefCh = SmallTecData.AdcVrefCh[i];
            result.EnableI2cSlaveAddress = SmallTecData.EnableI2cAddress;
            result.EnablePort = SmallTecData.EnablePort[i];
            result.EnableBit = SmallTecData.EnableBit[i];
            result.EepromI2cAddress = SmallTecData.EepromI2cAddress;
            result.EepromLocationVref = SmallTecData.EepromLocationVref[i];

            return result;
        }

        /// <summary>
        /// Static tables indexed by channel number. Adding a channel means extending every array
        /// and NumberOfChannels together.
        /// </summary>
        private class SmallTecData
        {
            public const int NumberOfChannels = 2;
            public static readonly string[] ChannelName =
            {
                "BRF", "LBO"
            };
            /// <summary>
            /// I2C Pot
            /// </summary>
            public static readonly byte PotI2cAddress = I2cAddress.Pot.SmallTecCmd;
            public static readonly byte[] PotCmdCh =
            {
                PotChannel.BrfTempCmd, PotChannel.ShgTempCmd
            };
            /// <summary>
            /// I2C ADC
            /// </summary>
            public static readonly byte AdcI2cAddress = I2cAddress.Adc.HeadBoard;
            public static readonly byte[] AdcActCh =
            {
                AdcChannel.BrfAct, AdcChannel.ShgAct
            };
            public static readonly byte[] AdcDriveCh =
            {
                AdcChannel.BrfDrive, AdcChannel.ShgDrive
            };
            public static readonly byte[] AdcVrefCh =
            {
                AdcChannel.BrfVref, AdcChannel.ShgVref
            };
            /// <summary>
            /// I2C Output port
            /// </summary>
            public static readonly byte EnableI2cAddress = I2cAddress.Gpio.Head2;
            /// <summary>
            /// Both enable lines sit on port 1 of the IO expander, BRF on bit 6 and LBO on bit 7.
            /// </summary>
            public static readonly byte[] EnablePort =
            {
                1, 1
            };
            public static readonly byte[] EnableBit =
            {
                6, 7
            };
            /// <summary>
            /// I2C Head EEPROM
            /// </summary>
            public static readonly byte EepromI2cAddress = I2cAddress.Eeprom.Head;
            /// <summary>
            /// Vref locations in the head EEPROM, 8 apart: BRF at 60, LBO at 68.
            /// </summary>
            public static readonly ushort[] EepromLocationVref =
            {
                60, 68
            };
        }
    }
}
