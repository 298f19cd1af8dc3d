using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Dravadex.Model;
using Xunit;

// Messenger.Default, ANT_SENSORS, XDG_CONFIG_HOME and the current folder are process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dravadex.Tests
{
    /// <summary>
    /// A ride on the ANT stand-in: a temporary folder that is the current folder (where rides are
    /// saved) and the settings folder, a feed file of the sensors in range, and the session context
    /// built on an AntContext as MainWindowViewModel builds it.
    /// </summary>
    internal sealed class Ride : IDisposable
    {
        public readonly string Folder;
        public readonly AntContext AntContext;
        public readonly SessionContext SessionContext;

        public Ride(IEnumerable<string> feed)
        {
            Messenger.Reset();
            Folder = Path.Combine(Path.GetTempPath(), "dravadex-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Environment.CurrentDirectory = Folder;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
            Environment.SetEnvironmentVariable("ANT_SENSORS", Path.Combine(Folder, "sensors.txt"));
            WriteFeed(feed);
            AntContext = new AntContext();
            SessionContext = new SessionContext(AntContext);
        }

        public void WriteFeed(IEnumerable<string> feed)
        {
            File.WriteAllLines(Path.Combine(Folder, "sensors.txt"), feed);
        }

        /// <summary>
        /// Opens the stick and starts the discovery, as MainWindowViewModel.LoadDevice does.
        /// </summary>
        public void Start()
        {
            Assert.True(AntContext.AntDevice.InitializeDevice());
            SessionContext.Initialize();
        }

        public static IEnumerable<string> HeartRate(int bpm, int count)
        {
            return Enumerable.Repeat("120 00 00 00 00 00 00 00 " + bpm.ToString("X2"), count);
        }

        /// <summary>
        /// A speed and cadence sensor from the given line on: each line 4 wheel revolutions in a
        /// second (8.388 m/s on the default 2097 mm wheel) and 3 crank revolutions in two (90 rpm).
        /// </summary>
        public static IEnumerable<string> Riding(int count, int from = 0)
        {
            return Enumerable.Range(from, count).Select(i => SpeedAndCadence(2048 * i, 3 * i, 1024 * i, 4 * i));
        }

        public static string SpeedAndCadence(int cadenceTime, int cadenceRevolutions, int speedTime, int speedRevolutions)
        {
            var values = new[] { cadenceTime, cadenceRevolutions, speedTime, speedRevolutions };
            return "121 " + string.Join(" ", values.SelectMany(v => new[] { v & 0xFF, (v >> 8) & 0xFF }).Select(b => b.ToString("X2")));
        }

        public static void WaitUntil(Func<bool> condition)
        {
            var until = DateTime.Now.AddSeconds(20);
            while (!condition())
            {
                Assert.True(DateTime.Now < until, "timed out");
                Thread.Sleep(50);
            }
        }

        public void Dispose()
        {
            AntContext.Dispose();
        }
    }
}
