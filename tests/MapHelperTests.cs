using ConcreteCloud.Utility.Helpers;
using Xunit;

namespace ConcreteCloud.Utility.Tests
{
    public class MapHelperTests
    {
        [Fact]
        public void GetDistance_OneDegreeOfLongitudeOnTheEquator()
        {
            Assert.Equal(111319, MapHelper.GetDistance(0, 0, 0, 1), 0);
        }

        [Theory]
        [InlineData(1, 1, 45)]
        [InlineData(-1, 1, 135)]
        [InlineData(-1, -1, 225)]
        [InlineData(1, -1, 315)]
        [InlineData(0, 1, 90)]
        [InlineData(0, -1, 270)]
        [InlineData(1, 0, 0)]
        [InlineData(-1, 0, 180)]
        [InlineData(0, 0, 0)]
        public void GetAngleByGps_BearingFromPointOneToPointTwo(double lat2, double lng2, double expected)
        {
            Assert.Equal(expected, MapHelper.GetAngleByGps(0, 0, lat2, lng2), 1);
        }
    }
}
