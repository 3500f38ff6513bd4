/*
 * Base for hour meter subsystems. It holds the element properties a concrete meter may fill,
 * declares the hour read, write and configure operations, and lists the elements for display.
 * Subclasses assign only the elements their hardware has and leave the rest null.
 */
using Ralvinix.Hops.I2c.Element;
using System.Collections.Generic;

namespace Ralvinix.Hops.I2c.Subsystem {

    public abstract class AbstractHourMeter : AbstractSubsystem {

        public Ralvinix.Hops.I2c.Element.HourMeterElement Ds1682Hours { get; protected set; }
        public Ralvinix.Hops.I2c.Element.MemoryElement<int> OffsetCounts { get; protected set; }

        public Ralvinix.Hops.I2c.Element.MemoryElement<float> ChipHours { get; protected set; }
        public Ralvinix.Hops.I2c.Element.MemoryElement<float> OffsetHours { get; protected set; }
        public Ralvinix.Hops.I2c.Element.MemoryElement<float> TotalHours { get; protected set; }

        public abstract double GetChipHours();
        public abstract double GetOffsetHours();
        public abstract double GetTotalHours();
        public abstract void SetTotalHours(double totalHours);
        public abstract string Configure();

        public override void AddElements(ref List<PrimitiveElement> list) {
            // Base elements come first, then a header line, then the five hour meter elements in a
            // fixed order.
            base.AddElements(ref list);

            AddDummy("******************** HOUR METER ********************", ref list);
            Add(Ds1682Hours, ref list);
            Add(OffsetCounts, ref list);
            Add(ChipHours, ref list);
            Add(OffsetHours, ref list);
            Add(TotalHours, ref list);
        }
    }
}
