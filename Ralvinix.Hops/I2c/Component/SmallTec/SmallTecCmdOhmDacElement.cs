using System;
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Component.SmallTec
{
    public class SmallTecCmdOhmDacElement : DacElement
    {
        public SmallTecCmdOhmDacElement(string text, IDac dac)
            : base(text, dac)
        {
        }

        protected override double ValueToCode(double ohm)
        {
            // Inverse of CodeToValue. Pot settings 75-10075 ohm span about 7486 down to 3490 ohm.
            double potOhm = 65394000 / ohm - 8660; // See schematics for calculation formula
            int pot = (int)Math.Round((potOhm - 75) / 10000.0 * Dac.MaxLevel);
            // The code is inverted, so code 0 gives the largest pot ohms and the smallest ohm
            // value.
            pot = Dac.MaxLevel - pot;
            return pot;     // Pot is not linear, but who cares - Controller and EEPROM use the same algorithm
        }

        protected override double CodeToValue(double code)
        {
            double potOhm = (Dac.MaxLevel - code) * 10000.0 / Dac.MaxLevel + 75.0;
            double ohm = 65394000.0 / (8660.0 + potOhm);   // See schematics for calculation formula
            return ohm;     // Pot is not linear, but who cares - Controller and EEPROM use the same algorithm
        }
    }
}
