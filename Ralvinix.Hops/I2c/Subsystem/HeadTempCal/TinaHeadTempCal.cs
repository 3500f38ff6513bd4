using System.Collections.Generic;
using Ralvinix.Hops.I2c.Element;
using Ralvinix.I2c.Device;

namespace Ralvinix.Hops.I2c.Subsystem.HeadTempCal
{
    /// Provides access to the Tina head temperature calibration data buried in the Viela head EEPROM.
    public class TinaHeadTempCal : AbstractHeadTempCal
    {
        /// Create and initialize private variables.
        /// handle device handle.
        public TinaHeadTempCal(uint handle)
        {
            byte address = I2cAddress.Eeprom.Head;  // address for 24c64 EEPROM on Viela head
            CreateTinaItems(handle, address);
        }

        /// <summary>
        /// Each array holds one entry per sensor, A to D at indices 0 to 3. CreateTinaItems
        /// allocates exactly four, and AddElements indexes all four.
        /// </summary>
        public MemoryElement<float>[] PT1000R1 { get; protected set; } // PT1000 Resistor #1

        public MemoryElement<float>[] PT1000R2 { get; protected set; } // PT1000 Resistor #2

        public MemoryElement<float>[] PT1000R3 { get; protected set; } // PT1000 Resistor #3

        public MemoryElement<float>[] PT1000R4 { get; protected set; } // PT1000 Resistor #4

        /// <summary>
        /// Index i here belongs to the same sensor as index i of the resistor arrays.
        /// </summary>
        public MemoryElement<float>[] PT1000DT { get; protected set; } // PT1000 calibration temp


        /// Add active (non dummy) elements to the supplied element list 
        /// for VielaMOPA harmonic modules.
        /// list validation and dispaly element list.
        public override void AddElements(ref List<PrimitiveElement> list)
        {
            // Add common laser head elements
            base.AddElements(ref list);

            // Add TINA head specific elements
            AddDummy("********** TINA HEAD EEPROM **********", ref list);
            // i selects the sensor, so the list runs A R1, A R2, A R3, A R4, then B R1 and so on,
            // grouped by sensor rather than by resistor.
            for (int i = 0; i < 4; ++i) // four PT1000 Resistors per head
            {
                Add(PT1000R1[i], ref list);
                Add(PT1000R2[i], ref list);
                Add(PT1000R3[i], ref list);
                Add(PT1000R4[i], ref list);
            }
            // The DT entries follow all sixteen resistances, A to D.
            for (int i = 0; i < 4; ++i) // one Delta T calibration temperature per PT1000
            {
                Add(PT1000DT[i], ref list);
            }
        }

        /// <summary>
        /// The constructor calls this, so the arrays exist before AddElements indexes them. A null
        /// array there would throw NullReferenceException.
        /// </summary>
        private void CreateTinaItems(uint handle, byte address)
        {
            PT1000R1 = new MemoryElement<float>[4];
            PT1000R2 = new MemoryElement<float>[4];
            PT1000R3 = new MemoryElement<float>[4];
            PT1000R4 = new MemoryElement<float>[4];
            PT1000DT = new MemoryElement<float>[4];

            // Resistances show with no decimals ("0"), e.g. 1000.4 as "1000". The DT values
            // further down keep three decimals.
            PT1000R1[0] = new MemoryElement<float>("PT1000 A R1 (ohm)",
                new M24c64Memory<float>(handle, address, TinaLocation.PT1000AR1), "0");

            PT1000R2[0] = new MemoryElement<float>("PT1000 A R2 (ohm)",
                new M24c64Memory<float>(handle, address, TinaLocation.PT1000AR2), "0");

            PT1000R3[0] = new MemoryElement<float>("PT1000 A R3 (ohm)",
                new M24c64Memory<float>(handle, address, TinaLocation.PT1000AR3), "0");

            PT1000R4[0] = new MemoryElement<float>("PT1000 A R4 (ohm)",
                new M24c64Memory<float>(handle, address, TinaLocation.PT1000AR4), "0");


            PT1000R1[1] = new MemoryElement<float>("PT1000 B R1 (ohm)",
                new M24c64Memory<float>(handle, address, TinaLocation.PT1000BR1), "0");

            PT1000R2[1] = new MemoryElement<float>("PT1000 B R2 (ohm)",
                new M24c64Memory<float>(handle, address, TinaLocation.PT1000BR2), "0");

            PT1000R3[1] = new MemoryElement<float>("PT1000 B R3 (ohm)",
                new M24c64Memory<float>(handle, address, TinaLocation.PT1000BR3), "0");

            PT1000R4[1] = new MemoryElement<float>("PT1000 B R4 (ohm)",
                new M24c64Memory<float>(handle, address, TinaLocation.PT1000BR4), "0");


            PT1000R1[2] = new MemoryElement<float>("PT1000 C R1 (ohm)",
                new M24c64Memory<float>(handle, address, TinaLocation.PT1000CR1), "0");

            PT1000R2[2] = new MemoryElement<float>("PT1000 C R2 (ohm)",
                new M24c64Memory<float>(handle, address, TinaLocation.PT1000CR2), "0");

            PT1000R3[2] = new MemoryElement<float>("PT1000 C R3 (ohm)",
                new M24c64Memory<float>(handle, address, TinaLocation.PT1000CR3), "0");

            PT1000R4[2] = new MemoryElement<float>("PT1000 C R4 (ohm)",
                new M24c64Memory<float>(handle, address, TinaLocation.PT1000CR4), "0");


            PT1000R1[3] = new MemoryElement<float>("PT1000 D R1 (ohm)",
                new M24c64Memory<float>(handle, address, TinaLocation.PT1000DR1), "0");

            PT1000R2[3] = new MemoryElement<float>("PT1000 D R2 (ohm)",
                new M24c64Memory<float>(handle, address, TinaLocation.PT1000DR2), "0");

            PT1000R3[3] = new MemoryElement<float>("PT1000 D R3 (ohm)",
                new M24c64Memory<float>(handle, address, TinaLocation.PT1000DR3), "0");

            PT1000R4[3] = new MemoryElement<float>("PT1000 D R4 (ohm)",
                new M24c64Memory<float>(handle, address, TinaLocation.PT1000DR4), "0");


            PT1000DT[0] = new MemoryElement<float>("PT1000 A DT (degC)",
                new M24c64Memory<float>(handle, address, TinaLocation.PT1000ADT), "0.000");

            PT1000DT[1] = new MemoryElement<float>("PT1000 B DT (degC)",
                new M24c64Memory<float>(handle, address, TinaLocation.PT1000BDT), "0.000");

            PT1000DT[2] = new MemoryElement<float>("PT1000 C DT (degC)",
                new M24c64Memory<float>(handle, address, TinaLocation.PT1000CDT), "0.000");

            PT1000DT[3] = new MemoryElement<float>("PT1000 D DT (degC)",
                new M24c64Memory<float>(handle, address, TinaLocation.PT1000DDT), "0.000");
        }

