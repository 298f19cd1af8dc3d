/*
 * Data-contract settings record for an athlete, holding name, maximum heart rate, age and weight,
 * so DataContractSerializer can save or copy it.
 */
namespace Dravadex.Model.Settings
{
    using System.Runtime.Serialization;

    [DataContract]
    internal sealed class AthleteProfile : IAthleteProfile
    {
        private int age;

        private int weight;

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int MaxHeartRate { get; set; }
     
        [DataMember]
        public int Age
        {
            get
            { 
                return this.age;
            }

            set
            {
                this.age = value;
            }
        }

        [DataMember]
        public int Weight
        {
            get
            { 
                return this.weight;
            }

            set
            {
                this.weight = value;
            }
        }

        /// <summary>
        /// DataContractSerializer does not run this constructor when deserializing, so these
        /// defaults only fill newly created profiles; stored values are never overwritten by them.
        /// </summary>
        public AthleteProfile()
        {
            this.Age = 30;
            this.Weight = 150;
            this.MaxHeartRate = 185;
            this.Name = "Default Profile";
        }
    }
}
