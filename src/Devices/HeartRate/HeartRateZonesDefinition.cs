using System.Linq;

namespace Dravadex.Devices.HeartRate
{
    /// <summary>
    /// Five heart-rate zones bounded at 50, 60, 70, 80, 90 and 100 % of the maximum heart rate.
    /// </summary>
    internal sealed class HeartRateZonesDefinition
    {
        private readonly float[] bounds;

        private HeartRateZonesDefinition(float[] bounds)
        {
            this.bounds = bounds;
        }

        public static HeartRateZonesDefinition FromMaxHeartRate(int maxHeartRate)
        {
            return new HeartRateZonesDefinition(new[] { 50, 60, 70, 80, 90, 100 }.Select(percent => maxHeartRate * percent / 100f).ToArray());
        }

        /// <summary>
        /// The zone's number plus how far the rate has gone through it: with a maximum of 200,
        /// 150 bpm gives 3.5. Below the first zone it is 0.
        /// </summary>
        public float CalculateZone(uint heartRate)
        {
            if (heartRate < this.bounds[0])
            {
                return 0;
            }

            int zone = 1;
            while (zone < this.bounds.Length - 1 && heartRate >= this.bounds[zone])
            {
                zone++;
            }

            return zone + (heartRate - this.bounds[zone - 1]) / (this.bounds[zone] - this.bounds[zone - 1]);
        }
    }
}
