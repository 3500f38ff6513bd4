using System;

namespace Ralvinix.Common
{
    /// <summary>
    /// Pt1000 platinum resistance thermometer, by the Callendar-Van Dusen equation with the
    /// IEC 60751 coefficients: R(T) = R0 (1 + A T + B T^2 + C (T - 100) T^3), C only below 0 degC.
    /// </summary>
    public static class Pt1000
    {
        private const double R0 = 1000.0;
        private const double A = 3.9083e-3;
        private const double B = -5.775e-7;
        private const double C = -4.183e-12;

        /// <summary>
        /// Pt1000 resistance (ohm) at a temperature (degC)
        /// </summary>
        public static double DegCToOhm(double degC)
        {
            // The C term applies only below 0 degC, so at and above zero the curve is the plain
            // quadratic, e.g. 0 degC gives 1000 ohm and 100 degC gives 1385.055 ohm.
            double c = degC < 0.0 ? C : 0.0;
            return R0 * (1.0 + A * degC + B * degC * degC + c * (degC - 100.0) * degC * degC * degC);
        }

        /// <summary>
        /// Temperature (degC) of a Pt1000 resistance (ohm)
        /// </summary>
        public static double OhmToDegC(double ohm)
        {
            // Quadratic solution, exact at and above 0 degC
            double degC = (-A + Math.Sqrt(A * A - 4.0 * B * (1.0 - ohm / R0))) / (2.0 * B);

            // Below 0 degC refine with the C term by Newton's method
            for (int i = 0; i < 10 && degC < 0.0; ++i)
            {
                // The loop stops once degC reaches 0 or after 10 steps.
                double f = DegCToOhm(degC) - ohm;
                // Derivative of DegCToOhm below zero: d/dT of C (T - 100) T^3 is C (4T - 300) T^2.
                double df = R0 * (A + 2.0 * B * degC + C * (4.0 * degC - 300.0) * degC * degC);
                degC -= f / df;
            }
            return degC;
        }
    }
}
