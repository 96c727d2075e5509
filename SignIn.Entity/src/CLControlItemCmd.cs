/*
 * Describes a command for one item of a module, with its target ids, command type, client type,
 * timeout and sender IP, and works out from the inherited CreateTime whether the command has
 * expired.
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
    public class CLControlItemCmd : EntityObjectBase
    {
        [DataMember]
        public string PKId { get; set; }
        [DataMember]
        public string ItemObjectId { get; set; }
        [DataMember]
        public long ItemId { get; set; }
        [DataMember]
        public string ModuleName { get; set; }
        [DataMember]
        public string BackPKId { get; set; }
        /// <summary>
        /// WallId has no DataMember, so DataContractSerializer skips it, while Json.NET in opt-out
        /// mode still writes it.
        /// </summary>
        public string WallId { get; set; }
        [DataMember]
        public int CommandType { get; set; }
        [DataMember]
        public SendClientType SendClientType { get; set; }
        [DataMember]
        public long TimeOut { get; set; }
        [DataMember]
        public bool IsFail
        {
            get
            {
                // The command counts as expired once CreateTime plus TimeOut seconds is earlier
                // than local now: created 10:00:00 with TimeOut 30 reads false at 10:00:20 and
                // true at 10:00:31. A TimeOut large enough to pass DateTime.MaxValue makes
                // AddSeconds throw.
                if(CreateTime.AddSeconds(TimeOut) < DateTime.Now)
                {
                    return true;
                }
                return false;
            }
            // The setter discards its value, so deserializing never overrides the computed flag.
            set
            {

            }
        }
        /// <summary>
        /// 发送者IP（发送者为后台管理平台时的IP，接收者为大屏摇一摇页面的IP）
        /// </summary>
        public string SenderIP { get; set; }
    }
}
