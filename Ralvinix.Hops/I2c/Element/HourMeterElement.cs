/*
 * Presents an hour meter as a primitive element with a description and a display format; reading
 * and configuring pass straight to the HourMeterComponent given to the constructor.
 */
namespace Ralvinix.Hops.I2c.Element
{
    public class HourMeterElement : PrimitiveElement
    {
        private HourMeterComponent hourMeter;

        public HourMeterElement(string description, HourMeterComponent hourMeter, string format)
        {
            this.hourMeter = hourMeter;
            Description = description;
            Format = format;
        }

        public double ReadHours()
        {
            return hourMeter.ReadHours();
        }

        public string Configure()
        {
            return hourMeter.Configure();
        }
    }
}
