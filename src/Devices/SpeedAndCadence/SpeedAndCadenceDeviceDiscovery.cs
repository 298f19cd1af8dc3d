/*
 * Searches for a speed-and-cadence sensor. It reuses the base class's channel search and supplies
 * only a SpeedandCadenceReference, whose device type, period and frequency configure the channel.
 */
using Dravadex.Fx;
using Dravadex.Model;
using ANT_Managed_Library;

namespace Dravadex.Devices.SpeedAndCadence
{
    internal sealed class SpeedAndCadenceDeviceDiscovery : DeviceDiscoveryBase
    {
        internal SpeedAndCadenceDeviceDiscovery(ANT_Channel channel)
            : base(channel)
        {
        }

        protected override IAntDeviceReference GetReference()
        {
            return new SpeedandCadenceReference();
        }
    }
}
