/*
 * Maps an ADC code onto a drive voltage: the code is scaled to 0–5 V, then multiplied by 4 and
 * reduced by 5.
 */
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Component.SmallTec {

    public class SmallTecDriveVoltAdcElement : AdcElement {

        public SmallTecDriveVoltAdcElement(string text, IAdc adc) :
            base(text, adc) {
            Format = "0.000";
        }

        protected override double CodeToValue(double code) {
            double v1 = (code * 5.0) / Adc.Levels;
            // Code 0 gives -5 V; a code at half of Levels gives 2.5 V at the ADC and so 5 V here.
            double v = (4.0 * v1) - 5.0;
            return v;
        }
    }
}
