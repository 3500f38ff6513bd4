/*
 * Turns an ADC code into degrees Celsius through a resistance computed from R1 and
 * Pt1000.OhmToDegC. R1 stays NaN, and so does every result, until Initialize supplies it.
 */
using Ralvinix.Common;
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Component.TinaPt100
{
    public class TinaBxPt100ActDegCAdcElement : TinaPt100ActDegC
    {
        public TinaBxPt100ActDegCAdcElement(string text, IAdc adc) : base(text, adc)
        {
            R1 = double.NaN;
        }

        double R1 { get; set; }

        public void Initialize(double r1)
        {
            R1 = r1;
        }

        protected override double CodeToValue(double code)
        {
            // Scales the code to 5 × code / Levels; for example, code 2048 of 4096 levels gives
            // 2.5.
            var act = 0.5 * (10 * code) / Adc.Levels;
            var r = 10000 + R1;
            var ohm = r * act / (12.0 - act);
            var degC = Pt1000.OhmToDegC(ohm);
            return degC;
        }
    }
}
