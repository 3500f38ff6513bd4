using Ralvinix.Common;
using Xunit;

namespace Hops.Tests
{
    /// <summary>The sensor laws of 001's Ralvinix.Common: 10 kOhm NTC (Steinhart-Hart), Pt1000 (IEC 60751).</summary>
    public class SensorConversionTests
    {
        [Theory]
        [InlineData(-100.0, 602.558)]
        [InlineData(-50.0, 803.063)]
        [InlineData(0.0, 1000.0)]
        [InlineData(100.0, 1385.055)]
        [InlineData(200.0, 1758.560)]
        public void Pt1000FollowsIec60751BothWays(double degC, double ohm)
        {
            Assert.Equal(ohm, Pt1000.DegCToOhm(degC), 3);
            Assert.Equal(degC, Pt1000.OhmToDegC(ohm), 3);
        }

        [Theory]
        [InlineData(25.0, 10000.0, 2.0)]
        [InlineData(0.0, 32650.0, 150.0)]
        [InlineData(50.0, 3600.0, 50.0)]
        public void ThermistorIsA10kNtcBothWays(double degC, double ohm, double tolerance)
        {
            Assert.InRange(Thermistor.DegCToOhm(degC), ohm - tolerance, ohm + tolerance);
            Assert.Equal(degC, Thermistor.OhmToDegC(Thermistor.DegCToOhm(degC)), 6);
        }
    }
}
