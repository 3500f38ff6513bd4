/*
 * Turns a raw ADC code into degC: the code scales to volts on a 5 V range, then to thermistor ohms
 * against a 10 kOhm divider, then to temperature.
 */
using Ralvinix.Common;

namespace Ralvinix.Hops.I2c.Component.MainTec
{
    public class MainTecActDegC : Element.AdcElement
    {
        public MainTecActDegC(string text, Element.IAdc adc)
            : base(text, adc)
        {
            Format = "0.000"; // TMPSNS circuit limits resolution.
        }

        protected override double CodeToValue(double code)
        {
            double volt = 5 * code / Adc.Levels;
            double ohm = 10000 * (5 / (5 - volt) - 1);
            return Thermistor.OhmToDegC(ohm);
        }
    }
}
