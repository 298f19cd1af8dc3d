using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Dravadex.Devices.ComputedPower;
using Dravadex.Devices.Distance;
using Dravadex.Devices.HeartRate;
using Dravadex.Devices.SpeedAndCadence;
using Dravadex.Fx;
using Dravadex.Model;
using Dravadex.Model.Settings;
using Dravadex.ViewModel;
using Xunit;

namespace Dravadex.Tests
{
    /// <summary>
    /// One test a job, through the program's own joins on the ANT stand-in.
    /// </summary>
    public class JobTests
    {
        private const double SpeedMetersSecond = 2.097 * 4;

        [Fact]
        public void HeartRateShowsTheFeedOnceFound()
        {
            using (var ride = new Ride(Ride.HeartRate(72, 200)))
            {
                ride.Start();
                var heartRate = new HeartRateDeviceViewModel(ride.SessionContext);

                Assert.Null(heartRate.HeartRate);
                Ride.WaitUntil(() => heartRate.HeartRate == 72);
            }
        }

        [Fact]
        public void HeartRateZoneComesFromTheMaximumHeartRate()
        {
            using (var ride = new Ride(Ride.HeartRate(150, 200)))
            {
                ride.SessionContext.Profile.AthleteProfile.MaxHeartRate = 200;
                ride.Start();
                var zone = new HeartRateZoneViewModel(ride.SessionContext);

                Ride.WaitUntil(() => zone.HeartRateZone == 3.5f);
            }
        }

        [Fact]
        public void SpeedFollowsTheWheelSizeAndTheUnits()
        {
            using (var ride = new Ride(Ride.Riding(200)))
            {
                ride.Start();
                var speed = new SpeedDeviceViewModel(ride.SessionContext);

                Ride.WaitUntil(() => speed.Speed != null && Math.Abs(speed.Speed.Value - SpeedMetersSecond * 3.6) < 0.001);
                Assert.Equal("Kph", speed.Units);

                ride.SessionContext.Profile.ViewProfile.Units = DisplayUnits.Imperial;
                Assert.Equal(SpeedMetersSecond * 2.23694, speed.Speed.Value, 3);
                Assert.Equal("Mph", speed.Units);
            }
        }

        [Fact]
        public void CadenceShowsTheCrankRate()
        {
            using (var ride = new Ride(Ride.Riding(200)))
            {
                ride.Start();
                var cadence = new CadenceDeviceViewModel(ride.SessionContext);

                Ride.WaitUntil(() => cadence.Cadence == 90);
            }
        }

        [Fact]
        public void DistanceShowsWhatTheSessionRecorded()
        {
            using (var ride = new Ride(Ride.Riding(200)))
            {
                ride.Start();
                var distance = new DistanceViewModel(ride.SessionContext);
                var session = ride.SessionContext.Session;

                session.Start();
                Ride.WaitUntil(() => session.TotalDistanceMeters > 0);
                session.Pause();
                Thread.Sleep(100);

                Assert.Equal(session.TotalDistanceMeters / 1000, distance.Distance);
                Assert.Equal("Km", distance.Units);
            }
        }

        [Fact]
        public void ComputedPowerComesFromTheSpeed()
        {
            using (var ride = new Ride(Ride.Riding(200)))
            {
                ride.Start();
                var power = new ComputedPowerViewModel(ride.SessionContext);

                Ride.WaitUntil(() => power.ComputedPower == 229);
            }
        }

