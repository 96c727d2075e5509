/*
 * Holds one participant's print record within a print group and is serialized by Json.NET,
 * DataContract serializers and the MongoDB driver. Its factory builds a record from an event join,
 * copying the join's identity and contact fields and stamping the add time.
 */
using Newtonsoft.Json;
using System;

namespace SignIn.Entity
{
    /// <summary>
    /// OptOut makes Json.NET serialize every public property unless it is excluded.
    /// </summary>
    [Serializable]
    [JsonObjectAttribute(MemberSerialization.OptOut)]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class CLPrintUser : EntityObjectBase
    {
        /// <summary>
        /// 参与者Id
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UUId { get; set; }


        /// <summary>
        /// Written as ISO 8601 in JSON; the MongoDB driver returns it as local time.
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.IsoDateTimeConverter))]
        [System.Runtime.Serialization.DataMemberAttribute()]
        [MongoDB.Bson.Serialization.Attributes.BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime? AddTime { get; set; }

        /// <summary>
        /// 打印组 Id
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PrintGroupId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long JoinId { get; set; }


        /// <summary>
        /// Stays null from the factory until something sets it.
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.IsoDateTimeConverter))]
        [System.Runtime.Serialization.DataMemberAttribute()]
        [MongoDB.Bson.Serialization.Attributes.BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        /// <summary>
        /// 打印时间
        /// </summary>
        public DateTime? PrintTime { get; set; }

        /// <summary>
        /// 打印次数
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PrintCount { get; set; }


        /// <summary>
        /// 本地Id   只适应 Admin
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public  long UserId { get; set; }


        /// <summary>
        /// 打印状态（0 ：待打印 1：已打印  ）
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PrintStatus { get; set; }


        /// <summary>
        /// The factory fills this and the next contact fields from the join, so later edits to the
        /// join are not reflected here.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public  string JoinName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public  string JoinMobile { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public  string JoinEmail { get; set; }


        [System.Runtime.Serialization.DataMemberAttribute()]
        public  int JoinPrintCount { get; set; }

        /// <summary>
        /// Not nullable and not set by the factory, so a fresh record holds DateTime.MinValue.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public  DateTime JoinLastPrintTime { get; set; }


        /// <summary>
        /// With groupId omitted, PrintGroupId is an empty string, not null. PrintCount starts at 0,
        /// while JoinPrintCount carries the join's own count.
        /// </summary>
        public static CLPrintUser CreateNewFromEventJoin(CLEventUserJoin  join, string groupId="")
        {
            // Checked first so a null join fails with ArgumentNullException instead of a null
            // dereference in the initializer.
            if (join==null)
            {
                throw new ArgumentNullException("join");
            }

            return new CLPrintUser()
            {
                  AddTime = DateTime.Now,
                  JoinId = join.JoinId,
                  PrintGroupId= groupId,
                  UUId = join.uuid,
                  PrintStatus = 1,
                  JoinName = join.RealName,
                  JoinMobile = join.Mobile,
                  JoinEmail = join.Email,
                  JoinPrintCount = join.PrintCount,
                  PrintCount = 0,
                  UserId = join.LocalId
            };
        }





    }
}
