/*
 * Computes distances and bearings between latitude/longitude pairs, either with spherical math or
 * by querying the AMap driving-direction web service. GetDistance and GetAngleByGps are pure
 * calculations. GetGdDistance and GetGdObject round their inputs up to six decimals and format
 * them as "lng,lat" strings. They then pass those strings to GetGdLine, which sends the HTTP
 * request and parses the JSON. GetGdDistance reads the driving distance of the first returned path
 * and falls back to 0 when no route comes back.
 */
using System;

namespace ConcreteCloud.Utility.Helpers
{
    public class MapHelper
    {
        /// <summary>
        ///     计算两个点位置的距离，返回两点的距离，单位 米
        /// </summary>
        /// <param name="lat1"></param>
        /// <param name="lng1"></param>
        /// <param name="lat2"></param>
        /// <param name="lng2"></param>
        /// <returns></returns>
        public static double GetDistance(double lat1, double lng1, double lat2, double lng2)
        {
            try
            {
                // Haversine formula: h is the squared half-chord, and 2·atan2(√h, √(1−h)) is the
                // central angle in radians, scaled by 6378137 m, the WGS-84 equatorial radius. For
                // example, points one degree of latitude apart give about 111319 m.
                double rad = Math.PI / 180.0;
                double sinLat = Math.Sin((lat2 - lat1) * rad / 2);
                double sinLng = Math.Sin((lng2 - lng1) * rad / 2);
                double h = sinLat * sinLat + sinLng * sinLng * Math.Cos(lat1 * rad) * Math.Cos(lat2 * rad);
                double result = 2 * 6378137 * Math.Atan2(Math.Sqrt(h), Math.Sqrt(1 - h));
                return result;
            }
            catch (Exception ex)
            {
                // Any exception yields 0, the same value as for identical points.
                return 0;
            }
        }

        /// <summary>
        ///     计算高德坐标系俩点只间的距离
        /// </summary>
        /// <param name="lat1"></param>
        /// <param name="lng1"></param>
        /// <param name="lat2"></param>
        /// <param name="lng2"></param>
        /// <returns></returns>
        public static double GetGdDistance(double lat1, double lng1, double lat2, double lng2)
        {
            // Math.Ceiling rounds each coordinate up at the sixth decimal, so 116.3974701 becomes
            // 116.397471 and the request carries at most six decimals.
            lat1 = Math.Ceiling(lat1 * 1000000) / 1000000;
            lng1 = Math.Ceiling(lng1 * 1000000) / 1000000;
            lat2 = Math.Ceiling(lat2 * 1000000) / 1000000;
            lng2 = Math.Ceiling(lng2 * 1000000) / 1000000;
            // Invariant formatting keeps a dot as the decimal separator whatever the current
            // culture is, and longitude is placed before latitude.
            string origin = FormattableString.Invariant($"{lng1},{lat1}");
            string destination = FormattableString.Invariant($"{lng2},{lat2}");
            double result = 0;
            var jsonObj = GetGdLine(origin, destination);
            // A null response or a missing route leaves the result at 0.
            if (jsonObj == null || jsonObj.status != 1 || jsonObj.route == null) return result;

            try
            {
                // Only the first path's distance is read; if paths is absent or empty, the
                // exception is caught and 0 is returned.
                result = jsonObj.route.paths[0].distance;
            }
            catch (Exception ex)
            {
            }
            return result;
        }


        /// <summary>
        ///     获取高德驾车路线
        /// </summary>
        /// <param name="lat1"></param>
        /// <param name="lng1"></param>
        /// <param name="lat2"></param>
        /// <param name="lng2"></param>
        /// <returns></returns>
        public static dynamic GetGdObject(double lat1, double lng1, double lat2, double lng2)
        {
            // Rounding and formatting match GetGdDistance, but the caller receives the whole
            // parsed response, or null.
            lat1 = Math.Ceiling(lat1 * 1000000) / 1000000;
            lng1 = Math.Ceiling(lng1 * 1000000) / 1000000;
            lat2 = Math.Ceiling(lat2 * 1000000) / 1000000;
            lng2 = Math.Ceiling(lng2 * 1000000) / 1000000;
            string origin = FormattableString.Invariant($"{lng1},{lat1}");
            string destination = FormattableString.Invariant($"{lng2},{lat2}");
            return GetGdLine(origin, destination);
        }

