/*
 * Converts between a DAC code and a sensor resistance for a circuit made of a potentiometer and
 * three calibration resistors. Initialize must run before any conversion, because R1 to R3 start
 * as NaN, and NaN would carry through every result.
 */
using System;

namespace Ralvinix.Hops.I2c.Component.TinaPt100
{
    public class TinaBxPt100CmdOhmDacElement : TinaPt100CmdOhm
    {
        public TinaBxPt100CmdOhmDacElement(string text, Element.IDac dac) : base(text, dac)
        {
            RAB = 10000.0;
            R1 = Double.NaN;
            R2 = Double.NaN;
            R3 = Double.NaN;
        }

        protected double RAB { get; set; }

        protected double R1 { get; set; }

        protected double R2 { get; set; }

        protected double R3 { get; set; }

        /// <summary>
        /// Stores the three resistors, then builds the range message from codes 0 and MaxLevel-1.
        /// It must run before any write, or MsgOutOfRange is built from NaN.
        /// </summary>
        public void Initialize(double r1, double r2, double r3)
        {
            R1 = r1;
            R2 = r2;
            R3 = r3;

            const double minCode = 0;
            int maxCode = Dac.MaxLevel - 1;
            double ydegC_Min = CodeToValue(minCode);
            double ydegC_Max = CodeToValue(maxCode);

            // Example: "Use 0.0 - 55.9 degC"
            MsgOutOfRange = string.Format("Use {0:0.0} - {1:0.0} degC", ydegC_Min, ydegC_Max);
        }


        protected override double CodeToValue(double code)
        {
            // The wiper resistance scales linearly with the code. For example, with MaxLevel 1023
            // and code 512, this gives 512*10000/1023, about 5004.9 ohm. R2 is then added, and the
            // sum is scaled by R1/R3.
            var wiperOhm = (code * RAB / Dac.MaxLevel);
            var rPt1000 = (wiperOhm + R2) * (R1 / R3);

            return rPt1000;
        }

        protected override double ValueToCode(double rPt1000)
        {
            // This is the algebraic inverse of CodeToValue. The result is rounded to the nearest
            // whole code and is not clamped.
            var wiperOhm = (R3 / R1 * rPt1000 - R2);
            var calcCode = (wiperOhm * Dac.MaxLevel / RAB);
            var code = (int)Math.Round(calcCode);

            return code;
        }
    }
}