        [Fact]
        public void DiscoveryFindsEachSensorAndSearchesAgainWhenItLeaves()
        {
            using (var ride = new Ride(Ride.HeartRate(72, 8)))
            {
                ride.Start();
                var heartRate = new HeartRateDeviceViewModel(ride.SessionContext);
                var cadence = new CadenceDeviceViewModel(ride.SessionContext);

                Ride.WaitUntil(() => heartRate.HeartRate == 72);
                Ride.WaitUntil(() => heartRate.HeartRate == null);
                Assert.Null(cadence.Cadence);

                ride.WriteFeed(Ride.HeartRate(80, 200).Concat(Ride.Riding(200)));
                Ride.WaitUntil(() => heartRate.HeartRate == 80 && cadence.Cadence == 90);
            }

            using (var ride = new Ride(Ride.HeartRate(72, 200)))
            {
                Assert.True(ride.AntContext.AntDevice.InitializeDevice());
                File.Delete(Path.Combine(ride.Folder, "sensors.txt"));
                ride.SessionContext.Initialize();
                var heartRate = new HeartRateDeviceViewModel(ride.SessionContext);

                Thread.Sleep(500);
                ride.WriteFeed(Ride.HeartRate(72, 200));
                Ride.WaitUntil(() => heartRate.HeartRate == 72);
            }

            Environment.SetEnvironmentVariable("ANT_SENSORS", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
            Assert.False(new AntContext().AntDevice.InitializeDevice());
        }

        [Fact]
        public void RecordingStartsPausesResumesAndResets()
        {
            using (var ride = new Ride(Ride.Riding(200)))
            {
                var recording = new SessionViewModel(ride.SessionContext);
                Assert.Equal(SessionState.Ready, recording.SessionState);

                recording.StateChangeCommand.Execute(null);
                Assert.Equal(SessionState.Started, recording.SessionState);
                Ride.WaitUntil(() => recording.SessionTimeElapsedString == "00:00:02");
                Assert.False(recording.ResetCommand.CanExecute(null));

                recording.StateChangeCommand.Execute(null);
                Assert.Equal(SessionState.Paused, recording.SessionState);
                var paused = recording.Session.ElapsedTime;
                Thread.Sleep(1500);
                Assert.Equal(paused, recording.Session.ElapsedTime);

                recording.StateChangeCommand.Execute(null);
                Assert.Equal(SessionState.Started, recording.SessionState);
                Ride.WaitUntil(() => recording.Session.ElapsedTime > paused);

                recording.StateChangeCommand.Execute(null);
                Assert.True(recording.ResetCommand.CanExecute(null));
                recording.ResetCommand.Execute(null);
                Assert.Equal(SessionState.Ready, recording.SessionState);
                Assert.Equal("00:00:00", recording.SessionTimeElapsedString);
                Assert.Empty(recording.Session.SessionHistory);
            }
        }

        [Fact]
        public void SavingWritesTheRideAndOpensTheSummary()
        {
            using (var ride = new Ride(Ride.HeartRate(72, 200).Concat(Ride.Riding(200))))
            {
                ride.Start();
                var recording = new SessionViewModel(ride.SessionContext);
                NotificationMessage<SessionContext> complete = null;
                Messenger.Default.Register<NotificationMessage<SessionContext>>(this, message => complete = message);
                var session = ride.SessionContext.Session;
                Ride.WaitUntil(() => ride.SessionContext.GetHeartRateProvider().CurrentHeartRate == 72 && ride.SessionContext.GetCadenceProvider().Cadence == 90);

                recording.StateChangeCommand.Execute(null);
                Ride.WaitUntil(() => session.SessionHistory.Count >= 3);
                recording.StateChangeCommand.Execute(null);
                Thread.Sleep(100);
                recording.SaveCommand.Execute(null);

                Assert.Same(ride.SessionContext, complete.Content);
                Assert.Equal(Messages.SessionCompleteMessageString, complete.Notification);
                XNamespace tcx = "http://www.garmin.com/xmlschemas/TrainingCenterDatabase/v2";
                XNamespace tpx = "http://www.garmin.com/xmlschemas/ActivityExtension/v2";
                var points = XDocument.Load(Path.Combine(ride.Folder, session.FileName)).Descendants(tcx + "Trackpoint").ToList();
                Assert.Equal(session.SessionHistory.Count, points.Count);
                var last = points.Last();
                var recorded = session.SessionHistory.Last();
                Assert.Equal(recorded.Time, (DateTime)last.Element(tcx + "Time"));
                Assert.Equal("72", last.Element(tcx + "HeartRateBpm").Element(tcx + "Value").Value);
                Assert.Equal("90", last.Element(tcx + "Cadence").Value);
                Assert.Equal(session.TotalDistanceMeters, (double)last.Element(tcx + "DistanceMeters"));
                Assert.Equal(recorded.Speed, (double)last.Descendants(tpx + "Speed").Single(), 3);
            }
        }

        [Fact]
        public void SettingsAreEditedOnACopyAndSaved()
        {
            using (var ride = new Ride(Ride.Riding(200)))
            {
                ride.Start();
                var live = ride.SessionContext.Profile;
                var recording = new SessionViewModel(ride.SessionContext);
                var speed = new SpeedDeviceViewModel(ride.SessionContext);
                var raised = new System.Collections.Generic.List<string>();
                speed.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);
                IProfile copy = null;
                Messenger.Default.Register<NotificationMessage<IProfile>>(this, message =>
                {
                    if (message.Notification == Messages.EditSettingsMessageString)
                        copy = message.Content;
                });

                recording.EditSettingsCommand.Execute(null);
                Assert.NotSame(live, copy);
                var settings = new EditSettingsViewModel(copy);
                Assert.Equal("700x23", settings.WheelSize.DisplayName);
                settings.WheelSize = settings.WheelSizeProvider.WheelSizes.Single(size => size.DisplayName == "700x25");
                settings.UnitFormatImperial = true;
                Assert.False(settings.UnitFormatMetric);
                Assert.False(settings.IsCustomWheelSize);
                Assert.Equal(2105, copy.SpeedAndCadenceProfile.WheelSize);
                Assert.Equal(2097, live.SpeedAndCadenceProfile.WheelSize);

                settings.Save.Execute(null);
                Assert.Same(copy, ride.SessionContext.Profile);
                Assert.Equal("Mph", speed.Units);
                Assert.Contains("Units", raised);
                Assert.Equal(2105, ProfileSerializer.Load().SpeedAndCadenceProfile.WheelSize);

                recording.EditSettingsCommand.Execute(null);
                copy.SpeedAndCadenceProfile.WheelSize = 2000;
                var custom = new EditSettingsViewModel(copy);
                Assert.True(custom.IsCustomWheelSize);
                Assert.Equal("Custom", custom.WheelSize.DisplayName);
                custom.UnitFormatMetric = true;
                custom.Cancel.Execute(null);
                Assert.Equal(DisplayUnits.Imperial, ride.SessionContext.Profile.ViewProfile.Units);
                Assert.Equal(2105, ride.SessionContext.Profile.SpeedAndCadenceProfile.WheelSize);
                GC.KeepAlive(recording);
            }
        }

        [Fact]
        public void TheSavedProfileIsLoadedAtStart()
        {
            using (var ride = new Ride(Enumerable.Empty<string>()))
            {
                Assert.Equal("Default Profile", ride.SessionContext.Profile.AthleteProfile.Name);

                var athlete = (AthleteProfile)ride.SessionContext.Profile.AthleteProfile;
                athlete.Name = "Rider";
                athlete.Age = 41;
                athlete.Weight = 70;
                ProfileSerializer.Save(ride.SessionContext.Profile);
                var loaded = (AthleteProfile)new SessionContext(ride.AntContext).Profile.AthleteProfile;
                Assert.Equal("Rider", loaded.Name);
                Assert.Equal(41, loaded.Age);
                Assert.Equal(70, loaded.Weight);

                File.WriteAllText(Path.Combine(ProfileSerializer.SettingsDirectory.FullName, "profile.xml"), "<broken");
                Assert.Equal("Default Profile", new SessionContext(ride.AntContext).Profile.AthleteProfile.Name);
            }
        }
    }
}
