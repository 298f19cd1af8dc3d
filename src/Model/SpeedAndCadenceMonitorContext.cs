/*
 * Binds the generic device context to speed and cadence. Discovery comes from the service's
 * DiscoverSpeedAndCadence, and the provider is a SpeedAndCadenceInterperter built with the session
 * context.
 */
using Dravadex.Devices.SpeedAndCadence;

namespace Dravadex.Model
{
    internal sealed class SpeedAndCadenceMonitorContext
        : AntDeviceContextBase<ISpeedAndCadenceProvider, SpeedAndCadenceInterperter
            >
    {
        public SpeedAndCadenceMonitorContext(SessionContext sessionContext)
            : base(sessionContext)
        {
        }

        protected override DeviceDiscoveryBase CreateDiscoveryInstance(DiscoveryService discoveryService)
        {
            return discoveryService.DiscoverSpeedAndCadence();
        }

        protected override SpeedAndCadenceInterperter CreateProviderInstance()
        {
            // Called by the base class's Provider getter on first access only.
            return new SpeedAndCadenceInterperter(SessionContext);
        }
    }
}
