// Stand-in for the ANT USB stick and its driver library: the sensors' broadcasts are read from the
// file that the ANT_SENSORS environment variable names.
namespace ANT_Managed_Library
{
    using System;
    using System.IO;

    /// <summary>
    /// The stick is plugged in when ANT_SENSORS names a file that exists.
    /// </summary>
    public class ANT_Device : IDisposable
    {
        public enum serialErrorCode
        {
        }

        private readonly ANT_Channel[] channels = new ANT_Channel[8];

        /// <summary>
        /// A file has no serial line to fail, so its handlers are never called.
        /// </summary>
        public event Action<ANT_Device, serialErrorCode, bool> serialError
        {
            add { }
            remove { }
        }

        public ANT_Device()
        {
            string feedPath = Environment.GetEnvironmentVariable("ANT_SENSORS");
            if (!File.Exists(feedPath))
            {
                throw new ANT_Exception("No ANT device found: ANT_SENSORS names no sensor file");
            }

            for (int i = 0; i < this.channels.Length; i++)
            {
                this.channels[i] = new ANT_Channel(feedPath, (byte) i);
            }
        }

        /// <summary>
        /// The feed is heard whatever the key, so there is nothing to set.
        /// </summary>
        public void setNetworkKey(byte netNumber, byte[] networkKey)
        {
        }

        public int getNumChannels()
        {
            return this.channels.Length;
        }

        public ANT_Channel getChannel(int num)
        {
            return this.channels[num];
        }

        public void Dispose()
        {
            foreach (var channel in this.channels)
            {
                channel.closeChannel(0);
            }
        }
    }
}
