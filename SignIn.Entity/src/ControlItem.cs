/*
 * Describes one entry in a control list: its id, item id, title, icon, run status, sort order and
 * module name, plus a lucky-draw winner count and type. ControlFunMenu pairs a module name with a
 * title.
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
    public class ControlItem
    {
        [DataMember]
        public string Id { get; set; }
        [DataMember]
        public long ItemId { get; set; }
        [DataMember]
        public string Title { get; set; }
        [DataMember]
        public string Ico { get; set; }
        [DataMember]
        public RunStatus RunStatus { get; set; }
        [DataMember]
        public int Sort { get; set; }
        /// <summary>
        /// CreateTime has no DataMember, so DataContractSerializer omits it, while Json.NET writes
        /// it in ISO 8601 form.
        /// </summary>
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 如果是抽奖，那抽奖代表中奖的人
        /// </summary>
        [DataMember]
        public int LuckyWinningCount { get; set; }
        /// <summary>
        /// 如果是抽奖，那代表抽奖类型，1代表实时抽奖，2代表手动抽奖
        /// </summary>
        [DataMember]
        public int LuckType { get; set; }

        [DataMember]
        public string ItemModuleName { get; set; }
    }
    public class ControlFunMenu
    {
        public string ModuleName { get; set; }
        public string Title { get; set; }
    }
}
