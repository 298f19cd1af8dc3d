using ANT_Managed_Library;

namespace Dravadex.Model
{
    /// <summary>
    /// A sensor's values, fed by its device context while it searches for the sensor and after.
    /// </summary>
    internal interface IAntDataProvider
    {
        bool Searching { get; }

        void SearchingChanged(bool searching);
    }

    /// <summary>
    /// Decodes the broadcast data received on a sensor's channel.
    /// </summary>
    internal interface IInterperter
    {
        void DataReceived(byte[] message, ANT_Response response);
    }

    /// <summary>
    /// The channel settings that discovery uses for one kind of sensor.
    /// </summary>
    internal interface IAntDeviceReference
    {
        ushort DeviceChannelPeriod { get; }

        byte DeviceChannelFrequency { get; }

        byte DeviceType { get; }
    }

    internal interface IHeartRateProvider : IAntDataProvider
    {
        uint CurrentHeartRate { get; }
    }

    internal interface ISpeedProvider : IAntDataProvider
    {
        double InstantSpeedMetersSecond { get; }

        TemporalDistance TotalDistanceMeters { get; }
    }

    internal interface ICadenceProvider : IAntDataProvider
    {
        uint Cadence { get; }
    }

    internal interface ISpeedAndCadenceProvider : ISpeedProvider, ICadenceProvider
    {
    }
}
