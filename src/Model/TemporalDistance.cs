/*
 * Immutable pair of a point in time and a distance value.
 */
namespace Dravadex.Model
{
    using System;

    public struct TemporalDistance
    {
        public readonly DateTime DateTime;

        public readonly double Distance;

        public TemporalDistance(DateTime dateTime, double distance)
        {
            this.DateTime = dateTime;
            this.Distance = distance;
        }
    }
}
