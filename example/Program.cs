/*
 * Prints, for two hard-coded start and end points, the results of four MapHelper calls side by
 * side, so the straight-line distance, bearing and route distances can be compared.
 */
using System;
using ConcreteCloud.Utility.Helpers;

namespace ConcreteCloud.Utility.Example
{
    public class Program
    {
        /// <summary>
        ///     打印几组示例点之间的距离、驾车距离和方位角
        /// </summary>
        public static void Main()
        {
            // Beijing to Shanghai, and a short hop west within Beijing.
            var points = new[]
            {
                new[] { 39.908722, 116.397499, 31.240018, 121.490317 },
                new[] { 39.908722, 116.397499, 39.913818, 116.363625 },
            };
            foreach (var p in points)
            {
                // Each row holds start latitude, start longitude, end latitude and end longitude,
                // the argument order every call below takes.
                Console.WriteLine($"({p[0]},{p[1]}) -> ({p[2]},{p[3]})");
                Console.WriteLine($"  GetDistance:   {MapHelper.GetDistance(p[0], p[1], p[2], p[3]):F0} m");
                Console.WriteLine($"  GetAngleByGps: {MapHelper.GetAngleByGps(p[0], p[1], p[2], p[3]):F1} deg");
                Console.WriteLine($"  GetGdDistance: {MapHelper.GetGdDistance(p[0], p[1], p[2], p[3])} m");
                // When GetGdObject returns null, the ?. leaves the value blank and only the unit
                // is printed.
                Console.WriteLine($"  GetGdObject:   {MapHelper.GetGdObject(p[0], p[1], p[2], p[3])?.route.paths[0].distance} m");
            }
        }
    }
}
