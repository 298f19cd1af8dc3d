/*
 * Stateless conversions from meters and meters per second to metric or imperial display units,
 * each done by multiplying or dividing by a fixed factor.
 */
namespace Dravadex.Fx
{
    internal static class UnitConverter
    {
        public static double MetersPerSecondToKilometersPerHour(double metersPerSecond)
        {
            return metersPerSecond * 3.6;
        }
          
        public static double MetersPerSecondToMilesPerHour(double metersPerSecond)
        {
            // Example: 10 m/s becomes 22.3694 mph.
            return metersPerSecond * 2.23694;
        }

        public static double MetersToMiles(double meters)
        {
            return meters * 0.000621371;
        }

        public static double MetersToKilometers(double meters)
        {
            return meters / 1000;
        }
    }
}
