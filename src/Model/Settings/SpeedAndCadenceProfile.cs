/*
 * Data-contract settings record holding the wheel size.
 */
namespace Dravadex.Model.Settings
{
    using System.Runtime.Serialization;

    [DataContract]
    internal sealed class SpeedAndCadenceProfile : ISpeedAndCadenceProfile
    {
        private int wheelSize;

        [DataMember]
        public int WheelSize
        {
            get
            { 
                return this.wheelSize;
            }

            set
            {
                this.wheelSize = value;
            }
        }

        public SpeedAndCadenceProfile()
        {
            // Default used for new profiles; deserialization skips this constructor, so stored
            // values are kept.
            this.WheelSize = 2097;
        }

        public SpeedAndCadenceProfile(int wheelSize)
        {
            // Writes the field directly, with the same effect as the setter.
            this.wheelSize = wheelSize;
        }
    }
}
