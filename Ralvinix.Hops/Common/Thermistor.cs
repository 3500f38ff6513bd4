using System;

namespace Ralvinix.Common
{
    /// <summary>
    /// 10 kOhm (at 25 degC) NTC thermistor of the main TEC and SmallTec channels, by the
    /// Steinhart-Hart equation 1/T = A + B ln(R) + C ln(R)^3.
    /// The coefficients are those Thorlabs publishes for its TH10K 10 kOhm NTC thermistor.
    /// </summary>
    public static class Thermistor
    {
        private const double A = 1.129241e-3;
        private const double B = 2.341077e-4;
        private const double C = 8.775468e-8;
        private const double Kelvin = 273.15;

        /// <summary>
        /// Thermistor resistance (ohm) at a temperature (degC)
        /// </summary>
        public static double DegCToOhm(double degC)
        {
            // Solve C x^3 + B x + (A - 1/T) = 0 for x = ln(R) (Cardano)
            double alpha = (A - 1.0 / (degC + Kelvin)) / C;
            // Cardano for x^3 + p x + q = 0 with p = B/C and q = alpha; B/C > 0 keeps the root
            // argument positive, so there is one real root.
            double beta = Math.Sqrt(Math.Pow(B / (3.0 * C), 3.0) + alpha * alpha / 4.0);
            // Math.Cbrt keeps the sign of a negative argument, which this root needs.
            return Math.Exp(Math.Cbrt(beta - alpha / 2.0) - Math.Cbrt(beta + alpha / 2.0));
        }

        /// <summary>
        /// Temperature (degC) of a thermistor resistance (ohm)
        /// </summary>
        public static double OhmToDegC(double ohm)
        {
            // ohm must be above zero: zero gives -Infinity and a negative value gives NaN.
            double lnR = Math.Log(ohm);
            // Example: 10000 ohm gives 298.15 K, i.e. 25.0 degC.
            return 1.0 / (A + B * lnR + C * lnR * lnR * lnR) - Kelvin;
        }
    }
}
