/*
 * Creates discovery objects for heart rate and speed-and-cadence sensors, each bound to a channel
 * obtained from the parent AntDevice.
 */
namespace Dravadex.Model
{
    using ANT_Managed_Library;
    using Devices.HeartRate;
    using Devices.SpeedAndCadence;

    internal sealed class DiscoveryService
    {
        private readonly AntDevice antParentDevice;

        internal DiscoveryService(AntDevice antParentDevice)
        {
            this.antParentDevice = antParentDevice;
        }

        public DeviceDiscoveryBase DiscoverHeartRate()
        {
            // Every call asks GetChannelForDiscovery for a channel and hands it to the new
            // discovery object, which the caller then owns.
            ANT_Channel antChannel = this.antParentDevice.GetChannelForDiscovery();
            return new HeartRateDeviceDiscovery(antChannel);
        }

        public DeviceDiscoveryBase DiscoverSpeedAndCadence()
        {
            ANT_Channel antChannel = this.antParentDevice.GetChannelForDiscovery();
            return new SpeedAndCadenceDeviceDiscovery(antChannel);
        }
    }
}
