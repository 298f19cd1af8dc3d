/*
 * Static helpers that turn meter-based speed and distance into the units chosen by a view profile,
 * plus the matching unit labels. Each method switches on viewProfile.Units, handles only Imperial
 * and Metric, and throws NotImplementedException for any other value, so adding a unit means
 * extending all five switches.
 */
using Dravadex.Fx;
using Dravadex.Model;

namespace Dravadex.Devices.SpeedAndCadence
{
    internal sealed class DisplayUnitsProvider
    {
        public static double GetDisplaySpeed(ISpeedProvider speedProvider, IViewProfile viewProfile)
        {
            // A missing provider yields 0 before the profile is read, so this overload tolerates a
            // null profile in that case; every other path dereferences viewProfile.
            if (speedProvider == null)
                return (0);
            var instantSpeedMetersSecond = speedProvider.InstantSpeedMetersSecond;
            switch (viewProfile.Units)
            {
                case DisplayUnits.Imperial:
                    return (UnitConverter.MetersPerSecondToMilesPerHour(instantSpeedMetersSecond));
                case DisplayUnits.Metric:
                    return (UnitConverter.MetersPerSecondToKilometersPerHour(instantSpeedMetersSecond));
                default:
                    throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// Same conversion as the provider overload but for a speed already in meters per second;
        /// there is no null check, so a null profile throws NullReferenceException.
        /// </summary>
        public static double GetDisplaySpeed(double speed, IViewProfile viewProfile)
        {
            switch (viewProfile.Units)
            {
                case DisplayUnits.Imperial:
                    return UnitConverter.MetersPerSecondToMilesPerHour(speed);
                case DisplayUnits.Metric:
                    return UnitConverter.MetersPerSecondToKilometersPerHour(speed);
                default:
                    throw new System.NotImplementedException();
            }
        }

        public static string GetDisplaySpeedUnits(IViewProfile viewProfile)
        {
            switch (viewProfile.Units)
            {
                case DisplayUnits.Imperial:
                    // Labels pair with GetDisplaySpeed: an Imperial profile gets "Mph" with
                    // miles-per-hour values, a Metric one "Kph" with kilometers per hour.
                    return ("Mph");
                case DisplayUnits.Metric:
                    return ("Kph");
                default:
                    throw new System.NotImplementedException();
            }
        }

        public static string GetDisplayDistanceUnits(IViewProfile viewProfile)
        {
            switch (viewProfile.Units)
            {
                case DisplayUnits.Metric:
                    return ("Km");
                case DisplayUnits.Imperial:
                    return ("Mi");
                default:
                    throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// Expects a total in meters; Metric yields kilometers and Imperial miles, matching the
        /// labels from GetDisplayDistanceUnits.
        /// </summary>
        public static double GetDisplayDistance(double totalMeters, IViewProfile viewProfile)
        {
            switch (viewProfile.Units)
            {
                case DisplayUnits.Metric:
                    return (UnitConverter.MetersToKilometers(totalMeters));
                case DisplayUnits.Imperial:
                    return (UnitConverter.MetersToMiles(totalMeters));
                default:
                    throw new System.NotImplementedException();
            }
            
        }
    }
}
