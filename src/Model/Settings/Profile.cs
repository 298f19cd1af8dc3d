/*
 * Groups the athlete, bike, view and computed-power settings behind IProfile and maps them to a
 * data contract. Athlete, Bike and View are serialized by name, while the computed-power settings
 * have no DataMember and so always come from defaults.
 */
using System.Runtime.Serialization;

namespace Dravadex.Model.Settings
{
    /// <summary>
    /// Holds the profile settings.
    /// </summary>
    [DataContract]
    internal sealed class Profile : IProfile
    {

        /// <summary>
        /// Gets the athlete profile settings
        /// </summary>
        public IAthleteProfile AthleteProfile
        {
            get { return athleteProfile; }
        }

        [DataMember(Name = "Athlete")]
        AthleteProfile athleteProfile;

        /// <summary>
        /// Gets the view profile settings
        /// </summary>
        public IViewProfile ViewProfile
        {
            get { return viewProfile; }
        }

        /// <summary>
        /// Gets the Computed Power settings
        /// </summary>
        public IComputedPowerProfile ComputedPowerProfile
        {
            get { return computedPowerProfile; }
        }

        /// <summary>
        /// Gets the speed and cadence profile settings
        /// </summary>
        public ISpeedAndCadenceProfile SpeedAndCadenceProfile
        {
            get { return speedAndCadenceProfile; }
        }

        [DataMember(Name = "Bike")]
        SpeedAndCadenceProfile speedAndCadenceProfile;

        /// <summary>
        /// Without a DataMember this field is neither written nor read, so after a load its values
        /// are those of a new ComputedPowerProfile.
        /// </summary>
        ComputedPowerProfile computedPowerProfile;

        [DataMember(Name = "View")]
        ViewProfile viewProfile;

        public Profile()
        {
            athleteProfile = new AthleteProfile();
            speedAndCadenceProfile = new SpeedAndCadenceProfile();
            computedPowerProfile = new ComputedPowerProfile();
            viewProfile = new ViewProfile();
        }

        /// <summary>
        /// The data contract serializer does not run the constructor, so this sets every field to a
        /// default before members are read; members missing from the stored data keep those
        /// defaults.
        /// </summary>
        [OnDeserializing]
        void OnDeserializing(StreamingContext context)
        {
            SetDefaults();
        }

        void SetDefaults()
        {
            athleteProfile = new AthleteProfile();
            speedAndCadenceProfile = new SpeedAndCadenceProfile();
            computedPowerProfile = new ComputedPowerProfile();
            viewProfile = new ViewProfile();
        }
    }
}
