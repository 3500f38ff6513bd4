/*
 * Reports drive voltage from an ADC code for three board variants. They share a base that only
 * fixes a three-decimal display, and each variant supplies its own scaling of the code.
 */
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Component.TinaPt100
{
    public abstract class TinaPt100DriveVolt : AdcElement
    {
        public TinaPt100DriveVolt(string text, IAdc adc)
            : base(text, adc)
        {
            Format = "0.000";
        }

    }

    public class TinaAxPt100DriveVoltAdcElement : TinaPt100DriveVolt
    {
        public TinaAxPt100DriveVoltAdcElement(string text, IAdc adc)
            : base(text, adc)
        {
        }

        protected override double CodeToValue(double code)
        {
            return -1.0;
        }
    }

    public class TinaBxPt100DriveVAdcElement : TinaPt100DriveVolt
    {
        public TinaBxPt100DriveVAdcElement(string text, IAdc adc)
            : base(text, adc)
        {
        }

        protected override double CodeToValue(double code)
        {
            // Linear 0–5 V over the ADC levels: a code of Levels/2 reads 2.5 V.
            return 5.0 * code / Adc.Levels;
        }
    }

    public class TinaCxPt100DriveVoltAdcElement : TinaPt100DriveVolt
    {
        public TinaCxPt100DriveVoltAdcElement(string text, IAdc adc)
            : base(text, adc)
        {
        }

        protected override double CodeToValue(double code)
        {
            // Same linear mapping over a 15 V range, so a half-scale code reads 7.5 V.
            return 15.0 * code / Adc.Levels;
        }
    }
}
