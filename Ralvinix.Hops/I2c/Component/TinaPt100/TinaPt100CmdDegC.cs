/*
 * Converts between a temperature in degC and a digital-pot code for PT100 temperature commands,
 * with one conversion per board variant. The shared base only sets a three-decimal format. The Bx
 * and Cx variants model a bridge built from the pot's end-to-end resistance RAB and resistors
 * R1–R3, and convert through Pt1000 ohms on the way.
 */
namespace Ralvinix.Hops.I2c.Component.TinaPt100
{
    using Ralvinix.Hops.I2c.Element;
    using Ralvinix.Common;

    public abstract class TinaPt100CmdDegC : DacElement
    {
        #region Constructors 

        public TinaPt100CmdDegC(string text, IDac dac)
            : base(text, dac)
        {
            this.Format = "0.000";            
        }

        #endregion
    }

    public class TinaAxPt100CmdDegCDacElement : TinaPt100CmdDegC
    {
        public TinaAxPt100CmdDegCDacElement(string text, IDac dac)
            : base(text, dac)
        {
        }

        protected override double CodeToValue(double code)
        {
            return -1;
        }

        protected override double ValueToCode(double value)
        {
            return -1;
        }
    }

    public class TinaBxPt100CmdDegCDacElement : TinaPt100CmdDegC
    {
        public TinaBxPt100CmdDegCDacElement(string text, IDac dac)
            : base(text, dac)
        {
            RAB = 10000.0;
            R1 = double.NaN;
            R2 = double.NaN;
            R3 = double.NaN;
        }

        protected double RAB { get; set; }

        protected double R1 { get; set; }

        protected double R2 { get; set; }

        protected double R3 { get; set; }

        /// <summary>
        /// Must run before any conversion, because R1–R3 start as NaN and NaN would pass into every
        /// result. The out-of-range message then uses the temperatures at codes 0 and MaxLevel - 1.
        /// </summary>
        public void Initialize(double r1, double r2, double r3)
        {
            R1 = r1;
            R2 = r2;
            R3 = r3;

            double minC = CodeToValue(0);
            double maxC = CodeToValue(Dac.MaxLevel - 1);
            MsgOutOfRange = string.Format("Use {0:0.0} - {1:0.0} degC", minC, maxC);
        }


        /// <summary>
        /// The code maps linearly onto the pot resistance over MaxLevel steps. For example, if
        /// MaxLevel were 1024, code 512 with RAB = 10000 gives d = 5000 ohm.
        /// </summary>
        protected override double CodeToValue(double code)
        {
            double d = code * RAB / Dac.MaxLevel;

            // Rx = (d + R2) * (R1 / R3)
            double rpt1000 = (d + R2) * (R1 / R3);

            // Solve Callendar-Van Dusen to take ohms to temperature
            double temperature = Pt1000.OhmToDegC(rpt1000);
            return temperature;
        }

        /// <summary>
        /// Reverses CodeToValue, then rounds to the nearest integer. Temperatures beyond the pot's
        /// span give codes below 0 or above MaxLevel, and these are returned as they are.
        /// </summary>
        protected override double ValueToCode(double temperature)
        {
            // Solve Callendar-Van Dusen to take temperature to ohms
            double rpt1000 = Pt1000.DegCToOhm(temperature);

            // d = Rx * (R3 / R1) - R2
            double d = R3 / R1 * rpt1000 - R2;

            // code = d * Dac.MaxLevel / RAB
            double code = d * Dac.MaxLevel / RAB;
            int result = (int)global::System.Math.Round(code);
            return result;
        }
    }

    public class TinaCxPt100CmdDegCDacElement : TinaPt100CmdDegC
    {
        public TinaCxPt100CmdDegCDacElement(string text, IDac dac)
            : base(text, dac)
        {
            RAB = 10000.0;
            R1 = double.NaN;
            R2 = double.NaN;
            R3 = double.NaN;
        }

        protected double RAB { get; set; }

        protected double R1 { get; set; }

        protected double R2 { get; set; }

        protected double R3 { get; set; }

        public void Initialize(double r1, double r2, double r3)
        {
            R1 = r1;
            R2 = r2;
            R3 = r3;

            double minC = CodeToValue(0);
            double maxC = CodeToValue(Dac.MaxLevel - 1);
            MsgOutOfRange = string.Format("Use {0:0.0} - {1:0.0} degC", minC, maxC);
        }

        /// <summary>
        /// N reaches 1 at code MaxLevel - 1, and D is RAB in parallel with R3; for example, R3 =
        /// 10000 gives D = 5000. At N = 0 the result is R1*R2/(R2+D), and at N = 1 it is
        /// R1*(D+R2)/R2.
        /// </summary>
        protected override double CodeToValue(double code)
        {
            double N = code / (Dac.MaxLevel - 1.0);
            double D = (RAB * R3) / (RAB + R3);
            double rpt1000 = R1 * (N * D + R2) / (R2 + D * (1.0 - N));

            // Solve Callendar-Van Dusen to take ohms to temperature
            double temperature = Pt1000.OhmToDegC(rpt1000);
            return temperature;
        }

        protected override double ValueToCode(double temperature)
        {
            // Solve Callendar-Van Dusen to take temperature to ohms
            double rpt1000 = Pt1000.DegCToOhm(temperature);

            // Solving Rx*(R2 + D*(1-N)) = R1*(N*D + R2) for N gives (Rx*R2 + Rx*D - R1*R2) /
            // (D*(R1 + Rx)). Multiplying by MaxLevel - 1 turns N directly into a code.
            double D = (RAB * R3) / (RAB + R3);
            double n1 = (Dac.MaxLevel - 1.0) * (rpt1000 * R2 + rpt1000 * D - R1 * R2);
            double d1 = R1 * D + rpt1000 * D;
            double N = n1 / d1;

            int code = (int)global::System.Math.Round(N);
            return code;
        }
    }
}
