/*
 * Converts ohm values to DAC codes and back for DacElement; the two methods are inverses of each
 * other except for rounding to a whole code.
 */
using System;
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Component.MainTec
{
    public class MainTecCmdOhm : DacElement
    {
        public MainTecCmdOhm(string text, IDac dac) : base(text, dac)
        {
        }

        protected override double ValueToCode(double ohm)
        {
            var r = (ohm * 33200 - 249000000) / (ohm + 10000);
            var c = (int)Math.Round((r - 75) / 10000 * Dac.MaxLevel);
            // Inverts the scale, so a larger r gives a smaller code.
            c = Dac.MaxLevel - c;
            return c;
        }

        protected override double CodeToValue(double code)
        {
            var r = (Dac.MaxLevel - code) * 10000 / Dac.MaxLevel + 75;
            var ohm = 10000 * (24900 + r) / (33200 - r);
            return ohm;
        }
    }
}
