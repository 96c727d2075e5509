/*
 * Carries an int data value with a time, a Start and End pair, and timestr, which is rebuilt from
 * time with a current-culture ToString on every read; its setter discards input.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

namespace SignIn.Entity
{
    [Serializable]
    [DataContract]
    [JsonObject(MemberSerialization.OptOut)]
    public class ShakeState
    {
        [DataMember]
        public int data { get; set; }
        [DataMember]
        public DateTime time { get; set; }
        [DataMember]
        public string timestr
        {
            get {
                return time.ToString(); }
            set {
            }
        }

        [DataMember]
        public long Start { get; set; }

        [DataMember]
        public long End { get; set; }
    }
}