        /// <summary>
        ///     获取高德驾车路线
        /// </summary>
        /// <param name="origin"></param>
        /// <param name="destination"></param>
        /// <returns></returns>
        public static dynamic GetGdLine(string origin, string destination)
        {
            using System.Net.WebClient _WebClient = new System.Net.WebClient();//新建WebClient实例

            var key = "YOUR_AMAP_KEY";
            var strUrl = $"http://restapi.amap.com/v3/direction/driving?" +
                         $"key={key}&origin={origin}&destination={destination}" +
                                "&originid=&destinationid=&extensions=base&strategy=0&waypoints=&avoidpolygons=&avoidroad=";
            // The request is synchronous, and a network failure propagates out of this method
            // because nothing here catches it.
            string oJson = _WebClient.DownloadString(strUrl);
            dynamic jsonObj = JsonHelper.ToObject<dynamic>(oJson);
            // Responses whose status is not 1 become null, so callers only need a null check.
            if (jsonObj != null && jsonObj.status == 1) return jsonObj;

            return null;
        }


        /// <summary>
        ///     为了获得百度、腾讯地图的正北角度
        /// </summary>
        /// <param name="lat1"></param>
        /// <param name="lng1"></param>
        /// <param name="lat2"></param>
        /// <param name="lng2"></param>
        /// <returns></returns>
        public static double GetAngleByGps(double lat1, double lng1, double lat2, double lng2)
        {
            // Point 2 is the target (a) and point 1 the origin (b), so the result is the bearing
            // from point 1 to point 2 in degrees clockwise from north.
            var lat_a = lat2;
            var lng_a = lng2;
            var lat_b = lat1;
            var lng_b = lng1;
            var ns = 90;
            // a and b are colatitudes, the angular distances from the North Pole, and C is the
            // longitude difference; together they form a spherical triangle with the pole.
            var b = (ns - lat_b) * Math.PI / 180d;

            var a = (ns - lat_a) * Math.PI / 180d;
            var C = (lng_a - lng_b) * Math.PI / 180d;

            // The spherical law of cosines gives cos of the arc c between the points, the law of
            // sines gives sin A, and Asin returns A in the range −90 to 90 degrees.
            var cosc = Math.Cos(a) * Math.Cos(b) + Math.Sin(a) * Math.Sin(b) * Math.Cos(C);
            var sinc = Math.Sqrt((1 - cosc * cosc));
            var sinA = Math.Sin(a) * Math.Sin(C) / sinc;
            var A = (Math.Asin(sinA)) * 180 / Math.PI;
            var result_A = 0d;
            // Asin alone cannot tell the quadrant, so the signs of the latitude and longitude
            // differences pick the correction: A = −30 in the fourth quadrant gives 330, and A =
            // 30 in the second gives 150.
            if (lng_a > lng_b && lat_a > lat_b)//第一象限
            {
                result_A = A;
            }
            else if (lng_a > lng_b && lat_a < lat_b)//第二象限
            {
                result_A = 180 - A;
            }
            else if (lng_a < lng_b && lat_a < lat_b)//第三象限
            {
                result_A = 180 - A;
            }
            else if (lng_a < lng_b && lat_a > lat_b)//第四象限
            {
                result_A = 360 + A;
            }
            else if (lng_a > lng_b && lat_a == lat_b)//正东
            {
                result_A = 90;
            }
            else if (lng_a < lng_b && lat_a == lat_b)//正西
            {
                result_A = 270;
            }
            else if (lng_a == lng_b && lat_a > lat_b)//正北
            {
                result_A = 0;
            }
            else if (lng_a == lng_b && lat_a < lat_b)//正南
            {
                result_A = 180;
            }
            // Identical points match no branch and return 0.
            return result_A;
        }
    }
}
