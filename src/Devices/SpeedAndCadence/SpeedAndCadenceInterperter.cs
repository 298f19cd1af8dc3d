/*
 * Decodes ANT speed-and-cadence payloads into averaged speed, cadence and total distance.
 * OnDataReceived drops messages received earlier than the last one handled, then ProcessData
 * splits the payload into crank and wheel samples, each kept as the last two readings in a
 * two-slot queue. The rates come from the difference between those two readings, and speed is
 * averaged over the last five values. All state is guarded by one lock, which the speed and
 * distance getters also take; when no revolution is seen for three seconds, speed and cadence fall
 * to zero.
 */
using System.Linq;
using ANT_Managed_Library;
using Dravadex.Fx;
using Dravadex.Model;
using System;

namespace Dravadex.Devices.SpeedAndCadence
{
    /// <summary>
    /// Yields information about the speed and cadence ANT sensor.
    /// </summary>
    sealed class SpeedAndCadenceInterperter : Devices.DeviceSensorBase, ISpeedAndCadenceProvider
    {
        /// <summary>
        /// With room for two entries, each new sample pushes out the oldest, so the queue holds the
        /// previous and the current reading.
        /// </summary>
        LimitedQueue<RotationalData> cadenceQueue = new LimitedQueue<RotationalData>(2);
        LimitedQueue<RotationalData> speedQueue = new LimitedQueue<RotationalData>(2);
        /// <summary>
        /// Holds the last five speeds in meters per second; InstantSpeedMetersSecond returns their
        /// mean, which smooths jumps from single messages.
        /// </summary>
        LimitedQueue<double> speedHistory = new LimitedQueue<double>(5);

        /// <summary>
        /// A wheel or crank that makes no revolution for this long has stopped.
        /// </summary>
        static readonly TimeSpan StoppedTimeout = TimeSpan.FromSeconds(3);
        
        /// <summary>
        /// Because this starts at construction time, a message stamped earlier than the
        /// interpreter's creation is discarded.
        /// </summary>
        DateTime lastEventTime = DateTime.Now;
        DateTime lastSpeedTime = DateTime.Now;
        DateTime lastCadenceTime = DateTime.Now;
        readonly SessionContext sessionContext;
        readonly object syncRoot = new object();
        TemporalDistance totalDistanceMeters;

        /// <summary>
        /// Gets the current cadence value (rounds per minute).
        /// </summary>
        public uint Cadence { get; private set; }

        /// <summary>
        /// Gets the current speed.
        /// </summary>
        public double InstantSpeedMetersSecond
        {
            get
            {
                lock (syncRoot)
                {
                    // With no speed recorded yet the getter reports 0, since Average would throw
                    // on an empty sequence.
                    if (speedHistory.Count > 0)
                    {
                        return speedHistory.Average();
                    }
                }

                return 0;
            }
        }

        /// <summary>
        /// Gets the current total distance.
        /// </summary>
        public TemporalDistance TotalDistanceMeters
        {
            get { lock (syncRoot) { return totalDistanceMeters; } }
        }

        sealed class RotationalData
        {
            public uint MeasuredTime;
            public uint RevolutionCount;
        }

        public SpeedAndCadenceInterperter(SessionContext sessionContext)
        {
            this.sessionContext = sessionContext;
        }

        public IProfile Profile
        {
            get { return sessionContext.Profile; }
        }

        /// <summary>
        /// ANT_Response Message Handler
        /// </summary>
        protected override void OnDataReceived(byte[] message, ANT_Response response)
        {
            lock (syncRoot)
            {
                // Out-of-order messages are ignored so that the two-sample queues never compare a
                // newer reading against an older one.
                if (lastEventTime > response.timeReceived)
                {
                    return;
                }
                ProcessData(response.getDataPayload(), response);
                lastEventTime = response.timeReceived;
            }
        }

