/*
 * Supplies fixed heart-rate channel settings through IAntDeviceReference. The int constants
 * convert implicitly to ushort and byte because a constant value within range may narrow at
 * compile time.
 */
using Dravadex.Model;

namespace Dravadex.Devices.HeartRate
{    
  internal sealed class HeartRateDeviceReference : IAntDeviceReference
  {
    private const int deviceChannelPeriod = 8070;
    private const int deviceChannelFrequency = 57;
    private const int deviceType = 120;

    public ushort DeviceChannelPeriod
    {
      get { return deviceChannelPeriod; }
    }

    public byte DeviceChannelFrequency
    {
      get { return deviceChannelFrequency; }
    }

    public byte DeviceType
    {
      get { return deviceType; }
    }
  }
}
