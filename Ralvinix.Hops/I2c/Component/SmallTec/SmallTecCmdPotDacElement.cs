/*
 * Adds no conversion: the two-argument base constructor sets FullScale to MaxLevel, so values
 * equal raw pot codes.
 */
namespace Ralvinix.Hops.I2c.Component.SmallTec
{
    public class SmallTecCmdPotDacElement : Ralvinix.Hops.I2c.Element.DacElement
    {
        public SmallTecCmdPotDacElement(string text, Ralvinix.Hops.I2c.Element.IDac dac)
            : base(text, dac)
        {
        }
    }
}
