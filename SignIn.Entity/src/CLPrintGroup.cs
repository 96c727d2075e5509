/*
 * Defines a print group for an event's sign-in spot. It holds the users in the group, print
 * settings, the badge design, the filter used to build the group, progress counts and completion
 * status. Complex members are held twice: object properties marked [Ignore] for normal use, and
 * Obsolete Sqlite* string properties marked BsonIgnore that convert those objects to and from JSON
 * with Json.NET. Reading a Sqlite* property serializes the current object; assigning one replaces
 * it, and malformed JSON is swallowed so the previous value stays.
 */
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SignIn.Common.Attributes;
using SignIn.SQLite;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SignIn.Entity
{
    [Serializable]
    [JsonObject(MemberSerialization.OptOut)]
    [DataContract]
    public class CLPrintGroup : SupportLocalEditObjectBase
    {
        /// <summary>
        /// Assigns a fresh GUID in N format (32 hex digits, no hyphens) as the UUId business key. A
        /// deserializer or caller that later sets UUId overwrites it.
        /// </summary>
        public CLPrintGroup()
        {
            this.UUId = Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// 设备客户端UUId
        /// </summary>
        [BussinessPrimaryKeyProperty]
        [DataMember]
        [MongoIndexed]
        public string UUId
        {
            get;
            set;
        }

        /// <summary>
        /// 组状态变化时间
        /// </summary>
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        [DataMember]
        public DateTime? AddTime
        {
            // IsoDateTimeConverter writes these dates as ISO 8601 text in JSON, while the Bson
            // option returns them from MongoDB as local time.
            get;
            set;
        }

        /// <summary>
        /// 会议Id
        /// </summary>
        [DataMember]
        public long EventId
        {
            get;
            set;
        }

        /// <summary>
        /// 签到点Id
        /// </summary>
        [DataMember]
        public long SpotId
        {
            get;
            set;
        }

        /// <summary>
        /// 档次名称
        /// </summary>
        [DataMember]
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// 签到点名称
        /// </summary>
        [DataMember]
        public string SpotName
        {
            get;
            set;
        }

        /// <summary>
        /// 打印设置
        /// </summary>
        [DataMember]
        public string PrintSetting
        {
            get;
            set;
        }

        /// <summary>
        /// 是否开启[打印后自动签到]
        /// </summary>
        [DataMember]
        public bool AutoSignInChecked
        {
            get;
            set;
        }

        /// <summary>
        /// 共有观众人数
        /// </summary>
        [DataMember]
        public int AllCount
        {
            get;
            set;
        }

        /// <summary>
        /// 已打印人数
        /// </summary>
        [DataMember]
        public int AllPrintedCount
        {
            get;
            set;
        }

        /// <summary>
        /// 是否打印完成
        /// </summary>
        [DataMember]
        public int PrintStatu
        {
            // PrintStatu is an int; the class gives its values no meaning and does not derive it
            // from AllPrintedCount and AllCount.
            get;
            set;
        }

        /// <summary>
        /// 打印完成时间
        /// </summary>
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        [DataMember]
        public DateTime? PrintTime
        {
            get;
            set;
        }

        /// <summary>
        /// 操作人姓名
        /// </summary>
        [DataMember]
        public string UserName
        {
            get;
            set;
        }

        /// <summary>
        /// 打印组内的客户列表
        /// </summary>
        private List<CLPrintUser> _userList;
        /// <summary>
        /// The getter creates an empty list on first read, so UserList never returns null;
        /// assigning null lasts only until the next read.
        /// </summary>
        [DataMember]
        [Ignore]
        public List<CLPrintUser> UserList
        {
            get
            {
                if (this._userList == null)
                {
                    this._userList = new List<CLPrintUser>();
                }
                return this._userList;
            }
            set { this._userList = value; }
        }

        /// <summary>
        /// --CM061提供本地数据库存储，请用UserList属性--此属性提供数据库转换时使用
        /// </summary>
        [BsonIgnoreAttribute]
        [Obsolete("Sqlite存储用，请用UserList属性")]
        public string SqliteUserList
        {
            get
            {
                // UserList is never null, so this yields at least the text [] and never null.
                return JsonConvert.SerializeObject(this.UserList);
            }
            set
            {
                // Malformed JSON throws inside the try and is discarded, leaving UserList as it
                // was before the assignment.
                try
                {
                    // A null or empty column value resets the list to empty.
                    if (string.IsNullOrEmpty(value))
                    {
                        this.UserList = new List<CLPrintUser>();
                    }
                    else
                    {
                        // If the text is the JSON literal null, DeserializeObject returns null,
                        // and the UserList getter replaces that with an empty list on the next
                        // read.
                        this.UserList = JsonConvert.DeserializeObject<List<CLPrintUser>>(value);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Unlike UserList, SearchCondition has no lazy default and can be null.
        /// </summary>
        private Common.Filters.FilterCondition _searchCondition;
        /// <summary>
        /// 生成通道组打印时所用的搜索条件和搜索语句
        /// </summary>
        [Ignore]
        [DataMember]
        public Common.Filters.FilterCondition SearchCondition
        {
            get { return _searchCondition; }
            set { _searchCondition = value; }
        }

        /// <summary>
        /// CM061提供本地数据库存储，请用SearchCondition属性。此属性提供数据库转换时使用
        /// </summary>
        [BsonIgnoreAttribute]
        [Obsolete("Sqlite存储用，请用SearchCondition属性")]
        public string SqliteSearchCondition
        {
            get
            {
                // A null SearchCondition serializes to the text null. The setter turns that back
                // into null because DeserializeObject returns null for it, so the round trip
                // holds.
                return JsonConvert.SerializeObject(this.SearchCondition);
            }
            set
            {
                try
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        this.SearchCondition = null;
                    }
                    else
                    {
                        this.SearchCondition = JsonConvert.DeserializeObject<Common.Filters.FilterCondition>(value);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Follows the same pattern as SearchCondition: a nullable object with a JSON string twin,
        /// and bad JSON on assignment keeps the old design.
        /// </summary>
        private ChestCardDesign.ChestCardDesign _chestCardDesign;
        /// <summary>
        /// 设计器
        /// </summary>
        [Ignore]
        [DataMember]
        public ChestCardDesign.ChestCardDesign ChestCardDesign
        {
            get { return _chestCardDesign; }
            set { _chestCardDesign = value; }
        }

        /// <summary>
        /// CM061提供本地数据库存储，请用ChestCardDesign属性。此属性提供数据库转换时使用
        /// </summary>
        [BsonIgnoreAttribute]
        [Obsolete("Sqlite存储用，请用ChestCardDesign属性")]
        public string SqliteChestCardDesign
        {
            get
            {
                return JsonConvert.SerializeObject(this.ChestCardDesign);
            }
            set
            {
                try
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        this.ChestCardDesign = null;
                    }
                    else
                    {
                        this.ChestCardDesign = JsonConvert.DeserializeObject<ChestCardDesign.ChestCardDesign>(value);
                    }
                }
                catch { }
            }
        }
    }
}
