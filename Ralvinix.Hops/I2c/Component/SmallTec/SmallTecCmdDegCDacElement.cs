using Ralvinix.Hops.I2c.Element;
using System;

namespace Ralvinix.Hops.I2c.Component.SmallTec {
    public class SmallTecCmdDegCDacElement : DacElement {
        public SmallTecCmdDegCDacElement(String text, IDac dac)
            : base(text, dac) {
			// The level is inverted, so the highest code gives the lowest temperature. That is why
			// min comes from MaxLevel - 1 and max from code 0.
			double minDegC = CodeToValue(dac.MaxLevel - 1);
			double maxDegC = CodeToValue(0);

			MsgOutOfRange = String.Format("Valid={0:0}-{1:0} degC", minDegC, maxDegC);
			Format = "0.000";
        }
		// dac level is inverted, high level = low value
        protected override double ValueToCode(double degC) {
            // temp (degC) to thermistor resistance (ohm) to pot resistance (ohm)
            double ohm = Common.Thermistor.DegCToOhm(degC);
            // This is the inverse of ohm = 6.5394e7 / (8660 + potOhm) in CodeToValue.
            double potOhm = 6.5394e+07 / ohm - 8660.0;
            // pot resistance (ohm) to code
            int code = (int)Math.Round((potOhm - 75.0) / 10000.0 * Dac.MaxLevel);
            // the level is reversed
            code = Dac.MaxLevel - code;
            // The code is not clamped. A temperature outside the pot range gives a code below 0 or
            // above MaxLevel.
            return code;
        }
        /// <summary>
        /// Worked example: code 0 gives potOhm = 10075. Then ohm = 6.5394e7 / 18735, which is about
        /// 3490.5 ohm.
        /// </summary>
        protected override double CodeToValue(double code) {
            // code to pot resistance (ohm)
            double potOhm = (Dac.MaxLevel - code) * 10000.0 / Dac.MaxLevel + 75.0;
            // pot resistance (ohm) to thermistor resistance (ohm) to temp (degC)
            double ohm = 6.5394e+07 / (8660.0 + potOhm);
            double degC = Common.Thermistor.OhmToDegC(ohm);
            return degC;
        }
    }
}