        void ProcessData(byte[] message, ANT_Response response)
        {
            // Eight bytes are needed for four little-endian 16-bit fields: cadence event time,
            // cadence revolution count, wheel event time and wheel revolution count.
            if (message.Length > 7)
            {
                ushort rawCadTime = (ushort) ((message[1] << 8) + message[0]);
                ushort rawCadRevs = (ushort) ((message[3] << 8) + message[2]);
                ushort rawSpeedTime = (ushort) ((message[5] << 8) + message[4]);
                ushort rawSpeedRevs = (ushort) ((message[7] << 8) + message[6]);

                RotationalData rawCadence = new RotationalData();
                rawCadence.MeasuredTime = rawCadTime;
                rawCadence.RevolutionCount = rawCadRevs;
                cadenceQueue.Enqueue(rawCadence);

                RotationalData rawSpeed = new RotationalData();
                rawSpeed.MeasuredTime = rawSpeedTime;
                rawSpeed.RevolutionCount = rawSpeedRevs;
                speedQueue.Enqueue(rawSpeed);
                
                // Distance is the wheel circumference in meters times this message's raw
                // cumulative revolution count; for example, WheelSize 2096 and a count of 100 give
                // 209.6 m.
                totalDistanceMeters = new TemporalDistance(response.timeReceived, GetDistance(rawSpeed));

                var speed = CalculateSpeed();
                if (speed != null)
                {
                    speedHistory.Enqueue(speed.Value);
                    lastSpeedTime = response.timeReceived;
                }
                else if (response.timeReceived - lastSpeedTime > StoppedTimeout)
                {
                    speedHistory.Enqueue(0);
                }

                var cadence = CalculateCadence();
                if (cadence != null)
                {
                    Cadence = cadence.Value;
                    lastCadenceTime = response.timeReceived;
                }
                else if (response.timeReceived - lastCadenceTime > StoppedTimeout)
                {
                    Cadence = 0;
                }
            }
        }

        uint? CalculateCadence()
        {
            if (cadenceQueue.Count < 2)
            {
                return null;
            }

            var revolutions = cadenceQueue.ToArray();
            var previous = revolutions[0];
            var current = revolutions[1];

            uint revolutionDifference;
            uint timeDifference;

            // A count that did not rise, such as a repeated message with no new revolution, gives
            // no value, and the caller keeps the last cadence until the timeout.
            if (current.RevolutionCount > previous.RevolutionCount)
            {
                revolutionDifference = current.RevolutionCount - previous.RevolutionCount;
            }
            else
            {
                return null;
            }

            if (current.MeasuredTime > previous.MeasuredTime)
            {
                timeDifference = current.MeasuredTime - previous.MeasuredTime;
            }
            else
            {
                return null;
            }

            if (timeDifference == 0)
            {
                return null;
            }

            // Times are in 1/1024 s units, so two revolutions over 2048 ticks (two seconds) give 2
            // * 1024 * 60 / 2048 = 60 rpm; integer division truncates the result.
            return (revolutionDifference * 1024 * 60) / timeDifference;
        }

        double? CalculateSpeed()
        {
            if (speedQueue.Count < 2)
            {
                return null;
            }

            var revolutions = speedQueue.ToArray();
            var previous = revolutions[0];
            var current = revolutions[1];
            double revolutionDifference;
            double timeDifference;

            if (current.RevolutionCount > previous.RevolutionCount)
            {
                revolutionDifference = current.RevolutionCount - previous.RevolutionCount;
            }
            else
            {
                return null;
            }

            if (current.MeasuredTime > previous.MeasuredTime)
            {
                timeDifference = current.MeasuredTime - previous.MeasuredTime;
            }
            else
            {
                return null;
            }

            if (timeDifference == 0)
            {
                return null;
            }

            // WheelSize is divided by 1000 to give meters; with 2096 and three revolutions over
            // 1536 ticks, 6.288 * 1024 / 1536 = 4.192 m/s.
            double wheel = Profile.SpeedAndCadenceProfile.WheelSize / 1000.0;
            double distance = wheel * revolutionDifference;
            return (distance * 1024.0) / timeDifference;
        }

        double GetDistance(RotationalData speedData)
        {
            return (Profile.SpeedAndCadenceProfile.WheelSize / 1000.0) * speedData.RevolutionCount;
        }
    }

}
