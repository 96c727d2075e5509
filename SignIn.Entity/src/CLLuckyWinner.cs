/*
 * Records one prize winner: the user's id, name, photo and mobile, the prize item, status and
 * award status, source, draw type, wall and batch, keyed by WinnersId.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SignIn.Common.Attributes;
using System;
using System.Runtime.Serialization;

namespace SignIn.Entity
{
    [Serializable]
    [DataContract]
    [JsonObject(MemberSerialization.OptOut)]
    public class CLLuckyWinner : EntityObjectBase
    {
        [DataMember]
        public int Percents { get; set; }
        [DataMember]
        [BussinessPrimaryKeyPropertyAttribute]
        public long WinnersId { get; set; }
        [DataMember]
        public long LuckyItemId { get; set; }
        [DataMember]
        public string UserId { get; set; }
        [DataMember]
        public string NickName { get; set; }
        [DataMember]
        public string PhotoPath { get; set; }
        [DataMember]
        public string Mobile { get; set; }
        /// <summary>
        /// Cratetime has no DataMember, so DataContractSerializer drops it, and its value reaches
        /// that format only as the text in UpdateTimeStr.
        /// </summary>
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime Cratetime { get; set; }
        [DataMember]
        public int Status { get; set; }
        [DataMember]
        public int LuckyNum { get; set; }
        [DataMember]
        public int AwardStatus { get; set; }
        [DataMember]
        public int LuckySource { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Content { get; set; }
        [DataMember]
        public int LuckType { get; set; }

        [DataMember]
        public string WallId { get; set; }
        [DataMember]
        public bool NeedUpload { get; set; }

        /// <summary>
        /// UpdateTimeStr is built from Cratetime, not UpdateTime, with a current-culture ToString,
        /// so the text differs by locale. The setter discards input, so deserialized text is
        /// ignored.
        /// </summary>
        [DataMember]
        public string UpdateTimeStr
        {
            get
            {
                return Cratetime.ToString();
            }
            set
            {

            }
        }
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// PKId and BatchGuid are absent from DataContractSerializer output but present in Json.NET
        /// output.
        /// </summary>
        public string PKId { get; set; }
        public string BatchGuid { get; set; }
    }
}
