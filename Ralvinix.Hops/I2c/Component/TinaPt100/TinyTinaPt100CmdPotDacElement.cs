/*
 * Maps an 8-bit digipot position to a PT100 set-point temperature and back, through a network of
 * R1, R2, R3 and the pot's fixed 10 kOhm end-to-end resistance RAB. Initialize must run first,
 * because until then R1 to R3 are NaN and every conversion yields NaN. Here ValueToCode takes a
 * pot position and returns degC, while CodeToValue takes degC and returns a position.
 */
using System;
using Ralvinix.Common;
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Component.TinaPt100
{
    public class TinyTinaPt100CmdPotDacElement : DacElement
    {
        public TinyTinaPt100CmdPotDacElement(string text, IDac dac, string format)
            : base(text, dac)
        {
            Format = format;
            RAB = 10000; // fixed value for linealized system
            R1 = double.NaN;
            R2 = double.NaN;
            R3 = double.NaN;
        }

        // Fixed hardware
        protected double RAB { get; set; }

        // Variable values based on resitor pack value, set by Initialize
        protected double R1 { get; set; }
        protected double R2 { get; set; }
        protected double R3 { get; set; }

        public void Initialize(double r1, double r2, double r3)
        {
            R1 = r1;
            R2 = r2;
            R3 = r3;
            // The range message shows the temperatures at the two pot ends, positions 0 and 255.
            double min = ValueToCode(0);
            double max = ValueToCode(255);
            MsgOutOfRange = string.Format("Use {0:0.0} - {1:0.0} degC", min, max);
        }

        protected override double ValueToCode(double code)
        {
            double frac = code / 255;
            // rp is RAB in parallel with R3; for example, R3 = 10000 gives rp = 5000.
            double rp = RAB*R3 / (RAB + R3);
            double ohmPT100 = R1*(frac*rp + R2) / (R2 + rp * (1 - frac));
            double degC = Ralvinix.Common.Pt1000.OhmToDegC(ohmPT100); // PT100 is same as Pt1000 circuit with 10x res.
            return degC;
        }

        protected override double CodeToValue(double temperature)
        {
            double ohmPT100 = Pt1000.DegCToOhm(temperature);
            double rp = RAB*R3 / (RAB + R3);

            double code = 255 * (ohmPT100 * (R2 + rp) - R1*R2) /
                          (R1 * rp + ohmPT100 * rp);
            // The result is rounded and then clamped to 0 to 255, so an out-of-range temperature
            // lands on the nearest pot end instead of failing.
            int digCode = (int)Math.Round(code);

            if (digCode < 0)
                digCode = 0;
            if (digCode > 255)
                digCode = 255;
            return digCode;
        }
    }
}
