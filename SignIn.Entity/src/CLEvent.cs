/*
 * Holds one event's settings as an entity derived from EntityObjectBase. Each collection setting
 * is kept in two forms. One is a list that is created empty on first read and is marked for
 * data-contract serialization. The other is a paired Sqlite-prefixed string property that turns
 * that list into one text value and back. Most string twins use JSON, while invoice types and
 * invoice contents use comma-separated text. Every string twin reads and writes through its list
 * property, so both forms share one backing field, and DateString and IsTest derive display text
 * and a flag from stored fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using NDatabase.Api;
using SignIn.Common;
using SignIn.Common.Attributes;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Entity.Invoices;
using SignIn.Entity.JoinListView;
using MongoDB.Bson.Serialization.Attributes;
using SignIn.SQLite;
using IgnoreAttribute = SignIn.SQLite.IgnoreAttribute;

namespace SignIn.Entity
{
    /// <summary>
    ///  活动实体
    /// [版本号(1.0.x一型，1.1.x二型，1.2.x三型，1.3.x四型)]5，
    /// [Version(1.2.0)]
    /// [Version_LastChanged("2017-07-06")]
    /// </summary>
    [Serializable]
    [JsonObject]
    [DataContract]
    public class CLEvent : EntityObjectBase
    {


        /// <summary>
        /// ！！！伴生数据集！！！
        /// （报名表单配置）自定义报名字段设定
        /// [版本号(1.0.x一型，1.1.x二型，1.2.x三型，1.3.x四型)]6.1，
        /// [Version(1.2.0)]
        /// [Version_LastChanged("2017-07-06")]
        /// </summary>
        private List<EventFiledSetting> _eventFiledsPermissions;

        /// <summary>
        /// List form of the registration field settings; the SQLite string twin
        /// SqliteEventFiledsPermissions serializes whatever this getter returns.
        /// </summary>
        [IgnoreAttribute]
        [DataMember]
        public List<EventFiledSetting> EventFiledsPermissions
        {
            // Creates an empty list the first time it is read while the field is null, so callers
            // and the string twin can add or serialize without a null check.
            get
            {
                if (_eventFiledsPermissions == null)
                {
                    _eventFiledsPermissions = new List<EventFiledSetting>();
                }
                return _eventFiledsPermissions;
            }
            set
            {
                // Null is accepted here but never reaches readers, because the getter replaces it
                // with a new empty list on the next read.
                _eventFiledsPermissions = value;
            }
        }

        /// <summary>
        /// String twin of EventFiledsPermissions: BsonIgnore keeps it out of MongoDB documents,
        /// while the list itself carries the SQLite Ignore attribute instead.
        /// </summary>
        [BsonIgnore]
        [Obsolete("Sqlite存储用，请用EventFiledsPermissions属性")]
        public string SqliteEventFiledsPermissions
        {
            get
            {
                // Goes through the lazy getter, so a list that was never set serializes as "[]"
                // rather than "null".
                return JsonConvert.SerializeObject(EventFiledsPermissions);
            }
            set
            {

                // Any exception from malformed JSON is discarded, and the list then keeps whatever
                // it held before this assignment.
                try
                {
                    // Null or empty text produces a fresh empty list instead of leaving earlier
                    // entries in place.
                    if (string.IsNullOrEmpty(value))
                    {
                        EventFiledsPermissions = new List<EventFiledSetting>();
                    }
                    else
                    {
                        // The JSON text "null" deserializes to null; the getter then turns that
                        // into a new empty list on the next read.
                        EventFiledsPermissions = JsonConvert.DeserializeObject<List<EventFiledSetting>>(value);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// [版本号(1.0.x一型，1.1.x二型，1.2.x三型，1.3.x四型)]6.1，
        /// [Version(1.2.0)]
        /// [Version_LastChanged("2017-07-06")]
        /// </summary>
        [DataMember]
        public EventDataPermissionType EventDataPermissionType { get; set; }

        /// <summary>
        /// （报名表单配置）管理员可见数据过滤器
        /// [版本号(1.0.x一型，1.1.x二型，1.2.x三型，1.3.x四型)]6.1，
        /// [Version(1.2.0)]
        /// [Version_LastChanged("2017-07-06")]
        /// </summary>
        private List<FilterCondition> _userEventDataFilters;

        /// <summary>
        /// Filters on the data visible to managers, kept as a list and mirrored as JSON by
        /// SqliteUserEventDataFilters.
        /// </summary>
        [DataMember]
        [IgnoreAttribute]
        public List<FilterCondition> UserEventDataFilters
        {
            // Same lazy creation as the other lists: reading never returns null.
            get
            {
                if (_userEventDataFilters == null)
                {
                    _userEventDataFilters = new List<FilterCondition>();
                }
                return _userEventDataFilters;
            }
            set
            {
                _userEventDataFilters = value;
            }
        }

        /// <summary>
        /// Reading this always yields a JSON array, and writing it replaces the whole filter list
        /// rather than merging into it.
        /// </summary>
        [BsonIgnore]
        [Obsolete("Sqlite存储用，请用UserEventDataFilters属性")]
        public string SqliteUserEventDataFilters
        {
            get
            {
                return JsonConvert.SerializeObject(UserEventDataFilters);
            }
            set
            {

                // Parse errors are swallowed, so a bad stored value leaves the current filters
                // unchanged.
                try
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        UserEventDataFilters = new List<FilterCondition>();
                    }
                    else
                    {
                        UserEventDataFilters = JsonConvert.DeserializeObject<List<FilterCondition>>(value);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// 签到表格显示设置！
        /// 配置视图(json)
        /// [版本号(1.0.x一型，1.1.x二型，1.2.x三型，1.3.x四型)]6.9，
        /// [Version(1.2.0)]
        /// [Version_LastChanged("2017-07-06")]
        /// </summary>
        [NonPersistent]
        private EventJoinListCustomeTableColumns _viewConfig;
        /// <summary>
        /// Carries JsonIgnore and BsonIgnore, so Json.NET and the MongoDB serializer skip it, and
        /// it has no Sqlite string twin. Unlike the list properties it is not created lazily, so
        /// readers must expect null.
        /// </summary>
        [BsonIgnore]
        [IgnoreAttribute]
        [JsonIgnore]
        [DataMember]
        public EventJoinListCustomeTableColumns ViewConfig
        {
            get { return _viewConfig; }
            set { _viewConfig = value; }
        }


        /// <summary>
        /// 创建该活动的CL系统账户的标识
        /// [版本号(1.0.x一型，1.1.x二型，1.2.x三型，1.3.x四型)]6.1，
        /// [Version(1.2.0)]
        /// [Version_LastChanged("2017-07-06")]
        /// </summary>
        public long CLUserId { get; set; }

        /// <summary>
        /// 活动标识
        /// [版本号(1.0.x一型，1.1.x二型，1.2.x三型，1.3.x四型)]6.1，
        /// [Version(1.2.0)]
        /// [Version_LastChanged("2017-07-06")]
        /// </summary>
        [BussinessPrimaryKeyProperty]
        [MongoIndexed(Unique = true)]
        [DataMember]
        public long EventId { get; set; }

        /// <summary>
        /// 活动标题
        /// [版本号(1.0.x一型，1.1.x二型，1.2.x三型，1.3.x四型)]6.1，
        /// [Version(1.2.0)]
        /// [Version_LastChanged("2017-07-06")]
        /// </summary>
        [DataMember]
        public string Title { get; set; }

        /// <summary>
        /// （系统后台设置）活动服务座机电话
        /// [版本号(1.0.x一型，1.1.x二型，1.2.x三型，1.3.x四型)]6.1，
        /// [Version(1.2.0)]
        /// [Version_LastChanged("2017-07-06")]
        /// </summary>
        [DataMember]
        public string Phone { get; set; }

        /// <summary>
        /// （系统后台设置）活动服务移动电话
        /// [版本号(1.0.x一型，1.1.x二型，1.2.x三型，1.3.x四型)]6.1，
        /// [Version(1.2.0)]
        /// [Version_LastChanged("2017-07-06")]
        /// </summary>
        public string Mobile { get; set; }

        /// <summary>
        /// 活动权利人公司
        /// [版本号(1.0.x一型，1.1.x二型，1.2.x三型，1.3.x四型)]6.1，
        /// [Version(1.2.0)]
        /// [Version_LastChanged("2017-07-06")]
        /// </summary>
        [DataMember]
        public string Company { get; set; }

        /// <summary>
        /// 创建该活动的SCRM系统的公司标识
        /// [版本号(1.0.x一型，1.1.x二型，1.2.x三型，1.3.x四型)]6.1，
        /// [Version(1.2.0)]
        /// [Version_LastChanged("2017-07-06")]
        /// </summary>
        public long? ScrmCompanyId { get; set; }

        /// <summary>
        /// 日期区间(开始日期)
        /// [版本号(1.0.x一型，1.1.x二型，1.2.x三型，1.3.x四型)]6.9，
        /// [Version(1.2.0)]
        /// [Version_LastChanged("2017-07-06")]
        /// </summary>
        [DataMember]
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime DateFrom { get; set; }

        /// <summary>
        /// 日期区间(结束日期)
        /// [版本号(1.0.x一型，1.1.x二型，1.2.x三型，1.3.x四型)]6.9，
        /// [Version(1.2.0)]
        /// [Version_LastChanged("2017-07-06")]
        /// </summary>
        [DataMember]
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime DateTo { get; set; }

        /// <summary>
        /// 会议类型
        /// [版本号(1.0.x一型，1.1.x二型，1.2.x三型，1.3.x四型)]6.9，
        /// [Version(1.2.0)]
        /// [Version_LastChanged("2017-07-06")]
        /// </summary>
        [DataMember]
        public int EventType { get; set; }

        /// <summary>
        /// 活动所属行业
        /// [版本号(1.0.x一型，1.1.x二型，1.2.x三型，1.3.x四型)]6.9，
        /// [Version(1.2.0)]
        /// [Version_LastChanged("2017-07-06")]
        /// </summary>
        [DataMember]
        public string Industries { get; set; }

        /// <summary>
        /// 活动办公地址
        /// [版本号(1.0.x一型，1.1.x二型，1.2.x三型，1.3.x四型)]6.9，
        /// [Version(1.2.0)]
        /// [Version_LastChanged("2017-07-06")]
        /// </summary>
        [DataMember]
        public string Address { get; set; }

        /// <summary>
        /// 活动对接人
        /// [版本号(1.0.x一型，1.1.x二型，1.2.x三型，1.3.x四型)]7.1，
        /// [Version(1.2.0)]
        /// [Version_LastChanged("2017-07-06")]
        /// </summary>
        [DataMember]
        public string Contact { get; set; }

        /// <summary>
        /// 会议介绍，活动简介
        /// [版本号(1.0.x一型，1.1.x二型，1.2.x三型，1.3.x四型)]7.1，
        /// [Version(1.2.0)]
        /// [Version_LastChanged("2017-07-06")]
        /// </summary>
        [DataMember]
        public string Summary { get; set; }

        /// <summary>
        /// 该活动记录是否草稿状态
        /// [版本号(1.0.x一型，1.1.x二型，1.2.x三型，1.3.x四型)]7.1，
        /// [Version(1.2.0)]
        /// [Version_LastChanged("2017-07-06")]
        /// </summary>
        [DataMember]
        public bool IsTemp { get; set; }

        /// <summary>
        /// 该活动记录是创建者标识
        /// [版本号(1.0.x一型，1.1.x二型，1.2.x三型，1.3.x四型)]7.1，
        /// [Version(1.2.0)]
        /// [Version_LastChanged("2017-07-06")]
        /// </summary>
        [DataMember]
        public long UserId { get; set; }


        /// <summary>
        /// Builds display text for the event's time span, choosing the format by whether both ends
        /// fall on the same calendar day.
        /// </summary>
        public string DateString()
        {
            // Only the date parts are compared, so the times of day never affect which branch
            // runs; an end earlier than the start is not checked here.
            if (DateTo.Date==DateFrom.Date)
            {
                // Same day: start date with year and time, then the end time only. For example,
                // 09:00 to 17:30 on one day gives the dated start followed by "09:00 - 17:30".
                return this.DateFrom.ToString("yyyy年MM月dd日 HH:mm") + " - " + this.DateTo.ToString("HH:mm");
            }
            // Different days: times are dropped and the end date has no year, so a span crossing a
            // year boundary shows only the end month and day.
            return this.DateFrom.ToString("yyyy年MM月dd日") + " - " + this.DateTo.ToString("MM月dd日");
        }

        /// <summary>
        /// True only when FromSite equals the Test source; it is computed on each read and has no
        /// backing field.
        /// </summary>
        public bool IsTest
        {
            get
            {
                return FromSite == SignIn.Common.Enums.HYEnum.EventFromSite.Test;
            }
        }

        /// <summary>
        /// 活动来源
        /// </summary>
        public SignIn.Common.Enums.HYEnum.EventFromSite FromSite { get; set; }

        /// <summary>
        /// 活动报名表自定义字段集合(伴生数据表模型)
        /// [版本号(1.0.x一型，1.1.x二型，1.2.x三型，1.3.x四型)]7,
        /// [Version(1.0.1)]
        /// [Version_LastChanged("2015-10-13")]
        /// </summary>
        private List<CLEventUserJoinField> _fields;

        /// <summary>
        /// Custom registration fields of the event, stored for SQLite through the JSON string twin
        /// SqliteFields.
        /// </summary>
        [SQLite.IgnoreAttribute]
        [DataMember]
        public List<CLEventUserJoinField> Fields
        {
            // Lazily creates the list, so the SqliteFields getter always has something to
            // serialize.
            get
            {
                if (_fields == null)
                {
                    _fields = new List<CLEventUserJoinField>();
                }
                return _fields;
            }
            set
            {
                _fields = value;
            }
        }

        /// <summary>
        /// JSON form of Fields; assigning it replaces the list, and an empty string clears it.
        /// </summary>
        [BsonIgnore]
        [Obsolete("Sqlite存储用，请用Fields属性")]
        public string SqliteFields
        {
            get
            {
                return JsonConvert.SerializeObject(Fields);
            }
            set
            {

                // A failed deserialization is ignored, so the previous Fields value survives a
                // corrupt stored string.
                try
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        Fields = new List<CLEventUserJoinField>();
                    }
                    else
                    {
                        Fields = JsonConvert.DeserializeObject<List<CLEventUserJoinField>>(value);
                    }
                }
                catch { }
            }
        }


        /// <summary>
        /// 购票报名活动行业分类集合
        /// [版本号(1.0.x一型，1.1.x二型，1.2.x三型，1.3.x四型)]6.9，
        /// [Version(1.2.0)]
        /// [Version_LastChanged("2017-07-06")]
        /// </summary>
        private List<HYJoinCate> _joinCates;
        /// <summary>
        /// Category list for ticketed registration, paired with the JSON twin SqliteJoinCates.
        /// </summary>
        [DataMember]
        [IgnoreAttribute]
        public List<HYJoinCate> JoinCates
        {
            // Never returns null: an unset or null-assigned field becomes an empty list here.
            get
            {
                if (_joinCates == null)
                {
                    _joinCates = new List<HYJoinCate>();
                }
                return _joinCates;
            }
            set
            {
                _joinCates = value;
            }
        }

        /// <summary>
        /// Serialized through the JoinCates getter, so an unset list is stored as "[]".
        /// </summary>
        [BsonIgnore]
        [Obsolete("Sqlite存储用，请用JoinCates属性")]
        public string SqliteJoinCates
        {
            get
            {
                return JsonConvert.SerializeObject(JoinCates);
            }
            set
            {

                // Exceptions from bad JSON are caught and dropped, leaving JoinCates as it was.
                try
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        JoinCates = new List<HYJoinCate>();
                    }
                    else
                    {
                        JoinCates = JsonConvert.DeserializeObject<List<HYJoinCate>>(value);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Stored as a plain long; this class applies no unit or conversion to it.
        /// </summary>
        public long LastActivedTime { get; set; }

        /// <summary>
        /// 是否不再显示 已经存在 对于的表格列
        /// </summary>
        public bool IsNotShowImportNotify { get; set; }

        /// <summary>
        /// 5x接口打印最大次数
        /// </summary>
        [TargetVersion("5.x")]
        [DataMember]
        public long JoinMaxSignInPrintCount { get; set; }

        /// <summary>
        /// 客户端是否显示手机号字段，校验手机号（黑名单和号码是否 为指定的运营商）
        /// </summary>
        [TargetVersion("5.6.8.x")]
        [DataMember]
        public bool JoinMobileCanVisible { get; set; }

        /// <summary>
        /// 市场渠道，报名到会时 的市场渠道属性
        /// </summary>
        private List<EvtaTraMarketChannel> _marketChannels;
        /// <summary>
        /// Market channels list, mirrored as JSON by SqliteMarketChannels.
        /// </summary>
        [DataMember]
        [IgnoreAttribute]
        public List<EvtaTraMarketChannel> MarketChannels
        {
            // Created empty on first read, so adding a channel works on a freshly built event.
            get
            {
                if (_marketChannels == null)
                {
                    _marketChannels = new List<EvtaTraMarketChannel>();
                }
                return _marketChannels;
            }
            set
            {
                _marketChannels = value;
            }
        }

        /// <summary>
        /// JSON twin of MarketChannels; null or empty text resets the list to empty.
        /// </summary>
        [BsonIgnore]
        [Obsolete("Sqlite存储用，请用MarketChannels属性")]
        public string SqliteMarketChannels
        {
            get
            {
                return JsonConvert.SerializeObject(MarketChannels);
            }
            set
            {

                // Any deserialization error is swallowed and the existing channels are kept.
                try
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        MarketChannels = new List<EvtaTraMarketChannel>();
                    }
                    else
                    {
                        MarketChannels = JsonConvert.DeserializeObject<List<EvtaTraMarketChannel>>(value);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// （报名表单配置）管理员可见数据过滤器
        /// [版本号(1.0.x一型，1.1.x二型，1.2.x三型，1.3.x四型)]6.1，
        /// [Version(1.2.0)]
        /// [Version_LastChanged("2017-07-06")]
        /// </summary>
        private List<UserPermission> _userPermissions;

        /// <summary>
        /// Per-user permissions list, mirrored as JSON by SqliteUserPermissions.
        /// </summary>
        [DataMember]
        [IgnoreAttribute]
        public List<UserPermission> UserPermissions
        {
            // Lazy creation guarantees a non-null list for callers and for the string twin.
            get
            {
                if (_userPermissions == null)
                {
                    _userPermissions = new List<UserPermission>();
                }
                return _userPermissions;
            }
            set
            {
                _userPermissions = value;
            }
        }

        /// <summary>
        /// Reading it gives the JSON array of UserPermissions; writing it replaces the list
        /// entirely.
        /// </summary>
        [BsonIgnore]
        [Obsolete("Sqlite存储用，请用UserPermissions属性")]
        public string SqliteUserPermissions
        {
            get
            {
                return JsonConvert.SerializeObject(UserPermissions);
            }
            set
            {

                // Malformed JSON is ignored, leaving the permissions that were set before.
                try
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        UserPermissions = new List<UserPermission>();
                    }
                    else
                    {
                        UserPermissions = JsonConvert.DeserializeObject<List<UserPermission>>(value);
                    }
                }
                catch { }
            }
        }


        /// <summary>
        /// 与设计中心时间同步 20161215 v5.0.1
        /// 是否自由选择打印设计以提高打印速度
        /// </summary>
        [DataMember]
        public bool EnableAutoPrintMaxPriorityDesign { get; set; }


        /// <summary>
        /// Backing field for InvoiceTypes; its string twin stores numeric enum values instead of
        /// JSON.
        /// </summary>
        private List<InvoiceType> _invoiceTypes;
        [DataMember]
        [IgnoreAttribute]
        public List<InvoiceType> InvoiceTypes
        {
            // Returns a new empty list whenever the field is null, so the string twin can call Add
            // on it directly.
            get
            {
                if (_invoiceTypes == null)
                {
                    _invoiceTypes = new List<InvoiceType>();
                }
                return _invoiceTypes;
            }
            set
            {
                _invoiceTypes = value;
            }
        }




        /// <summary>
        /// Comma-separated form of InvoiceTypes: each enum is written as its integer value and
        /// parsed back with validation.
        /// </summary>
        [BsonIgnore]
        [Obsolete("Sqlite存储用，请用InvoiceTypes属性")]
        public string SqliteInvoiceTypes
        {
            get
            {
                // An empty list produces an empty string rather than any JSON text.
                if (InvoiceTypes != null && InvoiceTypes.Any())
                {
                    // Each enum becomes its integer value; for example, types whose values are 1
                    // and 3 give "1,3".
                    return string.Join(",", InvoiceTypes.Select(t => ((int)t).ToString()).ToArray());
                }
                return "";
            }
            set
            {
                // The list is replaced before parsing, so old entries are cleared even when the
                // new text is empty or holds nothing valid.
                InvoiceTypes = new List<InvoiceType>();
                if (!String.IsNullOrEmpty(value))
                {
                    // RemoveEmptyEntries drops blanks left by doubled or trailing commas, so
                    // "1,,3," yields only the pieces "1" and "3".
                    var arr = value.Split(new []{','},StringSplitOptions.RemoveEmptyEntries);
                    if (arr.Any())
                    {
                        var invoiceType = typeof (InvoiceType);
                        foreach (var str in arr)
                        {
                            int id;
                            // Pieces that are not integers, or integers that InvoiceType does not
                            // define, are skipped without an error; repeated values are added
                            // again as duplicates.
                            if (int.TryParse(str, out id) && Enum.IsDefined(invoiceType, id))
                            {
                                InvoiceTypes.Add((InvoiceType) id);
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// 是否由主办方免费提供发票
        /// </summary>
        public bool OfferInvoice { get; set; }

        /// <summary>
        /// 发票领取方式
        /// </summary>
        public InvoiceDeliveryType InvoiceDeliveryType { get; set; }

        /// <summary>
        /// Backing field for InvoiceContents; its string twin joins the texts with commas.
        /// </summary>
        private List<string> _invoiceContents;

        [DataMember]
        [IgnoreAttribute]
        public List<string> InvoiceContents
        {
            // Lazily created, so the string twin's getter can call Any without a null check.
            get
            {
                if (_invoiceContents == null)
                {
                    _invoiceContents = new List<string>();
                }
                return _invoiceContents;
            }
            set
            {
                _invoiceContents = value;
            }
        }

        /// <summary>
        /// Plain comma-joined form of InvoiceContents, with no JSON and no escaping.
        /// </summary>
        [BsonIgnore]
        [Obsolete("Sqlite存储用，请用InvoiceContents属性")]
        public string SqliteInvoiceContents
        {
            get
            {
                // An empty list is stored as an empty string.
                if (InvoiceContents.Any())
                {
                    // Entries must not contain commas to survive a round trip: an entry "a,b" is
                    // read back as the two entries "a" and "b".
                    return string.Join(",", InvoiceContents.ToArray());
                }
                return "";
            }
            set
            {
                // Replaced first, so assigning null or empty text clears the contents.
                InvoiceContents = new List<string>();
                if (!String.IsNullOrEmpty(value))
                {
                    // Empty pieces are dropped, so an empty entry written out is not restored on
                    // reading.
                    var arr = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    InvoiceContents.AddRange(arr);
                }

            }
        }

        /// <summary>
        /// 是否启用人脸签到
        /// </summary>
        [DataMember]
        public bool IsOpenFaceSign { get; set; }


        /// <summary>
        /// Backing field for the enabled package modules, mirrored as JSON by SqliteEnableModules.
        /// </summary>
        private List<SignIn.Common.Enums.HYEnum.PackageChildsType> _enableModules;

        [IgnoreAttribute]
        [DataMember]
        public List<SignIn.Common.Enums.HYEnum.PackageChildsType> EnableModules
        {
            // Never returns null; a missing list becomes an empty one here.
            get
            {
                if (_enableModules == null)
                {
                    _enableModules = new List<SignIn.Common.Enums.HYEnum.PackageChildsType>();
                }
                return _enableModules;
            }
            set
            {
                _enableModules = value;
            }
        }

        /// <summary>
        /// JSON twin of EnableModules; the value written is the array produced from the lazy
        /// getter.
        /// </summary>
        [BsonIgnore]
        [Obsolete("Sqlite存储用，请用MarketChannels属性")]
        public string SqliteEnableModules
        {
            get
            {
                return JsonConvert.SerializeObject(EnableModules);
            }
            set
            {

                // Invalid JSON or unknown values that make deserialization throw are ignored,
                // leaving EnableModules unchanged.
                try
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        EnableModules = new List<SignIn.Common.Enums.HYEnum.PackageChildsType>();
                    }
                    else
                    {
                        EnableModules = JsonConvert.DeserializeObject<List<SignIn.Common.Enums.HYEnum.PackageChildsType>>(value);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// 是否允许与会者 在线查看：会议手册 证书
        /// </summary>
        [DataMember]
        public bool IsOnline { get; set; }

        /// <summary>
        /// 覆盖父类的不可编辑属性 
        /// </summary>
        /// <param name="oldVersionObject"></param>
        public override void RestoreUneditableProperties(EntityObjectBase oldVersionObject)
        {
            // Only delegates to the base implementation; this class restores no additional
            // properties of its own.
            base.RestoreUneditableProperties(oldVersionObject);
           
        }
    }
}
