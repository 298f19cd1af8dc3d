/*
 * Publishes the current heart-rate zone for binding. Zone limits come from the profile's maximum
 * heart rate once, at construction. Each shared timer tick raises a change notification, so
 * bindings re-read the zone from the provider's latest value.
 */
using System.Linq.Expressions;
using Dravadex.Fx;
using Dravadex.Model;

namespace Dravadex.Devices.HeartRate
{   
    internal sealed class HeartRateZoneViewModel : DeviceViewModel
    {
        private readonly IHeartRateProvider heartRateProvider;

    public IHeartRateProvider HeartRateProvider
    {
      get { return heartRateProvider; }
    }

        public float? HeartRateZone
        {
            get
            {
                // Returns null when the session has no heart-rate provider, instead of calculating
                // a zone.
                return heartRateProvider != null 
                         ? HeartRateZones.CalculateZone ( heartRateProvider.CurrentHeartRate )
                         : (float?)null;
            }
        }

        public HeartRateZonesDefinition HeartRateZones { get; private set; }

        public HeartRateZoneViewModel(SessionContext sessionContext)
          : base(sessionContext)
        {
          this.HeartRateZones = HeartRateZonesDefinition.FromMaxHeartRate(sessionContext.Profile.AthleteProfile.MaxHeartRate);
          this.heartRateProvider = sessionContext.GetHeartRateProvider();
        }

        protected override void OnUpdate()
        {
            this.OnPropertyChanged ( () => HeartRateZone );
        }
    }
}
