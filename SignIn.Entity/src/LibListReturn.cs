/*
 * Wraps a list of T with long Total, Code, Hit, Start and End values and an IsOffLine int flag.
 * List has no initializer and stays null until set or deserialized.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace SignIn.Entity
{
    [Serializable]
    [DataContract]
    [JsonObject(MemberSerialization.OptOut)]
    public class LibListReturn<T>
    {
        [DataMember]
        public List<T> List { get; set; }
        [DataMember]
        public long Total { get; set; }
        [DataMember]
        public long Code { get; set; }
        [DataMember]
        public long Hit { get; set; }
        [DataMember]
        public long Start { get; set; }
        [DataMember]
        public long End { get; set; }
        /// <summary>
        /// 服务器是否离线
        /// </summary>
        [DataMember]
        public int IsOffLine { get; set; }
    }
}
