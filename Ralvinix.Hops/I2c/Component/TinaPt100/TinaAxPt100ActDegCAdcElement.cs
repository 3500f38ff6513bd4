/*
 * Temperature ADC element whose CodeToValue returns -1 for every raw code; the three-decimal
 * Format comes from TinaPt100ActDegC.
 */
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Component.TinaPt100
{
    public class TinaAxPt100ActDegCAdcElement : TinaPt100ActDegC
    {
        public TinaAxPt100ActDegCAdcElement(string text, IAdc adc) : base(text, adc)
        {
        }

        protected override double CodeToValue(double code)
        {
            return -1;
        }
    }
}
