/*
 * Describes one sign-in spot of an event and carries its settings through JSON, DataContract,
 * MongoDB and SQLite storage. Collections and structured values marked SQLite.Ignore each have an
 * obsolete string property, ignored by BSON, that SQLite reads and writes instead. UsersList pairs
 * with comma-separated ids, and Condition and SignInDisplayTableColumns pair with JSON text. Each
 * pair either shares one backing field or keeps two caches in step, so a value written on either
 * side is seen on the other. Several getters fill in defaults lazily on first read rather than in
 * a constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using SignIn.Common.Filters;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Attributes;
using System.Runtime.Serialization;
using MongoDB.Bson.Serialization.Attributes;
using NDatabase.Api;
using SignIn.Common.Extensions;

namespace SignIn.Entity
{
    /// <summary>
    /// 会议签到点
    /// 需要手动签到的场次的签到点被描述为一个CLSport对象，以标识其签到范围、名称，开启签到时间等
    /// 当参会人在此次会议手动签到时均属于其中的某个签到点
    /// 
    /// 要判断此场会议是否要求用户在参会前需要手工签到，可通过此场次的会议签到点集合，集合>1说名需要签到
    /// </summary>
    [Serializable]
    [JsonObject(MemberSerialization.OptOut), DataContract]
    public class CLSpot : EntityObjectBase
    {
        /// <summary>
        /// 签到点所属于的会议标识
        /// </summary>
        [DataMember]
        public long EventId { get; set; }

        /// <summary>
        /// 签到点标识
        /// SyncTicket表示与加票码生成及缓存结合用的签到点，以解决固定要在手机端生成一个加票码
        /// </summary>
        [BussinessPrimaryKeyPropertyAttribute]
        [MongoIndexed(Unique = true)]
        [DataMember]
        public long SpotId { get; set; }

        /// <summary>
        /// 每个会议都会有签到点集合顺序，使用此属性辅助区分它是哪一个签到点
        /// </summary>
        [DataMember]
        public int Position { get; set; }

        /// <summary>
        /// 登录用户名
        /// </summary>
        [DataMember]
        public string LoginId { get; set; }

        /// <summary>
        /// 登录密码
        /// </summary>
        [DataMember]
        public string Password { get; set; }

        /// <summary>
        /// 签到名称
        /// </summary>
        [DataMember]
        public string Title { get; set; }


        /// <summary>
        /// 授权签到人列表，逗号分隔
        /// </summary>
        [DataMember]
        public string Names { get; set; }

        [DataMember]
        public string Mobile { get; set; }

        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public HYEnum.ScanSpotType SpotType { get; set; }

        /// <summary>
        /// 达到签到时间可以继续签到
        /// </summary>
        [DataMember]
        public string SignInTime { get; set; }

        /// <summary>
        /// 需要显示的签到人列表字段
        /// </summary>
        [DataMember]
        [Obsolete("请使用SignInDisplayFieldName属性来代替此属性，因为如果在设置过签到后显示字段之后，用户再次修改了字段的显示名称，即会出现签到后找不到要显示的字段")]
        public string SignInDisplay { get; set; }

        /// <summary>
        /// 需要显示的签到信息字段列表
        /// </summary>
        [DataMember]
        [TargetVersion("5.x")]
        public string SignInDisplayFieldName { get; set; }

        [DataMember]
        [TargetVersion("5.x")]
        public bool IsDefaultPrintSetting { get; set; }

        [DataMember]
        [TargetVersion("5.x")]
        public bool IsRecycled { get; set; }

        /// <summary>
        /// 签到任务默认打印设置
        /// </summary>
        [DataMember]
        public string PrintSetting { get; set; }

        /// <summary>
        /// 扫描计数
        /// </summary>
        [DataMember]
        public int ScanCount { get; set; }

        /// <summary>
        /// 最大扫描计数
        /// 用于限制参会人可以通过此签到签多少次到
        /// </summary>
        [DataMember]
        public int MaxScanCount { get; set; }

        /// <summary>
        /// 签到点打印模式
        /// 0值表示需要手工确认才可以出签到详情
        /// 1值表示直接打印
        /// </summary>
        [DataMember]
        public SpotPrintType PrintType { get; set; }

        /// <summary>
        /// RFIDReadType and PrintType use the enums nested at the end of this class, so their
        /// serialized numbers follow the explicit values set there.
        /// </summary>
        [DataMember]
        public SpotRFIDReadType RFIDReadType { get; set; }

        /// <summary>
        /// Typed with HYEnum.SpotUsersType, not the nested SpotUsersType below, so edits to the
        /// nested enum do not affect this property.
        /// </summary>
        [DataMember]
        public HYEnum.SpotUsersType UsersType { get; set; }

        [DataMember]
        public int SpotAction { get; set; }

        /// <summary>
        /// 有限参会人管理
        /// 用于该签到点的权限控制范围，可以操作的参会人为参会人参会表ID的列表，该列表也是默认的媒体选择列表，主要用于列表加载速率的优化
        /// </summary>
        [SQLite.Ignore]
        [DataMember]
        public List<long> UsersList
        {
            // Creates an empty list on first read and again after a null assignment, so callers
            // can add ids without a null check; SqliteUsersList reads the backing field directly
            // and does not trigger this.
            get
            {
                if (_UsersList == null)
                {
                    _UsersList = new List<long>();
                }
                return _UsersList;
            }
            set
            {
                _UsersList = value;
            }
        }

        /// <summary>
        /// Shared backing store for UsersList and SqliteUsersList; null means no list has been read
        /// or assigned yet.
        /// </summary>
        private List<long> _UsersList;

        /// <summary>
        /// String form that SQLite stores in place of UsersList; BSON ignores it, so MongoDB keeps
        /// only the list.
        /// </summary>
        [Obsolete("Sqlite存储用，请用UsersList属性")]
        [BsonIgnore]
        public string SqliteUsersList
        {
            get
            {
                // Null and empty lists both yield an empty string; for example, ids 12 and 40 give
                // "12,40".
                if (_UsersList != null && _UsersList.Any())
                {
                    return string.Join(",", _UsersList.Select(id => id.ToString()).ToArray());
                }
                return "";
            }
            set
            {
                // Assigning a fresh list replaces any earlier ids, so loading a row never appends
                // to old data, and a null or empty value leaves an empty list.
                UsersList = new List<long>();
                if (!string.IsNullOrEmpty(value))
                {
                    // Empty pieces are dropped, and only ids that parse and are positive are kept:
                    // "5,,x,-2,7" becomes 5 and 7.
                    foreach (string item in value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        long id;
                        if (long.TryParse(item, out id) && id > 0)
                        {
                            UsersList.Add(id);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// V2.1 新增的加载设备规则
        /// 规则为对会议参会人做筛选(设备登录只可以使用结果范围的参会人)
        /// </summary>
        [TargetVersion("5.x")]
        [SQLite.Ignore]
        [DataMember]
        public FilterCondition Condition
        {
            get
            {
                return this._condition;
            }
            set
            {
                this._condition = value;
            }
        }

        /// <summary>
        /// Backing field shared by Condition and SqliteCondition, so the JSON text is computed from
        /// the current condition on each read rather than cached.
        /// </summary>
        private FilterCondition _condition;

        /// <summary>
        /// JSON text that SQLite stores in place of Condition, which is marked SQLite.Ignore; BSON
        /// skips this property.
        /// </summary>
        [Obsolete("Sqlite存储用，请用Condition属性")]
        [BsonIgnore]
        public string SqliteCondition
        {
            get
            {
                // With no condition, Json.NET writes the literal null, and passing that text back
                // through the setter deserializes to a null condition.
                return JsonConvert.SerializeObject(this._condition);
            }
            set
            {
                // Text that fails to parse throws before the assignment, and the exception is
                // swallowed, so Condition keeps the value it had before.
                try
                {

                    // Null or empty text clears the condition without calling the JSON parser.
                    if (string.IsNullOrEmpty(value))
                    {
                        this.Condition = null;
                    }
                    else
                    {
                        this.Condition = JsonConvert.DeserializeObject<FilterCondition>(value);
                    }
                }
                catch
                {
                }
            }
        }

        [DataMember]
        public bool SetDisplayDefault { get; set; }


        /// <summary>
        /// 2.x升级3.x临时标识此对象是否需要保存到服务器
        /// sqlite经过测试删除时有ID存在服务器中的删除失败，现用些字段解决
        /// </summary>
        [TargetVersion("5.x")]
        public bool NeedUpload { get; set; }

        /// <summary>
        /// 上一步签到场次签到点ID
        /// </summary>
        [TargetVersion("5.x")]
        [DataMember]
        public long PrevSpotId { get; set; }

        /// <summary>
        /// 上一步签到场次签到点标题
        /// </summary>
        [TargetVersion("5.x")]
        [DataMember]
        public string PrevSpotTitle { get; set; }

        /// <summary>
        /// 当不允许继续签到的时候提示此内容
        /// </summary>
        [TargetVersion("5.3.5")]
        [DataMember]
        public string NotAllowScanMessage { get; set; }


        [TargetVersion("5.3.5")]
        [DataMember]
        public bool SetDefaultNotPayMessage { get; set; }


        /// <summary>
        /// 取消请提前支付此邀请函字段的显示
        /// </summary>

        [TargetVersion("5.3.5")]
        [DataMember]
        public bool ShowNotPayMessage { get; set; }

        /// <summary>
        /// 请提前支付邀请函提示信息
        /// </summary>
        /// 
        [TargetVersion("5.3.5")]
        [DataMember]
        public string NotPayMessageTemplate { get; set; }


        [TargetVersion("5.3.5")]
        [DataMember]
        public bool SetDefaultUserDefineMessage { get; set; }


        /// <summary>
        /// 取消自定义提示字段的显示
        /// </summary>
        [TargetVersion("5.3.5")]
        [DataMember]
        public bool ShowUseDefineMessage { get; set; }

        /// <summary>
        /// 自定义提示信息
        /// </summary>
        [TargetVersion("5.3.5")]
        [DataMember]
        public string UserDefineMessageTemplate { get; set; }


        /// <summary>
        /// 签到密码
        /// </summary>
        [TargetVersion("5.3.5")]
        [DataMember]
        public string AuthAccessCode { get; set; }

        [TargetVersion("5.4.x")]
        [DataMember]
        /// <summary>
        /// 参会人最大签到打印次数
        /// </summary>
        public long JoinMaxSignInPrintCount { get; set; }

        /// <summary>
        /// 签到机显示参会人电话号码中间4位，方便保证安全的情况下有隐深方案
        /// </summary>
        [TargetVersion("5.x")]
        [DataMember]
        public bool SpotUserLoginHideMobileMiddle4 { get; set; }

        /// <summary>
        /// Excluded from JSON, SQLite and BSON, and without DataMember it is also absent from
        /// DataContract output, so the flag exists only on the in-memory object.
        /// </summary>
        [JsonIgnore]
        [SQLite.Ignore]
        [BsonIgnore]
        public bool IsTemp
        {
            get
            {
                return _isTemp;
            }
            set
            {
                _isTemp = value;
            }
        }

        /// <summary>
        /// Marked NonPersistent for NDatabase, matching the exclusions on the property above.
        /// </summary>
        [NonPersistent]
        bool _isTemp;


        /// <summary>
        /// 是否开启连接微信会议签到公众号参会人扫签到码签到，默认不启动
        /// </summary>
        [TargetVersion("5.x")]
        [DataMember]
        public bool IsOpenConnectWxSingIn { get; set; }

        /// <summary>
        /// 微信签到公众号ID
        /// </summary>
        [TargetVersion("5.x")]
        [DataMember]
        public long ConnectWxSingInId { get; set; }

        /// <summary>
        /// 微信签到跳转链接
        /// </summary>
        [TargetVersion("5.x")]
        [DataMember]
        public string WxSignInUrl { get; set; }


        /// <summary>
        /// 允许签到机预打印参会人邀请函
        /// 在扫到码后预打印参会人邀请函，此功能与能默认邀请函开售后或多默认邀请函动态进行切换。
        /// </summary>
        [TargetVersion("5.6.x")]
        [DataMember]
        public bool IsAllowPrintUnpaidJoinTicket { get; set; }

        /// <summary>
        /// 是否开启二维码扩展功能
        /// </summary>
        [TargetVersion("5.6.x")]
        [DataMember]
        public bool EnableQrCodeExtend { get; set; }

        /// <summary>
        /// 扩展二维码签到URL地址
        /// </summary>
        [TargetVersion("5.6.x")]
        [DataMember]
        public string QrCodeExtendUrl { get; set; }

        /// <summary>
        /// 允许签到机用户管理参会人，增删改查参会人（覆盖签到点中的增改权限）
        /// </summary>
        [TargetVersion("5.6.x")]
        [DataMember]
        public bool IsAllowSpotUserEditJoin { get; set; }


        /// <summary>
        /// 签到开始时间
        /// </summary>
        [TargetVersion("5.6.x")]
        [DataMember]
        public DateTime SignInStartTime
        {
            // When the IsNull extension reports the backing field unset, the current local time is
            // written into it before returning, so reading or serializing a spot can assign this
            // value as a side effect.
            get
            {
                if (_startTime.IsNull())
                {
                    _startTime = DateTime.Now;
                }
                return _startTime;
            }
            set
            {
                _startTime = value;
            }
        }

        /// <summary>
        /// 签到结束时间
        /// </summary>
        [TargetVersion("5.6.x")]
        [DataMember]
        public DateTime SignInEndTime
        {
            // Uses the same lazy default as SignInStartTime but fills its own field; when both are
            // unset and read in turn, each gets its own DateTime.Now, so end can differ from start
            // by the time between the reads.
            get
            {
                if (_endTime.IsNull())
                {
                    _endTime = DateTime.Now;
                }
                return _endTime;
            }
            set
            {
                _endTime = value;
            }
        }

        /// <summary>
        /// 签到模板ID
        /// </summary>
        [TargetVersion("5.6.x")]
        [DataMember]
        public long? DesignId { get; set; }

        /// <summary>
        /// 签到背景是否打印
        /// </summary>
        [TargetVersion("5.6.x")]
        [DataMember]
        public bool IsPrintDesignBackgound { get; set; }


        /// <summary>
        /// 是否开启参会机上参会人列表
        /// </summary>
        [TargetVersion("5.7.x")]
        [DataMember]
        public bool IsShowJoinList { get; set; }

        /// <summary>
        /// 签到机用户超时时间
        /// </summary>
        [JsonProperty(PropertyName = "UserTimeOut")]
        [DataMember]
        public double SpotUserLoginTimeoutHours { get; set; }


        /// <summary>
        /// List view of the display columns. SQLite ignores this property and stores
        /// SqliteSignInDisplayTableColumns instead, and each of the two accessors refreshes its
        /// cache from the other.
        /// </summary>
        [TargetVersion("6.0.x")]
        [SQLite.Ignore]
        [DataMember]
        public List<JoinListView.TableColumn> SignInDisplayTableColumns
        {
            get
            {
                // Rebuilt only when the cache is null, which happens on a new object or after the
                // SQLite string setter clears the cache.
                if (this._signInDisplayTableColumns == null)
                {
                    this._signInDisplayTableColumns = new List<JoinListView.TableColumn>();
                    // With no stored JSON the result is an empty list; with JSON that fails to
                    // parse, the exception is swallowed and the empty list is kept.
                    if (!string.IsNullOrEmpty(_sqliteSignInDisplayTableColumns))
                    {
                        try
                        {
                            this._signInDisplayTableColumns = JsonConvert.DeserializeObject<List<JoinListView.TableColumn>>(_sqliteSignInDisplayTableColumns);
                        }
                        catch
                        {
                        }
                    }
                }

                return this._signInDisplayTableColumns;
            }
            set
            {
                // Writing the list also rewrites the JSON cache immediately, so
                // SqliteSignInDisplayTableColumns returns text that matches the new list.
                this._signInDisplayTableColumns = value;
                try
                {
                    _sqliteSignInDisplayTableColumns = JsonConvert.SerializeObject(value);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// List cache; null means the list must be rebuilt from the JSON cache on the next read.
        /// </summary>
        private List<JoinListView.TableColumn> _signInDisplayTableColumns;



        [Obsolete("Sqlite存储用，请用SignInDisplayTableColumns属性")]
        [BsonIgnore]
        public string SqliteSignInDisplayTableColumns
        {
            get
            {
                // Serializes only when no text is cached, so after the list setter has run, the
                // JSON it cached is returned as it is.
                if (string.IsNullOrEmpty(_sqliteSignInDisplayTableColumns) && this._signInDisplayTableColumns != null)
                {
                    try
                    {
                        _sqliteSignInDisplayTableColumns = JsonConvert.SerializeObject(_signInDisplayTableColumns);
                    }
                    catch
                    {
                    }
                }

                return _sqliteSignInDisplayTableColumns;
            }
            set
            {
                // New text drops the list cache, so the next read of SignInDisplayTableColumns
                // parses this text instead of returning the old columns; a SQLite load relies on
                // this order.
                _sqliteSignInDisplayTableColumns = value;
                _signInDisplayTableColumns = null;
            }
        }

        /// <summary>
        /// JSON cache for the column list; BsonIgnore keeps MongoDB from storing this copy
        /// alongside the list.
        /// </summary>
        [BsonIgnore]
        string _sqliteSignInDisplayTableColumns;


        /// <summary>
        /// 是否设置默认的签到列表显示字段
        /// </summary>
        [TargetVersion("6.0.x")]
        [DataMember]
        public bool SetDefaultSignInDisplayTableColumns { get; set; }


        /// <summary>
        /// 签到站签到人是否开启签名
        /// </summary>
        [TargetVersion("6.0.x")]
        [DataMember]
        public bool EnableSign { get; set; }


        /// <summary>
        /// Backing fields for SignInStartTime and SignInEndTime; they hold default(DateTime) until
        /// they are assigned or first read.
        /// </summary>
        DateTime _startTime;
        DateTime _endTime;

        /// <summary>
        /// The nested enums use explicit numeric values, and those numbers are what a serialized
        /// spot carries, so renumbering changes the meaning of stored data.
        /// </summary>
        public enum SpotRFIDReadType
        {
            确认 = 0,
            连续打印 = 1,
        }

        public enum SpotPrintType
        {
            确认 = 0,
            直接打印 = 1
        }

        /// <summary>
        /// Values are 0, an implicit 1 for the second member, and 3, leaving 2 unassigned; the
        /// UsersType property does not use this enum.
        /// </summary>
        public enum SpotUsersType
        {
            排除列表 = 0,

            包含列表,

            所有用户 = 3,
        }

    }
}
