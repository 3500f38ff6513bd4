/*
 * Supplies the code-to-ohms conversions for one module variant's resistance-command DAC element,
 * on top of the shared base class.
 */
namespace Ralvinix.Hops.I2c.Component.TinaPt100
{
    public class TinaAxPt100CmdOhmDacElement : TinaPt100CmdOhm
    {
        public TinaAxPt100CmdOhmDacElement(string text, Element.IDac dac) : base(text, dac) { }

        protected override double CodeToValue(double code)
        {
            return -1.0;
        }

        protected override double ValueToCode(double rPt1000)
        {
            return -1.0;
        }
    }
}
