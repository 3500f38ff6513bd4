/*
 * Holds where one PT100 channel lives on the I2C buses: pot, ADC, enable, fault and EEPROM
 * addresses, with the per-channel channel numbers, bits and EEPROM locations. CreatePT100Common
 * copies one column of the private TinaPt100CommonData tables into a new instance, so callers get
 * a separate object per channel index. Addresses shared by all channels come from single fields,
 * while per-channel values come from arrays indexed by the same number.
 */
namespace Ralvinix.Hops.I2c.Subsystem.TinaPt100 {

    public class TinaPt100Common {

        public string ChannelLetter { get; set; }
        public string ChannelName { get; set; }

        public byte PotI2cSlaveAddress { get; set; }
        public byte PotCmdChannel { get; set; }

        public byte AdcI2cSlaveAddress { get; set; }
        public byte AdcActChannel { get; set; }
        public byte AdcDriveChannel { get; set; }

        public byte EnableI2cSlaveAddress { get; set; }
        public byte EnableBit { get; set; }

        public byte FaultI2cAddress { get; set; }
        public byte FaultBit { get; set; }

        public byte EepromI2cAddress { get; set; }
        public ushort EepromLocationR1 { get; set; }
        public ushort EepromLocationR2 { get; set; }
        public ushort EepromLocationR3 { get; set; }
        public ushort EepromLocationR4 { get; set; }
        public ushort EepromLocationDT { get; set; }

        /// <summary>
        /// Indexes 0 to 3 map to A/BRF, B/SHG, C/ETA and D/THG. Any index of 4 or more returns
        /// null, and the byte type rules out negatives.
        /// </summary>
        public static TinaPt100Common CreatePT100Common(byte i) {
            if (i >= TinaPt100Common.TinaPt100CommonData.NumberOfChannels) return null;
            TinaPt100Common pt = new TinaPt100Common();
            pt.ChannelLetter = TinaPt100Common.TinaPt100CommonData.ChannelLetter[i];
            pt.ChannelName = TinaPt100Common.TinaPt100CommonData.ChannelName[i];
            pt.PotI2cSlaveAddress = TinaPt100Common.TinaPt100CommonData.PotI2cAddress;
            // For index 1 the factory gives pot channel 1, ADC actual channel 3, drive channel 2,
            // enable bit 14, fault bit 1, and EEPROM locations 304, 308, 312, 316 and 388.
            pt.PotCmdChannel = TinaPt100Common.TinaPt100CommonData.PotCmdChannel[i];
            pt.AdcI2cSlaveAddress = TinaPt100Common.TinaPt100CommonData.AdcI2cAddress;
            pt.AdcActChannel = TinaPt100Common.TinaPt100CommonData.AdcActChannel[i];
            pt.AdcDriveChannel = TinaPt100Common.TinaPt100CommonData.AdcDriveChannel[i];
            pt.EnableI2cSlaveAddress = TinaPt100Common.TinaPt100CommonData.EnableI2cAddress;
            pt.EnableBit = TinaPt100Common.TinaPt100CommonData.EnableBit[i];
            pt.FaultI2cAddress = TinaPt100Common.TinaPt100CommonData.FaultI2cAddress;
            pt.FaultBit = TinaPt100Common.TinaPt100CommonData.FaultBit[i];
            pt.EepromI2cAddress = TinaPt100Common.TinaPt100CommonData.EepromI2cAddress;
            pt.EepromLocationR1 = TinaPt100Common.TinaPt100CommonData.EepromLocationR1[i];
            pt.EepromLocationR2 = TinaPt100Common.TinaPt100CommonData.EepromLocationR2[i];
            pt.EepromLocationR3 = TinaPt100Common.TinaPt100CommonData.EepromLocationR3[i];
            pt.EepromLocationR4 = TinaPt100Common.TinaPt100CommonData.EepromLocationR4[i];
            pt.EepromLocationDT = TinaPt100Common.TinaPt100CommonData.EepromLocationDT[i];
            return pt;
        }

        /// <summary>
        /// Every array must keep NumberOfChannels entries in the same channel order, since the
        /// factory indexes them all with one number.
        /// </summary>
        private static class TinaPt100CommonData {
            public const int NumberOfChannels = 4;
            public static readonly string[] ChannelLetter = { "A", "B", "C", "D" };
            public static readonly string[] ChannelName = { "BRF", "SHG", "ETA", "THG" };

            public static readonly byte PotI2cAddress = I2cAddress.Pot.Pt100Cmd;
            public static readonly byte[] PotCmdChannel = { 0, 1, 2, 3 };

            public static readonly byte AdcI2cAddress = I2cAddress.Adc.Pt1000;
            /// <summary>
            /// Drive channels take the even ADC inputs and actual channels the odd input just
            /// above, pairing 0 with 1 through 6 with 7.
            /// </summary>
            public static readonly byte[] AdcActChannel = { 1, 3, 5, 7 };
            public static readonly byte[] AdcDriveChannel = { 0, 2, 4, 6 };

            /// <summary>
            /// Enable and fault bits sit on the same GPIO address, Head2.
            /// </summary>
            public static readonly byte EnableI2cAddress = I2cAddress.Gpio.Head2;
            public static readonly byte[] EnableBit = { 15, 14, 13, 12 };

            public static readonly byte FaultI2cAddress = I2cAddress.Gpio.Head2;
            /// <summary>
            /// Fault bits do not follow channel order: BRF uses bit 3 and THG uses bit 0.
            /// </summary>
            public static readonly byte[] FaultBit = { 3, 1, 2, 0 };

            public static readonly byte EepromI2cAddress = I2cAddress.Eeprom.Head;
            /// <summary>
            /// Within a channel, the R1 to R4 locations step by 4, and each channel starts 16 above
            /// the one before.
            /// </summary>
            public static readonly ushort[] EepromLocationR1 = { 288, 304, 320, 336 };
            public static readonly ushort[] EepromLocationR2 = { 292, 308, 324, 340 };
            public static readonly ushort[] EepromLocationR3 = { 296, 312, 328, 344 };
            public static readonly ushort[] EepromLocationR4 = { 300, 316, 332, 348 };
            public static readonly ushort[] EepromLocationDT = { 384, 388, 392, 396 };
        }
    }
}
