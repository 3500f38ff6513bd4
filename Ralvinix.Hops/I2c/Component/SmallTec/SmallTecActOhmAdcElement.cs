/*
 * Turns an ADC code into ohms, using a reference voltage that defaults to 2.5 until SetVref
 * replaces it.
 */
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Component.SmallTec {

    public class SmallTecActOhmAdcElement : AdcElement {

        double vRef = 2.5;

        public SmallTecActOhmAdcElement(string text, IAdc adc) :
            base(text, adc) {
            Format = "0";
        }

        public void SetVref(double vRef) {
            this.vRef = vRef;
        }

        protected override double CodeToValue(double code) {
            double voltAtAdc = (5.0 * code) / Adc.Levels;
            // A code at half of Levels gives 2.5 V, so 2495 ohm at the default vRef of 2.5. A code
            // of 0 gives 0 V and so positive infinity, since double division does not throw.
            double resistance = (2495.0 * vRef) / voltAtAdc;
            return resistance;
        }
    }
}
