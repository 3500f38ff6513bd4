/*
 * Extends the head temperature calibration with two float reference values stored in the head
 * EEPROM, and appends them after the base elements under their own header. The constructor creates
 * both elements before any listing, so AddElements can add them.
 */
using Ralvinix.Hops.I2c.Element;
using System.Collections.Generic;

namespace Ralvinix.Hops.I2c.Subsystem.HeadTempCal {

    public class MiniXHeadTempCal : AbstractHeadTempCal {

        public MiniXHeadTempCal(uint handle) {
            CreateMiniX640Items(handle, I2cAddress.Eeprom.Head);
        }

        public MemoryElement<float> BrfVRef { get; protected set; }
        public MemoryElement<float> LboVRef { get; protected set; }

        public override void AddElements(ref List<PrimitiveElement> list) {
            base.AddElements(ref list);

            AddDummy("********** MINI-X HEAD EEPROM **********", ref list);
            Add(BrfVRef, ref list);
            Add(LboVRef, ref list);
        }

        private void CreateMiniX640Items(uint handle, byte address) {
            BrfVRef = new MemoryElement<float>("BRF Voltage Reference",
               new Ralvinix.Hops.I2c.Element.M24c64Memory<float>(handle, address, MiniXLocation.BrfVref));
            // LBO Voltage Reference is backed by the ShgVref location, offset 68.
            LboVRef = new MemoryElement<float>("LBO Voltage Reference",
               new Ralvinix.Hops.I2c.Element.M24c64Memory<float>(handle, address, MiniXLocation.ShgVref));
        }

        /// <summary>
        /// Locations passed to M24c64Memory within the head EEPROM.
        /// </summary>
        public struct MiniXLocation {
            public const ushort BrfVref = 60;
            public const ushort ShgVref = 68;
        }
    }
}
