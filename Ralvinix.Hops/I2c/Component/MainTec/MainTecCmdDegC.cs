/*
 * Converts between temperatures and digital pot codes for a thermistor-style temperature command.
 * Each conversion chains Thermistor's degC/ohm mapping with a resistor network formula and a
 * linear pot mapping. The three classes share that chain but differ in how they bind it to
 * CodeToValue and ValueToCode and in the scale they use.
 */
using System;
using Ralvinix.Common;
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Component.MainTec
{
    public class MainTecCmdDegC : DacElement
    {
        public MainTecCmdDegC(string text, IDac dac)
            : base(text, dac)
        {
            // The range message is built by converting the two end codes. Code 0 gives the largest
            // resistance (10075 Ω), so minDegC is the temperature at code 0 and not necessarily
            // the lower number.
            double minDegC = CodeToValue(0.0);
            double maxDegC = CodeToValue(Dac.MaxLevel - 1);
            
            MsgOutOfRange = string.Format(
                "Use {0:0.0}-{1:0.0} degC",
                minDegC, maxDegC);

            Format = "0.000";
        }

        /// <summary>
        /// Convert temperature in degC scale to digital pot code.
        /// </summary>
        /// <param name="degC">temperature in degC scale</param>
        /// <returns>digital pot code</returns>
        protected override double ValueToCode(double degC)
        {
           // The next line solves CodeToValue's formula ohm = 10000·(24900 + r)/(33200 − r) for r,
           // because 10000·24900 = 2.49E8.
           double ohm = Ralvinix.Common.Thermistor.DegCToOhm(degC);
            
            // Invert calculation on TbxBx2::TinPtu10Rt::DegCToOhm function
            double resistance = (ohm * 33200 - 2.49E8) / (ohm + 10000);
            // Pot resistance is 75 Ω plus a 0–10000 Ω span. For example, r = 2575 is a quarter of
            // the span, so the wiper becomes three quarters of MaxLevel after the subtraction
            // below.
            int pot = (int)Math.Round((resistance - 75) / 10000.0 * Dac.MaxLevel);
            pot = Dac.MaxLevel - pot; // X9511 receives Wiper position = (Wmax - value)
            
            return pot;
        }

        /// <summary>
        /// Convert digital pot code to temperature in degC scale.
        /// </summary>
        /// <param name="code">digital pot code</param>
        /// <returns>temperature in degC scale</returns>
        protected override double CodeToValue(double code)
        {
            // Code 0 maps to 10075 Ω and code MaxLevel maps to 75 Ω. The ohm value is rounded to a
            // whole number before OhmToDegC, so a round trip loses sub-ohm detail.
            double resistance = (Dac.MaxLevel - code) * 10000.0 / Dac.MaxLevel + 75.0;
            int ohmC = (int)Math.Round(10000 * (24900.0 + resistance) / (33200.0 - resistance));
            return Ralvinix.Common.Thermistor.OhmToDegC(ohmC);
        }
    }

    public class TinyTinaMainTecCmdPot:DacElement
    {
        public TinyTinaMainTecCmdPot(string text, IDac dac)
            : base(text, dac)
        {
            double minDegC = ValueToCode(0.0);
            double maxDegC = ValueToCode(255);
            
            MsgOutOfRange = string.Format(
                "Use {0:0.0}-{1:0.0} degC",
                minDegC, maxDegC);

            Format = "0.000";
        }

        
        /// <summary>
        /// Takes degC and returns a pot position with the same steps as MainTecCmdDegC.ValueToCode,
        /// but with 255 fixed in place of Dac.MaxLevel.
        /// </summary>
        protected override double CodeToValue(double degC)
        {
            double ohm = Ralvinix.Common.Thermistor.DegCToOhm(degC);

            // Invert calculation on TbxBx2::TinPtu10Rt::DegCToOhm function
            double resistance = (ohm * 33200 - 2.49E8) / (ohm + 10000);

            int pot = (int)Math.Round((resistance - 75) / 10000.0 * 255.0);
            pot = 255 - pot; // X9511 receives Wiper position = (Wmax - value)
            return pot;
        }

        /// <summary>
        /// Takes a pot position and returns degC. Position 255 gives 75 Ω and 0 gives 10075 Ω
        /// before the network formula.
        /// </summary>
        protected override double ValueToCode(double pot)
        {
            double resistance = (255.0 - pot) * 10000.0 / 255.0 + 75.0;
            int ohmC = (int)Math.Round(10000 * (24900.0 + resistance) / (33200.0 - resistance));
            return Ralvinix.Common.Thermistor.OhmToDegC(ohmC);
        }
    }
    
    public class TinyTinaMainTecCmdOhm : DacElement
    {
        public TinyTinaMainTecCmdOhm(string text, IDac dac)
            : base(text, dac)
        {
            // Because CodeToValue here takes degC, these bounds are the thermistor ohms at 15 and
            // 35 degC.
            double minOhm = CodeToValue(15);
            double maxOhm = CodeToValue(35);

            MsgOutOfRange = string.Format(
                "Use {0:0.0}-{1:0.0} ohm",
                minOhm, maxOhm);

            Format = "0.000";
        }


        /// <summary>
        /// Delegates to Thermistor entirely: degC in, ohms out. ValueToCode below is the reverse
        /// lookup.
        /// </summary>
        protected override double CodeToValue(double degC)
        {
            double ohm = Ralvinix.Common.Thermistor.DegCToOhm(degC);

            return ohm;
        }

        protected override double ValueToCode(double ohm)
        {
            double degC= Ralvinix.Common.Thermistor.OhmToDegC(ohm);
            return degC;
        }
    }

}
