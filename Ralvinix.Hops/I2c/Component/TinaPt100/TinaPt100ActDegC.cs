/*
 * Abstract base for the Tina temperature ADC elements that sets a three-decimal Format; each
 * subclass supplies its own CodeToValue.
 */
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Component.TinaPt100
{
    public abstract class TinaPt100ActDegC : AdcElement
    {
        public TinaPt100ActDegC(string text, IAdc adc) : base(text, adc)
        {
            Format = "0.000";
        }
    }
}
