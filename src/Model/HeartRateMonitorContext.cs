/*
 * Plugs heart-rate handling into the generic ANT device context: discovery comes from
 * DiscoveryService.DiscoverHeartRate and each provider is a new HeartRateDeviceInterperter, seen
 * by the rest of the code as IHeartRateProvider.
 */
using Dravadex.Devices.HeartRate;
using Dravadex.Devices.SpeedAndCadence;

namespace Dravadex.Model
{
    internal sealed class HeartRateMonitorContext : AntDeviceContextBase<IHeartRateProvider, HeartRateDeviceInterperter>
    {
        public HeartRateMonitorContext(SessionContext sessionContext)
            : base(sessionContext)
        {
        }

        #region implementation

        protected override DeviceDiscoveryBase CreateDiscoveryInstance(DiscoveryService discoveryService)
        {
            return discoveryService.DiscoverHeartRate();
        }

        protected override HeartRateDeviceInterperter CreateProviderInstance()
        {
            return new HeartRateDeviceInterperter();
        }

        #endregion
    }
}
