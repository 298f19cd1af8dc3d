/*
 * Presents end-of-session figures for a summary dialog, computing each one on every read from the
 * session's history samples and totals and formatting it with the profile's display units. The
 * heart-rate and speed averages skip samples marked as missing (a zero heart rate or a NaN speed),
 * while cadence averages all samples. A command opens Explorer with the session's file selected.
 */
namespace Dravadex.ViewModel
{
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows.Controls;
    using System.Windows.Input;

    using Dravadex.Devices.SpeedAndCadence;
    using Dravadex.Fx;
    using Dravadex.Model;

    internal sealed class SummaryViewModel : DialogViewModelBase
    {
        private readonly SessionContext sessionContext;

        public SessionContext SessionContext
        {
            get
            {
                return this.sessionContext;
            }
        }

        public string AverageHeartRate
        {
            get
            {
                // Enumerable.Average throws InvalidOperationException when no sample has a nonzero
                // heart rate, and that includes an empty history.
                return string.Format(
                    "{0:F0} {1}",
                    SessionContext.Session.SessionHistory.Where(x => x.CurrentHeartRate != 0).Average(x => x.CurrentHeartRate),
                    "Bpm");
            }
        }


        public string DistanceMeters
        {
            get
            {
                return string.Format("{0:F2} {1}", DisplayUnitsProvider.GetDisplayDistance(SessionContext.Session.TotalDistanceMeters, SessionContext.Profile.ViewProfile), DisplayUnitsProvider.GetDisplayDistanceUnits(SessionContext.Profile.ViewProfile));
            }
        }

        public double AverageCadence
        {
            get
            {
                return SessionContext.Session.SessionHistory.Average(x => x.Cadence);
            }
        }

        public string AverageSpeed
        {
            get
            {
                // NaN speeds are excluded because a single one would make the whole average NaN.
                // Like heart rate, this throws if every sample is NaN.
                var speedMps = SessionContext.Session.SessionHistory.Where(x => !double.IsNaN(x.Speed)).Average(x => x.Speed);
                return string.Format("{0:F2} {1}", DisplayUnitsProvider.GetDisplaySpeed(speedMps, SessionContext.Profile.ViewProfile), DisplayUnitsProvider.GetDisplaySpeedUnits(SessionContext.Profile.ViewProfile));
            }
        }

        public TimeSpan ElapsedTime
        {
            get
            {
                return SessionContext.Session.ElapsedTime;
            }
        }

        public string ElapsedTimeString
        {
            get
            {
                // hh is only the hours component, so 25 hours 3 minutes shows as 01:03:00 and the
                // days are dropped.
                return this.ElapsedTime.ToString(@"hh\:mm\:ss");
            }
        }

        public ICommand ShowInFolderCommand
        {
            get;
            private set;
        }

        public SummaryViewModel(System.Windows.Window ownerView, SessionContext sessionContext)
            : base(ownerView)
        {
            this.sessionContext = sessionContext;

            this.ShowInFolderCommand = new SimpleCommand
            {
                ExecuteDelegate = x => this.ShowInFolder()
            };
        }

        private void ShowInFolder()
        {
            // Explorer's /select switch opens the containing folder with the file highlighted. The
            // path is quoted so that spaces in it do not break the argument.
            Process.Start("explorer.exe", "/select, \"" + this.SessionContext.Session.FileName + "\"");
        }
    }
}
