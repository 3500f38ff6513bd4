using Ralvinix.Common;
using Xunit;

namespace Hops.Tests
{
    /// <summary>Pt1000 (IEC 60751) of 001's Ralvinix.Common below 0 degC, which no temperature job reaches.</summary>
    public class SensorConversionTests
    {
        [Fact]
        public void Pt1000FollowsIec60751BelowZeroBothWays()
        {
            // The third argument rounds both values to three decimals before comparing.
            Assert.Equal(803.063, Pt1000.DegCToOhm(-50.0), 3);
            Assert.Equal(-50.0, Pt1000.OhmToDegC(803.063), 3);
        }
    }
}
