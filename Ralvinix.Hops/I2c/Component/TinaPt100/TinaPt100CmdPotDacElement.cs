/*
 * A DAC element that adds nothing and passes its label and DAC straight to the base.
 */
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Component.TinaPt100
{
    public class TinaPt100CmdPotDacElement : DacElement
    {
        public TinaPt100CmdPotDacElement(string text, IDac dac)
            : base(text, dac)
        {
        }
    }
}
