/*
 * Converts an ADC code to degrees Celsius. The code is scaled to a voltage, offset by an R4/R5
 * divider term, turned into a resistance against R1, passed through Pt1000.OhmToDegC and shifted
 * by DT. All four parameters start as NaN, so Initialize must run before readings give numbers.
 */
using Ralvinix.Common;
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Component.TinaPt100
{
    public class TinaCxPt100ActDegCAdcElement : TinaPt100ActDegC
    {
        public TinaCxPt100ActDegCAdcElement(string text, IAdc adc)
            : base(text, adc)
        {
            R1 = double.NaN;
            R4 = double.NaN;
            R5 = double.NaN;
            DT = double.NaN;
        }

        double R1 { get; set; }
        double R4 { get; set; }
        double R5 { get; set; }
        double DT { get; set; }

        public void Initialize(double r1, double r4, double r5, double dT)
        {
            R1 = r1;
            R4 = r4;
            R5 = r5;
            DT = dT;
        }

        protected override double CodeToValue(double code)
        {
            // Divides by Levels − 1, so the top code maps to exactly 1.
            var v = code / (Adc.Levels - 1);
            var va = 5 * v;
            var vb = 2.5 * R5 / (R4 + R5);
            var vc = va / 34.8 + vb;
            var ohm = R1 * vc / (2.5 - vc);
            var degC = Pt1000.OhmToDegC(ohm) + DT;
            return degC;
        }
    }
}
