/*
 * Estimates rider power from the speed sensor's instant speed, using a cubic polynomial in miles
 * per hour whose three coefficients come from the session profile. The value is recomputed on
 * every read of ComputedPower, and OnUpdate only raises the change notification so that bound
 * views read it again.
 */
using System;
using Dravadex.Fx;
using Dravadex.Model;

namespace Dravadex.Devices.ComputedPower
{
    sealed class ComputedPowerViewModel : DeviceViewModel
    {
        public IComputedPowerProfile Profile
        {
            get { return SessionContext.Profile.ComputedPowerProfile; }
        }

        public int ComputedPower
        {
            get { return CalculatePower(); }
        }

        public ComputedPowerViewModel(SessionContext sessionContext)
            : base(sessionContext)
        {

        }

        private int CalculatePower()
        {
            var speedProvider = SessionContext.GetSpeedProvider();
            if (speedProvider != null && Profile != null)
            { 
                // convert meters per second to miles per hour 
                var mph = UnitConverter.MetersPerSecondToMilesPerHour(speedProvider.InstantSpeedMetersSecond);
                // power = (.0191079 * (mph ^ 3)) + (.0691654 * (mph ^ 2)) + (4.22497 * mph)
                double power = Profile.CubicTerm * Math.Pow(mph, 3) + Profile.SquaredTerm * Math.Pow(mph, 2) + Profile.LinearTerm * mph;
                // The cast truncates toward zero; with the coefficients in the note above, 20 mph
                // gives 152.86 + 27.67 + 84.50 = 265.03, which is returned as 265.
                return (int) power;
            }
            else
            {
                return 0;
            }
        }

        protected override void OnUpdate()
        {
            OnPropertyChanged(() => ComputedPower);
        }


    }
}
