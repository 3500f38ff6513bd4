/*
 * A base class for resistance-command DAC elements that shows values with three decimals.
 */
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Component.TinaPt100
{
    public abstract class TinaPt100CmdOhm : DacElement
    {
        public TinaPt100CmdOhm(string text, IDac dac)
            : base(text, dac)
        {
            Format = "0.000";
        }
    }
}
