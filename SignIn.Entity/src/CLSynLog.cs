/*
 * Records one sync log entry keyed by PKId: a command name, a key, a variable string, an IsDoing
 * flag and add and update times. Only DataContract is applied to the class, so Json.NET switches
 * to opt-in and writes the DataMember properties.
 */
using SignIn.Common.Attributes;
using System;
using System.Runtime.Serialization;

namespace SignIn.Entity
{
    [DataContract]
    public class CLSynLog: EntityObjectBase
    {
        /// <summary>
        /// 自然ID
        /// </summary>
        [DataMember]
        [BussinessPrimaryKeyPropertyAttribute]
        public string PKId { get; set; }
        /// <summary>
        /// 命令名
        /// </summary>
        [DataMember]
        public string Name { get; set; }
        /// <summary>
        /// 键值
        /// </summary>
        [DataMember]
        public string Key { get; set; }
        /// <summary>
        /// 变量
        /// </summary>
        [DataMember]
        public string Var { get; set; }
        /// <summary>
        /// 是否正在进行
        /// </summary>
        [DataMember]
        public bool IsDoing { get; set; }
        [DataMember]
        public long AddTimeLong { get; set; }
        [DataMember]
        public DateTime UpdateTime  { get; set; }
    }
}
