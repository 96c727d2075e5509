/*
 * Describes a face identification engine by type, version and work mode, all held as strings for
 * data-contract serialization.
 */
using System.Runtime.Serialization;

namespace SignIn.Framework.Helper.LanService
{
    [DataContract]
    public class FaceIdentifyEngineVersion
    {
        [DataMember]
        public string EngineType { get; set; }
        [DataMember]
        public string EngineVersion { get; set; }
        [DataMember]
        public string WorkMode { get; set; }
    }
}
