/*
 * Supplies the fixed ANT channel settings for the speed-and-cadence sensor through
 * IAntDeviceReference; each property returns its constant unchanged, so period, frequency and
 * device type change only by editing the three constants.
 */
using Dravadex.Devices.SpeedAndCadence;
using Dravadex.Model;

namespace Dravadex.Devices.SpeedAndCadence
{
    internal sealed class SpeedandCadenceReference : IAntDeviceReference
    {
        const int SpeedAndCadencePeriod = 8086;
        const int SpeedAndCadenceFrequency = 57;
        const int SpeedAndCadenceType = 121;

        public ushort DeviceChannelPeriod
        {
            get
            {
                return (SpeedAndCadencePeriod);
            }
        }

        public byte DeviceChannelFrequency
        {
            get
            {
                return (SpeedAndCadenceFrequency);
            }
        }

        public byte DeviceType
        {
            get
            {
                return (SpeedAndCadenceType);
            }
        }
    }
}
