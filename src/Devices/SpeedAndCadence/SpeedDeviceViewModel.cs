/*
 * Exposes the current speed and its unit label for binding, reading the session's speed provider
 * on each access and converting through the view profile's display units. The base class's update
 * and profile-change hooks raise change notifications so a bound view re-reads these values.
 */
namespace Dravadex.Devices.SpeedAndCadence
{
    using Dravadex.Model;

    internal sealed class SpeedDeviceViewModel : DeviceViewModel
    {
        public double? Speed
        {
            get
            {
                // While the provider is still searching there is no reading, so null lets the view
                // show an empty value.
                if (this.SpeedProvider.Searching)
                {
                    return null;
                }

                return DisplayUnitsProvider.GetDisplaySpeed(this.SpeedProvider, SessionContext.Profile.ViewProfile);
            }
        }

        private ISpeedProvider SpeedProvider
        {
            get
            {
                return this.SessionContext.GetSpeedProvider();
            }
        }

        public string Units
        {
            get
            {
                return DisplayUnitsProvider.GetDisplaySpeedUnits(SessionContext.Profile.ViewProfile);
            }
        }

        public SpeedDeviceViewModel(SessionContext sessionContext) : base(sessionContext)
        {
        }

        protected override void OnUpdate()
        {
            OnPropertyChanged(()=> Speed);
        }

        protected override void OnProfileUpdated()
        {
            OnPropertyChanged(() => Units);
        }
    }
}