        /// EEPROM locations for Viela harmonic and deep UV modules.
        public struct TinaLocation
        {
            #region PT1000 Variables
            // Here we define the memory locations in the EEPROM for the PT1000 variables.
            public const ushort PT1000AR1 = 288; // 4 bytes, float, PT1000 A Resistance
            /// <summary>
            /// Resistances are packed four bytes apart with no gaps. Sensor n (A=0) resistor k
            /// (1..4) sits at 288 + 16n + 4(k-1), e.g. C R2 = 288 + 32 + 4 = 324, and the block
            /// ends at 351.
            /// </summary>
            public const ushort PT1000AR2 = 292; // 4 bytes, float, PT1000 A Resistance
            public const ushort PT1000AR3 = 296; // 4 bytes, float, PT1000 A Resistance
            public const ushort PT1000AR4 = 300; // 4 bytes, float, PT1000 A Resistance

            public const ushort PT1000BR1 = 304; // 4 bytes, float, PT1000 B Resistance
            public const ushort PT1000BR2 = 308; // 4 bytes, float, PT1000 B Resistance
            public const ushort PT1000BR3 = 312; // 4 bytes, float, PT1000 B Resistance
            public const ushort PT1000BR4 = 316; // 4 bytes, float, PT1000 B Resistance

            public const ushort PT1000CR1 = 320; // 4 bytes, float, PT1000 C Resistance
            public const ushort PT1000CR2 = 324; // 4 bytes, float, PT1000 C Resistance
            public const ushort PT1000CR3 = 328; // 4 bytes, float, PT1000 C Resistance
            public const ushort PT1000CR4 = 332; // 4 bytes, float, PT1000 C Resistance

            public const ushort PT1000DR1 = 336; // 4 bytes, float, PT1000 D Resistance
            public const ushort PT1000DR2 = 340; // 4 bytes, float, PT1000 D Resistance
            public const ushort PT1000DR3 = 344; // 4 bytes, float, PT1000 D Resistance
            public const ushort PT1000DR4 = 348; // 4 bytes, float, PT1000 D Resistance

            /// <summary>
            /// The DT values start at 384, so 352..383 is not used by this class. D DT ends at 399.
            /// </summary>
            public const ushort PT1000ADT = 384; // 4 bytes, float, DT of calibration for PT1000 A resistance
            public const ushort PT1000BDT = 388; // 4 bytes, float, DT of calibration for PT1000 B resistance
            public const ushort PT1000CDT = 392; // 4 bytes, float, DT of calibration for PT1000 C resistance
            public const ushort PT1000DDT = 396; // 4 bytes, float, DT of calibration for PT1000 D resistance

            #endregion
        }
    } // TinaHeadTempCal
} // namespace
