/*
 * Handles a Pt1000 command whose DAC code is a temperature in degC and whose displayed value is in
 * ohms: CodeToValue turns degC into ohms, and ValueToCode turns ohms back into degC.
 */
namespace Ralvinix.Hops.I2c.Component.TinaPt100
{
    using global::System;
    using Ralvinix.Hops.I2c.Element;
    using Ralvinix.Common;

    public class TinyTinaPt100CmdOhmDacElement : DacElement
    {
        public TinyTinaPt100CmdOhmDacElement(string text, IDac dac, string format)
            : base(text, dac)
        {
            Format = format;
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
        /// Builds the out-of-range message from codes 0 and MaxLevel - 1, each read as degC and
        /// converted to ohms.
        /// </summary>
        public void Initialize(double r1, double r2, double r3)
        {
            R1 = r1;
            R2 = r2;
            R3 = r3;

            double minOhm = CodeToValue(0);
            double maxOhm = CodeToValue(Dac.MaxLevel - 1);
            MsgOutOfRange = String.Format("Use {0:0.0} - {1:0.0} ohm", minOhm, maxOhm);
        }

        protected override double ValueToCode(double rPt1000)
        {
            double tempC = Pt1000.OhmToDegC(rPt1000);
            return tempC;
        }

        protected override double CodeToValue(double temperature)
        {
            double rPt1000 = Pt1000.DegCToOhm(temperature);
            return rPt1000;
        }
    }
}
