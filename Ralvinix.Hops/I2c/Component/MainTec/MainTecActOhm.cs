/*
 * Converts an ADC code to ohms: the code scales to 0–5 V, then ohms = 10000·V/(5−V), so a
 * half-scale code gives 10000 ohms.
 */
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Component.MainTec
{
    public class MainTecActOhm : AdcElement
    {
        public MainTecActOhm(string text, IAdc adc)
            : base(text, adc)
        {
            Format = "0";
        }

        protected override double CodeToValue(double code)
        {
            double voltAtAdc = 5.0 * code / Adc.Levels;
            double ohm = 10000.0 * (5.0 / (5.0 - voltAtAdc) - 1);
            return ohm;
        }
    }
}
