// Stand-in for the ANT USB stick and its driver library: the sensors' broadcasts are read from the
// file that the ANT_SENSORS environment variable names.
namespace ANT_Managed_Library
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Threading;

    public struct ANT_ChannelStatus
    {
        public ANT_ReferenceLibrary.BasicChannelStatusCode BasicStatus;

        public ANT_ChannelStatus(ANT_ReferenceLibrary.BasicChannelStatusCode BasicStatus)
        {
            this.BasicStatus = BasicStatus;
        }
    }

    /// <summary>
    /// Once opened, the channel sends the feed's lines for its device type, one each channel
    /// period, then reports the channel closed, as when the sensor leaves range.
    /// </summary>
    public class ANT_Channel
    {
        private readonly object syncRoot = new object();
        private readonly string feedPath;
        private readonly byte channelNumber;
        private ANT_ReferenceLibrary.BasicChannelStatusCode status;
        private byte deviceType;
        private ushort channelPeriod;
        private List<byte[]> payloads;
        private int nextPayload;
        private int openCount;
        private Timer timer;

        public event Action<ANT_Response> channelResponse;

        internal ANT_Channel(string feedPath, byte channelNumber)
        {
            this.feedPath = feedPath;
            this.channelNumber = channelNumber;
        }

        public void assignChannel(ANT_ReferenceLibrary.ChannelType channelType, byte netNumber)
        {
            lock (this.syncRoot)
            {
                this.status = ANT_ReferenceLibrary.BasicChannelStatusCode.ASSIGNED_0x1;
            }
        }

        public void setChannelID(ushort deviceNumber, bool pairingEnabled, byte deviceTypeID, byte transmissionTypeID)
        {
            this.deviceType = deviceTypeID;
        }

        public void setChannelPeriod(ushort messagePeriod)
        {
            this.channelPeriod = messagePeriod;
        }

        /// <summary>
        /// The feed has no radio: its sensors are heard on any frequency.
        /// </summary>
        public void setChannelFreq(byte RFFreqOffset)
        {
        }

        public void openChannel()
        {
            List<byte[]> found = this.ReadFeed();
            lock (this.syncRoot)
            {
                this.StopTimer();
                this.status = ANT_ReferenceLibrary.BasicChannelStatusCode.SEARCHING_0x2;
                this.payloads = found;
                this.nextPayload = 0;
                if (found.Count > 0)
                {
                    this.timer = new Timer(this.Send, this.openCount, this.PeriodMilliseconds, Timeout.Infinite);
                }
            }
        }

        public void closeChannel(uint responseWaitTime)
        {
            lock (this.syncRoot)
            {
                this.StopTimer();
                this.status = ANT_ReferenceLibrary.BasicChannelStatusCode.ASSIGNED_0x1;
            }
        }

        public void unassignChannel(uint responseWaitTime)
        {
            lock (this.syncRoot)
            {
                this.status = ANT_ReferenceLibrary.BasicChannelStatusCode.UNASSIGNED_0x0;
            }
        }

        public ANT_ChannelStatus requestStatus(uint responseWaitTime)
        {
            lock (this.syncRoot)
            {
                return new ANT_ChannelStatus(this.status);
            }
        }

        private int PeriodMilliseconds
        {
            get { return this.channelPeriod * 1000 / 32768; }
        }

        /// <summary>
        /// Each line: the device type in decimal, then the 8 payload bytes in hex.
        /// </summary>
        private List<byte[]> ReadFeed()
        {
            var found = new List<byte[]>();
            foreach (string line in File.ReadAllLines(this.feedPath))
            {
                string[] fields = line.Split((char[]) null, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length == 0 || byte.Parse(fields[0], CultureInfo.InvariantCulture) != this.deviceType)
                {
                    continue;
                }

                var payload = new byte[8];
                for (int i = 0; i < payload.Length; i++)
                {
                    payload[i] = byte.Parse(fields[i + 1], NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                }

                found.Add(payload);
            }

            return found;
        }

        /// <summary>
        /// Runs on the timer's thread. The lock is released before the response is raised, so a
        /// handler may close or unassign this channel.
        /// </summary>
        private void Send(object openNumber)
        {
            ANT_Response response;
            bool sensorInRange;
            lock (this.syncRoot)
            {
                if ((int) openNumber != this.openCount)
                {
                    return;
                }

                sensorInRange = this.nextPayload < this.payloads.Count;
                if (sensorInRange)
                {
                    this.status = ANT_ReferenceLibrary.BasicChannelStatusCode.TRACKING_0x3;
                    var contents = new byte[9];
                    contents[0] = this.channelNumber;
                    this.payloads[this.nextPayload++].CopyTo(contents, 1);
                    response = new ANT_Response((byte) ANT_ReferenceLibrary.ANTMessageID.BROADCAST_DATA_0x4E, contents, DateTime.Now);
                }
                else
                {
                    this.StopTimer();
                    this.status = ANT_ReferenceLibrary.BasicChannelStatusCode.ASSIGNED_0x1;
                    var contents = new byte[]
                    {
                        this.channelNumber,
                        (byte) ANT_ReferenceLibrary.ANTMessageID.EVENT_0x01,
                        (byte) ANT_ReferenceLibrary.ANTEventID.EVENT_CHANNEL_CLOSED_0x07
                    };
                    response = new ANT_Response((byte) ANT_ReferenceLibrary.ANTMessageID.CHANNEL_EVENT_0x40, contents, DateTime.Now);
                }
            }

            var handler = this.channelResponse;
            if (handler != null)
            {
                handler(response);
            }

            if (sensorInRange)
            {
                lock (this.syncRoot)
                {
                    // The next line is due one period later, unless this open has been closed.
                    if ((int) openNumber == this.openCount)
                    {
                        this.timer.Change(this.PeriodMilliseconds, Timeout.Infinite);
                    }
                }
            }
        }

        /// <summary>
        /// Ends the current open, so its timer sends nothing more.
        /// </summary>
        private void StopTimer()
        {
            this.openCount++;
            if (this.timer != null)
            {
                this.timer.Dispose();
                this.timer = null;
            }
        }
    }
}
