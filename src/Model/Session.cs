/*
 * Records a workout by sampling attached sensors once per second and saving the samples as a TCX
 * file. Session owns a System.Timers.Timer whose ticks run on a thread-pool thread. Each tick adds
 * to the elapsed time, turns the speed provider's running distance into a distance increment and a
 * speed, and appends a TrackPointData to the history. TransitionState cycles through Start, Pause
 * and Resume, and Reset returns to the unstarted state. Save passes the history to the TCX
 * serializer, and each TrackPointData converts itself into a Tcx trackpoint with an optional
 * sensor extension element.
 */
namespace Dravadex.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Timers;
    using Properties;
    using Tcx;
    using Timer = System.Timers.Timer;

    /// <summary>
    /// Immutable sample in which null means "not measured". The public getters turn null into 0,
    /// while DistanceMeters keeps null.
    /// </summary>
    internal sealed class
        TrackPointData
    {
        public
            DateTime
            Time { get; private set; }
        public
            uint
            Cadence
        {
            get { return this.cadence ?? 0; }
        }
        public
            uint
            CurrentHeartRate
        {
            get { return this.currentHeartRate ?? 0; }
        }
        public
            float
            Speed
        {
            get { return this.speed ?? 0; }
        }
        public
            uint
            Watts
        {
            get { return this.watts ?? 0; }
        }
        public
            bool
            Running
        {
            get { return false; }
        }
        public
            double?
            DistanceMeters
        {
            get { return this.distanceMeters; }
        }
        /// <summary>
        /// Kept nullable so GetTrackPoint can set the Specified flags from presence rather than
        /// from a zero value.
        /// </summary>
        private readonly uint? currentHeartRate;
        private readonly float? speed;
        private readonly uint? cadence;
        private readonly uint? watts;
        private readonly double? distanceMeters;

        public
            TrackPointData(
                DateTime time,
                uint? currentHeartRate = null,
                float? speed = null,
                double? distanceMeters = null,
                uint? cadence = null,
                uint? watts = null)
        {
            this.currentHeartRate = currentHeartRate;
            this.speed = speed;
            this.distanceMeters = distanceMeters;
            this.cadence = cadence;
            this.watts = watts;
            this.Time = time;
        }

        public
            Trackpoint_t
            GetTrackPoint()
        {
            // Heart rate is always written, and a missing reading becomes 0. The byte casts keep
            // only the low 8 bits, so 300 becomes 44.
            var point = new Trackpoint_t
                                {
                                    Time = this.Time,

                                    HeartRateBpm = new HeartRateInBeatsPerMinute_t { Value = (byte)this.CurrentHeartRate },
                                    Cadence = (byte)(this.cadence ?? 0),
                                    CadenceSpecified = this.cadence != null,
                                    DistanceMetersSpecified = this.DistanceMeters != null,
                                    DistanceMeters = this.DistanceMeters ?? 0
                                };
            // An Extensions object with an empty list is attached even when no extension element
            // is added.
            point.Extensions = new Extensions_t();
            point.Extensions.Any = new List<System.Xml.XmlElement>();
            // Cadence alone does not add the extension; only speed or watts does.
            if (this.speed != null
                || this.watts != null)
            {
                point.Extensions.Any.Add(
                    this.CreateSensorExtension());
            }

            return point;
        }

        private
            System.Xml.XmlElement
            CreateSensorExtension()
        {
            // The cadence sensor is always marked Bike. Speed and Watts are flagged from presence,
            // so absent ones are left out of the serialized element. Watts above 65535 wrap in the
            // ushort cast.
            var extension = new ActivityTrackpointExtension_t
                              {
                                  CadenceSensor = CadenceSensorType_t.Bike,
                                  CadenceSensorSpecified = true,

                                  // optional elements
                                  SpeedSpecified = this.speed != null,
                                  Speed = this.speed ?? 0,

                                  // optional elements
                                  WattsSpecified = this.watts != null,
                                  Watts = (ushort)(this.watts ?? 0)
                              };

            // create xml element from ActivityTrackpointExtension serialization result
            return extension.Serialize().ToXmlElement();
        }
    }

    /// <summary>
    /// Represents recorded session, collects sample data received in arbitrary dates, assigns each piece with current date, 
    /// can save all data as TCX file.
    /// </summary>
    internal sealed class
        Session : global::Dravadex.Fx.ObservableObject
    {
        /// <summary>
        /// Timer that triggers other input data collection.
        /// </summary>
        private
            Timer
            collectionTimer;

        /// <summary>
        /// The providers are optional. Each tick reads whichever are set, so one can be attached or
        /// replaced while the session runs.
        /// </summary>
        private
            IHeartRateProvider
            heartRateProvider;

        private
            ISpeedProvider
            speedProvider;

        private
            ICadenceProvider
            cadenceProvider;

        /// <summary>
        /// Created lazily through SessionHistory. It is written on the timer thread and read or
        /// cleared by Save, Start and Reset.
        /// </summary>
        private
            List<TrackPointData>
            sessionHistory;

        /// <summary>
        /// Grows only inside ticks, by the time since lastCollectionTime.
        /// </summary>
        private
            TimeSpan
            elapsedTime;

        public
            TimeSpan
            ElapsedTime
        {
            get { return this.elapsedTime; }
            private set
            {
                this.SetAndNotify(ref this.elapsedTime, value, () => this.ElapsedTime);
            }
        }

        /// <summary>
        /// Baseline for the next tick's elapsed-time increment. Start and Resume reset it so that
        /// idle time is not counted.
        /// </summary>
        private
            DateTime
            lastCollectionTime;

        /// <summary>
        /// Start assigns this field directly without notification, then relies on UpdateState to
        /// announce it.
        /// </summary>
        private
            bool
            started;

        private
            DateTime
            startTime = DateTime.MinValue;

        /// <summary>
        /// A NaN distance means there is no baseline yet, so the next reading only sets the
        /// baseline and adds no distance.
        /// </summary>
        private
            TemporalDistance
            lastDistance;

        public
            bool
            Started
        {
            get { return this.started; }
            private set
            {
                this.SetAndNotify(ref this.started, value, () => this.Started);
            }
        }

        /// <summary>
        /// Derived from the timer, so it is also true before the first Start; Started tells those
        /// cases apart.
        /// </summary>
        public
            bool
            Paused
        {
            get { return !this.collectionTimer.Enabled; }
        }

        /// <summary>
        /// Date and Time when session data collection has been started.
        /// </summary>
        public
            DateTime
            StartTime
        {
            get { return this.startTime; }
            set
            {
                this.SetAndNotify(ref this.startTime, value, () => this.StartTime);
            }
        }

        /// <summary>
        /// Automatically generated file name.
        /// </summary>
        public
            string
            FileName
        {
            // Day and month without leading zeros, a four-digit year, then 24-hour time to the
            // second. Sessions started in the same second get the same name.
            get { return this.StartTime.ToString("d-M-yyyy-HHmmss") + Resources.TcxExtension; }
        }

        /// <summary>
        /// Start does not zero this; only Reset does.
        /// </summary>
        public
            double
            TotalDistanceMeters { get; private set; }

        /// <summary>
        /// Trackpoint collection, created on first access.
        /// </summary>
        internal
            List<TrackPointData>
            SessionHistory
        {
            get { return this.sessionHistory ?? (this.sessionHistory = new List<TrackPointData>()); }
        }

        /// <summary>
        /// Initializes data collection timer to 1 s collection interval.
        /// </summary>
        public
            Session()
        {
            // The timer is created stopped. It repeats every 1000 ms once started.
            this.lastDistance = new TemporalDistance(DateTime.Now, double.NaN);
            this.elapsedTime = new TimeSpan();
            this.collectionTimer = new Timer(1000);
            this.collectionTimer.Elapsed += this.CollectionTimerOnElapsed;
        }

        /// <summary>
        /// Adds heart-rate monitor to Session.
        /// </summary>
        /// <param name="device">Initialized device.</param>
        public
            void
            AddHeartRateMonitor(
            IHeartRateProvider device)
        {
            this.heartRateProvider = device;
        }

        public
            void
            AddCadence(
            ICadenceProvider device)
        {
            this.cadenceProvider = device;
        }

        public
            void
            AddSpeed(
            ISpeedProvider device)
        {
            this.speedProvider = device;
        }

        /// <summary>
        /// Saves session results under the generated file name as Tcx trackpoint data and additional sensor data though solution Extension.
        /// </summary>
        public
            void
            Save()
        {
            // Writes a snapshot of the history taken at the time of the call.
            TcxSerializer.WriteToFile(this.FileName, this.SessionHistory.ToArray());
        }

        /// <summary>
        /// Handles session start: resets stopwatch, starts it and collecting session data.
        /// </summary>
        public
            void
            Start()
        {
            // lastCollectionTime equals StartTime, so the first tick adds about one second.
            // ElapsedTime and TotalDistanceMeters are not cleared here.
            this.started = true;
            this.StartTime = DateTime.Now;
            this.lastCollectionTime = this.StartTime;
            this.SessionHistory.Clear();
            this.collectionTimer.Start();
            this.UpdateState();
        }

        public
            void
            Reset()
        {
            // Pausing first stops the timer before the shared state is cleared. Started = false
            // makes the next TransitionState call Start.
            this.Pause();
            this.SessionHistory.Clear();
            this.TotalDistanceMeters = 0;
            this.lastDistance = new TemporalDistance(DateTime.Now, double.NaN);
            this.StartTime = DateTime.Now;
            this.ElapsedTime = new TimeSpan();
            this.Started = false;
            this.UpdateState();
        }

        /// <summary>
        /// Handles Stop or simple pause: pauses stopwatch, stops timer and clears last distance.
        /// </summary>
        public
            void
            Pause()
        {
            // Dropping the distance baseline keeps distance covered while paused out of the total,
            // and keeps speed from being averaged over the pause.
            this.collectionTimer.Stop();
            this.lastDistance = new TemporalDistance(DateTime.Now, double.NaN);
            this.UpdateState();
        }

        private
            void
            UpdateState()
        {
            // Paused has no setter, so its change must be raised by hand after every timer start
            // or stop.
            this.OnPropertyChanged(
                () => this.Started);
            this.OnPropertyChanged(
                () => this.Paused);
        }

        private
            void
            CollectionTimerOnElapsed(
            object sender,
            ElapsedEventArgs elapsedEventArgs)
        {
            // Elapsed time grows by the wall-clock gap since the previous tick or resume, about
            // one second per tick.
            DateTime dateTime = DateTime.Now;
            this.ElapsedTime = dateTime.Subtract(this.lastCollectionTime) + this.ElapsedTime;
            this.lastCollectionTime = dateTime;

            float speed = float.NaN;
            if (this.speedProvider != null)
            {
                TemporalDistance current = this.speedProvider.TotalDistanceMeters;
                // The trackpoint is stamped with the provider's measurement time, not the tick
                // time.
                dateTime = current.DateTime;
                TimeSpan span = current.DateTime.Subtract(this.lastDistance.DateTime);
                // With a baseline of 100 m and a reading of 112 m two seconds later, trackLen is
                // 12, the total grows by 12 and the speed is 6 m/s.
                if (!double.IsNaN(this.lastDistance.Distance))
                {
                    double trackLen = current.Distance - this.lastDistance.Distance;
                    // A decreasing reading adds nothing and leaves speed as NaN. The baseline
                    // still moves to the new reading, so counting continues from there.
                    if (trackLen >= 0)
                    {
                        this.TotalDistanceMeters += trackLen;
                        speed = (float)(trackLen / span.TotalSeconds);
                    }
                }

                this.lastDistance = current;
            }

            // A missing provider yields 0 rather than null, so every trackpoint from a session
            // carries cadence, distance and the speed extension. On the first tick after the
            // baseline is dropped, speed is NaN, which is still a non-null value.
            this.SessionHistory.Add(
                new TrackPointData(
                    dateTime,
                    this.heartRateProvider == null ? 0 : this.heartRateProvider.CurrentHeartRate,
                    this.speedProvider == null ? 0 : speed,
                    this.speedProvider == null ? 0 : this.TotalDistanceMeters,
                    this.cadenceProvider == null ? 0 : this.cadenceProvider.Cadence));
        }

        /// <summary>
        /// Toggles stopwatch state (paused / running).
        /// </summary>
        public
            void
            TransitionState()
        {
            // Unstarted goes to Start, running goes to Pause, and paused goes to Resume.
            if (!this.Started)
            {
                this.Start();
            }
            else
                if (!this.Paused)
                {
                    this.Pause();
                }
                else
                {
                    this.Resume();
                }

            // Resume raises no notifications itself, so this call covers it.
            this.UpdateState();
        }

        private
            void
            Resume()
        {
            // Restarting the elapsed baseline here keeps paused time out of ElapsedTime.
            // lastDistance is already NaN from Pause, so the first tick sets a new baseline.
            this.lastCollectionTime = DateTime.Now;
            this.collectionTimer.Start();
        }
    }
}
