/*
 * Data-contract settings for which readings the view shows and which display units it uses; every
 * flag defaults to true and the units default to metric.
 */
using System.Runtime.Serialization;

namespace Dravadex.Model
{
    [DataContract]
    internal class ViewProfile : IViewProfile
    {
        public ViewProfile()
        {
            SetDefaults();
        }

        #region IViewProfile Members

        [DataMember]
        public bool ShowHeartRate { get; set; }

        [DataMember]
        public bool ShowDistance { get; set; }

        [DataMember]
        public bool ShowSpeed { get; set; }

        [DataMember]
        public bool ShowComputedPower { get; set; }

        [DataMember]
        public bool ShowCadence { get; set; }

        [DataMember]
        public DisplayUnits Units { get; set; }

        [DataMember]
        public bool ShowHeartRateZone { get; set; }

        #endregion

        /// <summary>
        /// DataContractSerializer does not run constructors, so the defaults are set here before
        /// members are read. A member missing from stored data then keeps its default instead of
        /// false or zero.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            SetDefaults();
        }

        private void SetDefaults()
        {
            ShowHeartRate = true;
            ShowDistance = true;
            ShowSpeed = true;
            ShowComputedPower = true;
            ShowCadence = true;
            ShowHeartRateZone = true;

            Units = DisplayUnits.Metric;
        }
    }
}
