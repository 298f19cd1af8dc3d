using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Dravadex.Devices.HeartRate;
using Dravadex.Devices.SpeedAndCadence;
using Dravadex.Model;
using Dravadex.Model.Settings;
using Dravadex.Model.Tcx;
using Xunit;

namespace Dravadex.Tests
{
    /// <summary>
    /// The rules that the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void ACounterThatDoesNotAdvanceKeepsSpeedAndCadenceUntilTheWheelAndCrankHaveStopped()
        {
            var stopped = Enumerable.Range(3, 30).Select(i => Ride.SpeedAndCadence(2048 * i, 6, 1024 * i, 8));
            using (var ride = new Ride(Ride.Riding(3).Concat(stopped)))
            {
                ride.Start();
                var sensor = (ISpeedAndCadenceProvider)ride.SessionContext.GetSpeedProvider();

                // Once cadence first reaches 90, a further 1.5 s of unchanged counters must not
                // drop it yet. Only later does it fall to zero.
                Ride.WaitUntil(() => sensor.Cadence == 90);
                Thread.Sleep(1500);

                Assert.Equal(90u, sensor.Cadence);
                // The feed has 4 wheel revolutions per 1024 time units on the 2097 mm wheel, so 4
                // × 2.097 = 8.388 m/s.
                Assert.Equal(2.097 * 4, sensor.InstantSpeedMetersSecond, 6);
                Ride.WaitUntil(() => sensor.Cadence == 0 && sensor.InstantSpeedMetersSecond == 0);
            }
        }

        [Fact]
        public void SessionSkipsADropInDistanceAndAPauseDropsTheBaseline()
        {
            var sensor = new SpeedSensor(100, 150, 120, 140);
            var session = new Session();
            session.AddSpeed(sensor);

            session.Start();
            // The reads run 100, 150, 120, 140. The first is the baseline, 150 adds 50, the drop
            // to 120 adds nothing and 140 adds 20, giving the 70 below. Later reads repeat 140 and
            // add 0.
            Ride.WaitUntil(() => session.SessionHistory.Count >= 4);
            session.Pause();
            Assert.Equal(70, session.TotalDistanceMeters);
            // The first history point has no earlier reading to take a speed from, so its speed is
            // NaN.
            Assert.True(float.IsNaN(session.SessionHistory[0].Speed));
            Assert.True(session.SessionHistory[1].Speed > 0);

            var count = session.SessionHistory.Count;
            sensor.Add(1000, 1010);
            // On resuming, 1000 becomes the new baseline instead of counting 860 m from 140, and
            // 1010 then adds 10, so the total reaches 80.
            session.TransitionState();
            Ride.WaitUntil(() => session.SessionHistory.Count >= count + 2);
            session.Pause();
            Assert.Equal(80, session.TotalDistanceMeters);
        }

        [Fact]
        public void TheLapHoldsTheTimeTheLastDistanceAndTheAverageHeartRate()
        {
            var start = new DateTime(2026, 5, 1, 10, 0, 0);
            var points = new[]
            {
                new TrackPointData(start, 140, 5f, 0, 80),
                new TrackPointData(start.AddSeconds(30), 143),
                new TrackPointData(start.AddSeconds(2730), 145, 6f, 1234.5, 85)
            };
            var fileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".tcx");

            TcxSerializer.WriteToFile(fileName, points);

            XNamespace tcx = "http://www.garmin.com/xmlschemas/TrainingCenterDatabase/v2";
            var lap = XDocument.Load(fileName).Descendants(tcx + "Lap").Single();
            File.Delete(fileName);
            Assert.Equal(start, (DateTime)lap.Attribute("StartTime"));
            // 2730 s is the last point's time minus the first point's time.
            Assert.Equal(2730, (double)lap.Element(tcx + "TotalTimeSeconds"));
            Assert.Equal(1234.5, (double)lap.Element(tcx + "DistanceMeters"));
            // (140 + 143 + 145) / 3 = 142.67, which is written as 142.
            Assert.Equal("142", lap.Element(tcx + "AverageHeartRateBpm").Element(tcx + "Value").Value);
            // The second point was built with a heart rate only, so it gets no cadence, no
            // distance and an empty Extensions element.
            var bare = lap.Descendants(tcx + "Trackpoint").ElementAt(1);
            Assert.Null(bare.Element(tcx + "Cadence"));
            Assert.Null(bare.Element(tcx + "DistanceMeters"));
            Assert.Empty(bare.Element(tcx + "Extensions").Elements());
        }

        [Fact]
        public void DisplayUnitsConvertSpeedAndDistanceWithTheirLabels()
        {
            var view = new ViewProfile();
            // A new ViewProfile is metric, so 10 m/s × 3.6 = 36 km/h. A null speed shows as 0.
            Assert.Equal(36, DisplayUnitsProvider.GetDisplaySpeed(10, view), 6);
            Assert.Equal(1.5, DisplayUnitsProvider.GetDisplayDistance(1500, view), 6);
            Assert.Equal("Kph", DisplayUnitsProvider.GetDisplaySpeedUnits(view));
            Assert.Equal("Km", DisplayUnitsProvider.GetDisplayDistanceUnits(view));
            Assert.Equal(0, DisplayUnitsProvider.GetDisplaySpeed(null, view));

            view.Units = DisplayUnits.Imperial;
            // 10 m/s / 0.44704 = 22.3694 mph, and 1609.344 m is one mile.
            Assert.Equal(22.3694, DisplayUnitsProvider.GetDisplaySpeed(10, view), 4);
            Assert.Equal(1, DisplayUnitsProvider.GetDisplayDistance(1609.344, view), 4);
            Assert.Equal("Mph", DisplayUnitsProvider.GetDisplaySpeedUnits(view));
            Assert.Equal("Mi", DisplayUnitsProvider.GetDisplayDistanceUnits(view));
        }

        [Theory]
        [InlineData(99u, 0f)]
        [InlineData(100u, 1f)]
        [InlineData(150u, 3.5f)]
        [InlineData(180u, 5f)]
        public void HeartRateZonesStartAtHalfTheMaximum(uint heartRate, float zone)
        {
            // With a maximum of 200, these cases fit zone = 1 + (rate − 100) / 20 from half the
            // maximum up, and 0 below it. So 150 gives 3.5 and 180 gives 5.
            Assert.Equal(zone, HeartRateZonesDefinition.FromMaxHeartRate(200).CalculateZone(heartRate));
        }

        /// <summary>
        /// A speed sensor whose distance counter reads the given values in turn, then keeps the last.
        /// </summary>
        private sealed class SpeedSensor : ISpeedProvider
        {
            /// <summary>
            /// Locked because the test adds values while the started session reads them.
            /// </summary>
            private readonly Queue<double> distances = new Queue<double>();
            private double last;

            public SpeedSensor(params double[] distances)
            {
                Add(distances);
            }

            public void Add(params double[] values)
            {
                lock (distances)
                    foreach (var value in values)
                        distances.Enqueue(value);
            }

            public bool Searching => false;

            public double InstantSpeedMetersSecond => 0;

            public TemporalDistance TotalDistanceMeters
            {
                get
                {
                    lock (distances)
                        last = distances.Count > 0 ? distances.Dequeue() : last;
                    return new TemporalDistance(DateTime.Now, last);
                }
            }

            public void SearchingChanged(bool searching)
            {
            }
        }
    }
}
