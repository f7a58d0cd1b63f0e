/*
 * Pins MapHelper's behaviour with xUnit: fixed-coordinate distance and bearing checks, plus route
 * calls checked against GetDistance or for status, null and zero results.
 */
using ConcreteCloud.Utility.Helpers;
using Xunit;

namespace ConcreteCloud.Utility.Tests
{
    public class MapHelperTests
    {
        [Fact]
        public void GetDistance_OneDegreeOfLongitudeOnTheEquator()
        {
            // Precision 0 compares whole numbers; one degree of arc on a 6378137 m radius is
            // 111319.49 m.
            Assert.Equal(111319, MapHelper.GetDistance(0, 0, 0, 1), 0);
        }

        [Fact]
        public void GetGdDistance_IsTheServiceDistance()
        {
            var straight = MapHelper.GetDistance(39.908722, 116.397499, 31.240018, 121.490317);
            var driving = MapHelper.GetGdDistance(39.908722, 116.397499, 31.240018, 121.490317);
            // Passes only while the route distance stays within 2 m of the straight-line distance.
            Assert.InRange(driving, straight - 2, straight + 2);
        }

        [Fact]
        public void GetGdDistance_NoRouteGivesZero()
        {
            // Latitude 91 lies outside the valid -90 to 90 range.
            Assert.Equal(0, MapHelper.GetGdDistance(91, 116.4, 39.9, 116.4));
        }

        [Fact]
        public void GetGdObject_ReturnsTheRoute()
        {
            var route = MapHelper.GetGdObject(39.9, 116.4, 39.91, 116.41);
            Assert.True(route.status == 1);
            Assert.True((double)route.route.paths[0].distance > 0);
        }

        [Fact]
        public void GetGdLine_StatusNotOneGivesNull()
        {
            Assert.Null(MapHelper.GetGdLine("abc", "116.4,39.9"));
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
            // From the origin, a latitude rise is north (0) and a longitude rise is east (90),
            // with bearings growing clockwise; identical points give 0.
            Assert.Equal(expected, MapHelper.GetAngleByGps(0, 0, lat2, lng2), 1);
        }
    }
}
