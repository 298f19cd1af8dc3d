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
                float temp1 = 0.0191079F;
                float temp2 = 0.0691654F;
                float temp3 = 4.22497F;
                double power = temp1 * Math.Pow(mph, 3) + temp2 * Math.Pow(mph, 2) + temp3 * mph;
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
