/*
 * Hour meter backed by three float registers in an STM32 at the given address, holding chip,
 * offset and total hours. Reads and writes go straight to those registers without the offset
 * arithmetic of HourMeter, and exceptions from the device propagate to the caller.
 */
using Ralvinix.Hops.I2c.Element;
using Ralvinix.Hops.I2c.System;

namespace Ralvinix.Hops.I2c.Subsystem {

    public class TinyTinaHourMeter : AbstractHourMeter {
        public TinyTinaHourMeter(uint handle, byte i2cSlaveAddress) {
            Ds1682Hours = null;
            OffsetHours = new MemoryElement<float>("Hour meter offset (hrs)", new Stm32Memory<float>(handle, i2cSlaveAddress, TinyTinaRegisterMap.Time.HeadHoursOffset), "0.000");
            ChipHours = new MemoryElement<float>("Hour meter chip (hrs)", new Stm32Memory<float>(handle, i2cSlaveAddress, TinyTinaRegisterMap.Time.HeadHoursChip), "0.000");
            TotalHours = new MemoryElement<float>("Hour meter total (hrs)", new Stm32Memory<float>(handle, i2cSlaveAddress, TinyTinaRegisterMap.Time.HeadHoursTotal), "0.000");
        }

        public override double GetChipHours() {
            return ChipHours.Read();
        }

        public override double GetOffsetHours() {
            return OffsetHours.Read();
        }

        public override double GetTotalHours() {
            return TotalHours.Read();
        }

        public override void SetTotalHours(double totalHours) {
            // The value is narrowed to float, which keeps about seven significant digits.
            TotalHours.Write((float)totalHours);
        }

        public override string Configure() {
            // Configure resets the total to zero and reads it back, so the returned text shows
            // what the device now holds.
            TotalHours.Write(0f);
            return "Tiny Tina Hour Meter Total Hours = " + TotalHours.Read();
        }
    }
}
