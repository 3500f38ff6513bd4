/*
 * Holds TinyTina STM32 register addresses grouped by function. The Temp struct derives five
 * registers from one base address: CR, SR, SP, PV and VO, 4 bytes apart.
 */
namespace Ralvinix.Hops.I2c.System
{
    public struct TinyTinaRegisterMap
    {
        // Service
        internal const ushort Service = 0x0040;

        // Controller parameters
        internal struct Controller
        {
            /// <summary>
            /// The head parameter block uses the same layout 0x80 higher; for example, SerialNumber
            /// is 0x0090 here and 0x0110 for the head.
            /// </summary>
            internal const ushort Type = 0x0080;
            internal const ushort SerialNumber = 0x0090;
            internal const ushort FirmwareVersion = 0x00B0;
            internal const ushort BoardRevision = 0x00E0;
            internal const ushort BoardSerialNumber = 0x00F0;
        }

        // Power
        internal struct Power
        {
            /// <summary>
            /// FullScale and PhotodiodeGain are the registers the TinyTina LDD subsystems reach
            /// through Stm32Memory and Stm32PhotodiodeGainDac.
            /// </summary>
            internal const ushort FullScale = 0x0340;
            internal const ushort PhotodiodeGain = 0x0344;
            internal const ushort CR = 0x0360;
            internal const ushort SR = 0x0364;
            internal const ushort Sense = 0x0368;
            internal const ushort Limit = 0x036c;
        }

        // Head parameters
        internal struct Head
        {
            internal const ushort Type = 0x0100;
            internal const ushort SerialNumber = 0x0110;
            internal const ushort FirmwareVersion = 0x0130;
            internal const ushort BoardRevision = 0x0160;
            internal const ushort BoardSerialNumber = 0x0170;
        }

        // Fault Code
        internal struct Fault
        {
            internal const ushort Nonlatch = 0x0048;
            internal const ushort Latch = 0x004C;
            internal const ushort Mask = 0x0050;
        }

        // Time
        internal struct Time
        {
            internal const ushort HeadHoursOffset = 0x0390;
            internal const ushort HeadHoursChip = 0x0394;
            internal const ushort HeadHoursTotal = 0x0398;
        }

        public struct Temp
        {
            public Temp(ushort offset)
                : this()
            {
                // The five registers span +0x00 to +0x10 inside blocks spaced 0x40 apart; for
                // example, Shg gives CR 0x01C0, SR 0x01C4, SP 0x01C8, PV 0x01CC and VO 0x01D0.
                CR = offset;
                SR = (ushort)(offset + 0x04);
                SP = (ushort)(offset + 0x08);
                PV = (ushort)(offset + 0x0C);
                VO = (ushort)(offset + 0x10);
            }
            public ushort CR { get; private set; }
            public ushort SR { get; private set; }
            public ushort SP { get; private set; }
            public ushort PV { get; private set; }
            public ushort VO { get; private set; }
        }
        /// <summary>
        /// The last block, BaseTemp, puts VO at 0x0290, below the Power registers at 0x0340.
        /// </summary>
        internal static Temp Brf = new Temp(0x0180);
        internal static Temp Shg = new Temp(0x01c0);
        internal static Temp Thg = new Temp(0x0200);
        internal static Temp Eta = new Temp(0x0240);
        internal static Temp BaseTemp = new Temp(0x0280);
    }
}
