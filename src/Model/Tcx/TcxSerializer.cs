/*
 * Writes a recorded ride to a TCX file: one database with an application author, holding one
 * biking activity with a single lap built from all track points. WriteToFile is the entry point;
 * the other methods build the nested objects it saves.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Dravadex.Devices.SpeedAndCadence;
using Dravadex.Properties;

namespace Dravadex.Model.Tcx
{
    internal static class TcxSerializer
    {
        static string AuthorString
        {
            get 
            {
                // The author name is the product name and version from the executing assembly's
                // file version resource, joined with no separator.
                var assemblyFileVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                return assemblyFileVersion.ProductName + assemblyFileVersion.ProductVersion;
            }
        }

        internal static void WriteToFile(string fileName, IEnumerable<TrackPointData> dataSet)
        {
            var tcx = CreateDatabase();
            tcx.Activities.Activity.Add(CreateActivity(dataSet));
            tcx.SaveToFile(fileName);
        }

        #region Db init

        static Activity_t CreateActivity(IEnumerable<TrackPointData> data)
        {
            var activityLap = new ActivityLap_t();
            // Materialized once for the average, the track loop and the final distance; an empty
            // sequence makes First and Last throw InvalidOperationException.
            var datalist = data as List<TrackPointData> ?? data.ToList();
            // Lap duration is the span between the first and last samples, e.g. 10:00:00 to
            // 10:45:30 gives 2730 seconds.
            activityLap.TotalTimeSeconds = data.Last().Time.Subtract(data.First().Time).TotalSeconds;
            activityLap.StartTime = data.First().Time;
            // The mean heart rate is cast to byte, dropping any fraction, so 142.7 becomes 142.
            activityLap.AverageHeartRateBpm = new HeartRateInBeatsPerMinute_t() 
            { 
                Value = (byte) datalist.Average(o => o.CurrentHeartRate) 
            };

            activityLap.Track = new List<Trackpoint_t>();
            foreach (var trackPoint in datalist)
            {
                activityLap.Track.Add(trackPoint.GetTrackPoint());
            }

            // Lap distance is the last sample's DistanceMeters, or 0 when that sample has none.
            activityLap.DistanceMeters = datalist.Last().DistanceMeters ?? 0;

            // The activity Id is the time of writing, not the lap start time.
            return new Activity_t()
                               {
                                   Lap = new List<ActivityLap_t>() { activityLap },
                                   Id = DateTime.Now,
                                   Sport = Sport_t.Biking
                               };
        }

        static TrainingCenterDatabase_t CreateDatabase()
        {
            return new TrainingCenterDatabase_t
                       {
                           Activities = new ActivityList_t() { Activity = new List<Activity_t>() },
                           Author = CreateAuthorNode()
                       };
        }

        static AbstractSource_t CreateAuthorNode()
        {
            return new Application_t()
                       {
                           Name = AuthorString,
                           LangID = Resources.AuthorLanguageId,
                       };
        }

        #endregion
    }
}
