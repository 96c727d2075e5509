/*
 * A flat response header with an ErrorCode and one message string, unlike SOAResponse, which keeps
 * a dictionary of messages beside its body.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Runtime.Serialization;

namespace SignIn.Entity
{
    [Serializable]
    [DataContract]
    [JsonObject(MemberSerialization.OptOut)]
    public class SOAResponseHead
    {
        [DataMember]
        public ErrorCode Code { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
