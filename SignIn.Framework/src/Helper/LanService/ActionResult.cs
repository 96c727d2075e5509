/*
 * Result of a local service call: a success flag, message text and a string payload, serialized by
 * data contract.
 */
using System.Runtime.Serialization;

namespace SignIn.Framework.Helper.LanService
{
    [DataContract]
    public class ActionResult
    {
        [DataMember]
        public bool success { get; set; }
        [DataMember]
        public string msg { get; set; }
        [DataMember]
        public string obj { get; set; }
    }
}
