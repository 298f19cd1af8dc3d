using ANT_Managed_Library;
using Dravadex.Model;

namespace Dravadex.Devices.HeartRate
{
    internal sealed class HeartRateDeviceDiscovery : DeviceDiscoveryBase
    {
        internal HeartRateDeviceDiscovery(ANT_Channel channel)
            : base(channel)
        {
        }

        protected override IAntDeviceReference GetReference()
        {
            return new HeartRateDeviceReference();
        }
    }
}
