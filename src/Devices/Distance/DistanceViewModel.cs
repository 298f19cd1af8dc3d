namespace Dravadex.Devices.Distance
{
    using Dravadex.Devices.SpeedAndCadence;
    using Dravadex.Model;

    internal sealed class DistanceViewModel : DeviceViewModel
    {
        /// <summary>
        /// The distance recorded in the session, in the profile's units.
        /// </summary>
        public double Distance
        {
            get
            {
                return DisplayUnitsProvider.GetDisplayDistance(SessionContext.Session.TotalDistanceMeters, SessionContext.Profile.ViewProfile);
            }
        }

        public string Units
        {
            get
            {
                return DisplayUnitsProvider.GetDisplayDistanceUnits(SessionContext.Profile.ViewProfile);
            }
        }

        public DistanceViewModel(SessionContext sessionContext) : base(sessionContext)
        {
        }

        protected override void OnUpdate()
        {
            OnPropertyChanged(() => Distance);
        }

        protected override void OnProfileUpdated()
        {
            OnPropertyChanged(() => Units);
        }
    }
}
