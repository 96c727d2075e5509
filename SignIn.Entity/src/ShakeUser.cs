/*
 * Holds one shaking user: a long Id, a user id, a name, a face image path, a mobile and a long Hit
 * value. With only DataContract applied, Json.NET serializes the DataMember properties.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace SignIn.Entity
{
    [DataContract]
    public class ShakeUser: EntityObjectBase
    {
        [DataMember]
        public long Id { get; set; }
        [DataMember]
        public string UserId { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string FacePath { get; set; }
        [DataMember]
        public string Mobile { get; set; }
        [DataMember]
        public long Hit { get; set; }
    }
}
