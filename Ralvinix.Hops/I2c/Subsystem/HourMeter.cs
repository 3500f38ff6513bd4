using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Subsystem {

    /// <summary>
    /// Hour meter that adds a stored offset, counted in quarter seconds, to the DS1682 chip hours.
    /// </summary>
    public class HourMeter : AbstractHourMeter {
        public HourMeter(uint handle) {
            Ds1682Hours = new HourMeterElement("Hour meter chip (hrs)", new Ds1682HourMeter(handle, I2cAddress.HourMeter), "0.000");
            OffsetCounts = new MemoryElement<int>("Hour Meter Offset (counts)",
               new M24c64Memory<int>(handle, I2cAddress.Eeprom.Head, EepromLocation.HeadHoursOffset));

            // not used
            ChipHours = null;
            OffsetHours = null;
            TotalHours = null;
        }

        /// <summary>
        /// Returns -1 instead of throwing when the chip read fails, so callers must treat a
        /// negative value as unavailable.
        /// </summary>
        public override double GetChipHours() {
            try {
                return Ds1682Hours.ReadHours();
            } catch {
                return -1;
            }
        }

        public override double GetOffsetHours() {
            try {
                // The offset is stored in quarter-second counts, so 3600 / 0.25 = 14400 counts per
                // hour; 28800 counts reads as 2.0 hours.
                return OffsetCounts.Read() / (3600 / 0.25);
            } catch {
                return -1;
            }
        }

        public override double GetTotalHours() {
            try {
                // Uses the same 14400 counts-per-hour scale as GetOffsetHours. A failure on either
                // read gives -1.
                return Ds1682Hours.ReadHours() + (OffsetCounts.Read() / (3600f / 0.25));
            } catch {
                return -1;
            }
        }

        /// <summary>
        /// Unlike the getters, this has no try/catch, so configure, read and write failures reach
        /// the caller.
        /// </summary>
        public override void SetTotalHours(double totalHours) {
            // Configure runs before the chip is read, so the offset is measured against a running
            // chip. Offset = (total - chip) * 14400, truncated by the cast; 100 h total with 0.5 h
            // on the chip gives 1,432,800 counts.
            Ds1682Hours.Configure();

            // Read current chip hour count since power-on. It's not zero because we've had to
            // configure Hour Meter to start.
            double chipHours = Ds1682Hours.ReadHours();

            // Calculate offset counts required for the unit
            int offset = (int)((totalHours - chipHours) * 3600 * 4);

            // Write offset to reach prior unit hours.
            OffsetCounts.Write(offset);

            // Make sure reading is correct.
            this.OffsetCounts.Read();
        }

        public override string Configure() {
            try {
                return Ds1682Hours.Configure();
            } catch {
                return "Hour meter configure failed.";
            }
        }
    }
}
