/*
 * Turns ANT data messages into a current heart rate: OnDataReceived reads one byte at
 * ComputedHeartRateOffset and stores it through CurrentHeartRate, whose setter goes through
 * SetAndNotify for change notification.
 */
namespace Dravadex.Devices.HeartRate
{
    using ANT_Managed_Library;
    using Dravadex.Fx;
    using Dravadex.Model;

    internal sealed class HeartRateDeviceInterperter : DeviceSensorBase, IHeartRateProvider, IAntDataProvider
    {
        public const int ComputedHeartRateOffset = 8;
        private uint currentHeartRate;

        public uint CurrentHeartRate
        {
            get
            {
                return this.currentHeartRate;
            }

            set
            {
                this.currentHeartRate = value;
                this.SetAndNotify(ref this.currentHeartRate, value, () => this.CurrentHeartRate);
            }
        }

        protected override void OnDataReceived(byte[] message, ANT_Response response)
        {
            // The message must have at least nine bytes for index 8 to exist; shorter messages are
            // ignored and the previous value stays. For example, a 9-byte message yields
            // message[8].
            if (message.Length > ComputedHeartRateOffset)
            {
                this.CurrentHeartRate = message[ComputedHeartRateOffset];
            }
        }
    }
}
