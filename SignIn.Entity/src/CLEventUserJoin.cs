/*
 * Models one attendee's registration for an event as an entity that is written through MongoDB,
 * Json.NET and DataContract serializers and through a SQLite layer. The constructors either set
 * registration defaults or copy another record member by member. Three optional times are kept as
 * tick counts, with DateTime.MaxValue.Ticks meaning no value, and all four collections are created
 * on first read, so their getters never return null. Obsolete string properties flatten those
 * collections into JSON or comma-separated text for SQLite and rebuild them on assignment. Room,
 * hotel and partner accessors read and write normalized entries in ExtraFields.
 */
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Bson.Serialization.Options;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SignIn.Common;
using SignIn.Common.Attributes;
using SignIn.Common.Extensions;
using SignIn.Common.Enums;
using SignIn.SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security;

namespace SignIn.Entity
{
    /// <summary>
    /// Because of MemberSerialization.OptOut, Json.NET serializes every public member here unless
    /// it carries JsonIgnore. Because of BsonIgnoreExtraElements(true), the MongoDB driver skips
    /// stored fields that have no matching member instead of throwing.
    /// </summary>
    [DataContract]
    [Serializable]

    [BsonIgnoreExtraElements(true)]
    [JsonObject(MemberSerialization.OptOut)]
    public class CLEventUserJoin : SupportLocalEditObjectBase
    {
        /// <summary>
        /// Property names for filter conditions.
        /// </summary>
        public static class PropertyName
        {
            /// <summary>
            /// Holds the same text as Descriptor.EventIdPropertyName, which is the name of the
            /// EventId property, so a filter built with either constant targets the same member.
            /// </summary>
            public const string EventId = "EventId";
        }

        /// <summary>
        /// Sets the defaults a new registration starts with: confirmed status, paid, assigned, cash
        /// payment, mobile pad as source, an undefined order payment type and a new uuid. These
        /// assignments run after the base constructor, so UpdateTime ends up as the moment of
        /// construction. A caller building an unpaid, unassigned or pending registration has to
        /// override IsPaid, IsAssigned or Status afterwards.
        /// </summary>
        public CLEventUserJoin()
            : base()
        {
            PayType = HYEnum.PayTypeEnum.Cash;
            FromSite = HYEnum.JoinFromSite.MobilePad;
            // Guid.ToString() with no format gives the 36-character hyphenated lowercase form,
            // which fits within the 50-character length documented on uuid.
            uuid = Guid.NewGuid().ToString();
            IsPaid = true;
            IsAssigned = true;
            UpdateTime = DateTime.Now;
            Status = HYEnum.JoinStatus.Confirm;
            OrderPayType = HYEnum.PayType.Undefined;
        }

        /// <summary>
        /// This starts from the default constructor, so a null clone yields a default object with a
        /// fresh uuid. Reference members such as ExtraFields, OrderIdList, DiscountCode and the
        /// ticket list are shared with the source, not copied, so editing one object's collections
        /// changes the other's. FaceCutImagePath and NotRecordToModifyLog are not copied
        /// and keep their defaults.
        /// </summary>
        public CLEventUserJoin(CLEventUserJoin clone)
            : this()
        {
            if (clone != null)
            {
                this.LocalId = clone.LocalId;
                this.UpdateTime = clone.UpdateTime;
                this.Tag = clone.Tag;
                this.ScrmCompanyId = clone.ScrmCompanyId; ;
                this.IsDeleted = clone.IsDeleted;
                // Copying uuid and UpdateTime replaces the fresh Guid and current time that this()
                // set, so the copy carries the same identity and update time as its source.
                this.uuid = clone.uuid;
                this.CreateTime = clone.CreateTime;
                // Reading clone.AddTime runs its getter, which replaces a pre-1970 value with
                // DateTime.Now on the source itself, so both objects end with that same time.
                this.AddTime = clone.AddTime;
                this.JoinId = clone.JoinId;
                // IsAssigned, IsPaid and Status from the source replace the true, true and Confirm
                // defaults set by this(), so a copy of an unassigned, unpaid or pending record
                // keeps those states.
                this.IsAssigned = clone.IsAssigned;
                this.MemberNumber = clone.MemberNumber;
                this.WeiXinOpenId = clone.WeiXinOpenId;
                this.EventTitle = clone.EventTitle;
                this.IsPrePare = clone.IsPrePare;
                this.EventId = clone.EventId;
                this.UserId = clone.UserId;
                this.JoinCateId = clone.JoinCateId;
                this.RealName = clone.RealName;
                this.EventUserJoinImage = clone.EventUserJoinImage;
                this.AllowExchangeNameCard = clone.AllowExchangeNameCard;
                this.Email = clone.Email;
                this.ConfirmTime = clone.ConfirmTime;
                this.CardImagePath = clone.CardImagePath;
                this.Company = clone.Company;
                this.PosStatusEx = clone.PosStatusEx;
                this.Mobile = clone.Mobile;
                this.PNOpenId = clone.PNOpenId;
                this.WeiXin = clone.WeiXin;
                this.IsSignIn = clone.IsSignIn;
                // The copy goes through both SignInTime accessors, so a source holding the
                // MaxValue sentinel stays without a value. PayTime and LastPrintTime below are
                // copied the same way.
                this.SignInTime = clone.SignInTime;
                this.SignInCode = clone.SignInCode;
                this.IsPaid = clone.IsPaid;
                this.PayTime = clone.PayTime;
                this.PayType = clone.PayType;
                this.AddIP = clone.AddIP;
                this.UpdateIP = clone.UpdateIP;
                this.FromSite = clone.FromSite;
                this.UserGroup = clone.UserGroup;
                this.IsSubstitued = clone.IsSubstitued;
                // Reading ExtraFields through its getter creates an empty dictionary on the source
                // when it had none, and that same instance is then stored here. The same happens
                // for OrderIdList, DiscountCode and TicketInfoList.
                this.ExtraFields = clone.ExtraFields;
                this.Remarks = clone.Remarks;
                this.TotalAwardMoney = clone.TotalAwardMoney;
                this.LastAwardTime = clone.LastAwardTime;
                this.AwardLotteryIds = clone.AwardLotteryIds;
                this.JoinContactId = clone.JoinContactId;
                this.TrackingCode = clone.TrackingCode;

                this.__v = clone.__v;
                this.SiteDiscountCode = clone.SiteDiscountCode;
                this.Status = clone.Status;
                this.AllowSendCodeTimes = clone.AllowSendCodeTimes;
                this.AllowSendSMSTimes = clone.AllowSendSMSTimes;
                this.SendCodeTimes = clone.SendCodeTimes;
                this.SendSMSTimes = clone.SendSMSTimes;
                this.UseReplySMS = clone.UseReplySMS;
                this.IdCardNo = clone.IdCardNo;
                this.IsEmailOpened = clone.IsEmailOpened;
                this.IdCardType = clone.IdCardType;
                this.PrintCount = clone.PrintCount;
                this.DepartmentEx = clone.DepartmentEx;
                this.PrintBG = clone.PrintBG;
                this.LastPrintTime = clone.LastPrintTime;
                this.FullPY = clone.FullPY;
                this.Address = clone.Address;
                this.TicketId = clone.TicketId;
                this.TicketPrice = clone.TicketPrice;
                this.TicketTitle = clone.TicketTitle;
                this.JoinCateName = clone.JoinCateName;
                this.CountryEx = clone.CountryEx;
                this.CityEx = clone.CityEx;
                this.ProvinceEx = clone.ProvinceEx;
                this.NeedUpload = clone.NeedUpload;
                this.IsUpdateImport = clone.IsUpdateImport;
                this.IsUpdateImport = clone.IsUpdateImport;
                this.ImportErrorMsg = clone.ImportErrorMsg;
                this.ImportErrorID = clone.ImportErrorID;
                this.ImportedLine = clone.ImportedLine;
                this.OrderIdList = clone.OrderIdList;
                this.OrderPayType = clone.OrderPayType;
                this.ChannelID = clone.ChannelID;
                this.BelongsUserId = clone.BelongsUserId;

                this.PersonId = clone.PersonId;
                this.FaceStatus = clone.FaceStatus;
                this.FaceMessage = clone.FaceMessage;
                this.SignImagePath = clone.SignImagePath;
                this.EnableNotUpLoadYoutu = clone.EnableNotUpLoadYoutu;

                this.DiscountCode = clone.DiscountCode;

                this.FaceFeatureBase64String = clone.FaceFeatureBase64String;
                this.TicketInfoList = clone.TicketInfoList;
                this.ContactName = clone.ContactName;
                this.ContactMobilePhone = clone.ContactMobilePhone;
                this.ContactEmail = clone.ContactEmail;
                this.RealPayMoney = clone.RealPayMoney;
                this.RealPayRemark = clone.RealPayRemark;
            }
        }

        #region 属性

        /// <summary>
        /// 宿管的公司id
        /// </summary>
        [DataMember]
        public long? ScrmCompanyId
        {
            get;
            set;
        }
        /// <summary>
        /// 说明:是否已删除
        /// 是否必填:false 是否是集合:false 
        /// 数据长度:0
        /// </summary>
        [Ignore]
        public bool IsDeleted { get; set; }


        /// <summary>
        /// 说明:UUID
        /// 是否必填:false 是否是集合:false 
        /// 数据长度:50  
        /// </summary>
        [DataMember]
        [MongoIndexed]
        public String uuid { get; set; }

        [JsonConverter(typeof(IsoDateTimeConverter))]
        private DateTime _AddTime;
        /// <summary>
        /// 说明:记录添加时间
        /// 是否必填:false 是否是集合:false 
        /// </summary>
        [DataMember]
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime AddTime
        {
            get
            {
                // A value before 1970, including the default year-1 value of a never-assigned
                // object, is replaced by DateTime.Now and stored, so the first read fixes the add
                // time. Example: a new object read at 10:00 returns 10:00, and a read at 11:00
                // still returns 10:00. Any serializer or the copy constructor reading this
                // property also triggers the change.
                if (_AddTime.Year < 1970)
                {
                    _AddTime = DateTime.Now;
                }
                return _AddTime;
            }
            set
            {
                _AddTime = value;
            }
        }

        /// <summary>
        /// 说明:参会者ID
        /// 是否必填:true 是否是集合:false 
        /// </summary>
        [DataMember]
        [Indexed]
        [MongoIndexed]
        [BussinessPrimaryKeyProperty]
        public Int64 JoinId { get; set; }

        /// <summary>
        /// 说明:是否指派
        /// 是否必填:false 是否是集合:false 
        /// </summary>
        [DataMember]
        public Boolean IsAssigned { get; set; }

        /// <summary>
        /// 说明:会员号
        /// 是否必填:false 是否是集合:false 
        /// </summary>
        [DataMember]
        public String MemberNumber { get; set; }

        /// <summary>
        /// 说明:微信OpenId
        /// 是否必填:false 是否是集合:false 
        /// 数据长度:100  
        /// </summary>
        [DataMember]
        public String WeiXinOpenId { get; set; }

        /// <summary>
        /// 说明:会议标题
        /// 是否必填:false 是否是集合:false 
        /// 数据长度:255  
        /// </summary>
        [DataMember]
        public String EventTitle { get; set; }

        /// <summary>
        /// 说明:是否来自预公布
        /// 是否必填:false 是否是集合:false 
        /// </summary>
        [DataMember]
        public Boolean IsPrePare { get; set; }

        /// <summary>
        /// 说明:会议ID
        /// 是否必填:false 是否是集合:false 
        /// </summary>
        [DataMember]
        [MongoIndexed]
        [Indexed]
        public Int64 EventId { get; set; }

        /// <summary>
        /// 说明:用户ID
        /// 是否必填:false 是否是集合:false 
        /// </summary>
        [DataMember]
        public Int64 UserId { get; set; }

        /// <summary>
        /// 说明:参会者类别Id
        /// 是否必填:false 是否是集合:false 
        /// </summary>
        [DataMember]
        public Int64 JoinCateId { get; set; }

        /// <summary>
        /// 说明:姓名
        /// 是否必填:false 是否是集合:false 
        /// 数据长度:255  
        /// </summary>
        [DataMember]
        [Indexed]
        [MongoIndexed]
        public String RealName { get; set; }

        /// <summary>
        /// 说明:参会者图片
        /// 是否必填:false 是否是集合:false 
        /// 数据长度:255  
        /// </summary>
        [DataMember]
        public String EventUserJoinImage { get; set; }

        /// <summary>
        /// 说明:是否允许交换名片
        /// 是否必填:false 是否是集合:false 
        /// </summary>
        [DataMember]
        public Boolean AllowExchangeNameCard { get; set; }

        /// <summary>
        /// 说明:Email
        /// 是否必填:false 是否是集合:false 
        /// 数据长度:255  
        /// </summary>
        [DataMember]
        [Indexed]
        [MongoIndexed]
        public String Email { get; set; }

        /// <summary>
        /// 说明:指派时间
        /// 是否必填:false 是否是集合:false 
        /// 数据长度:50  
        /// </summary>
        [DataMember]
        public String ConfirmTime { get; set; }

        /// <summary>
        /// 说明:名片照片路径
        /// 是否必填:false 是否是集合:false 
        /// 数据长度:255  
        /// </summary>
        [DataMember]
        public String CardImagePath { get; set; }

        /// <summary>
        /// 说明:单位
        /// 是否必填:false 是否是集合:false 
        /// 数据长度:255  
        /// </summary>
        [DataMember]
        public String Company { get; set; }
        /// <summary>
        /// 说明:部门
        /// 是否必填:false 是否是集合:false 
        /// 数据长度:255
        /// </summary>
        [DataMember]
        public string DepartmentEx { get; set; }
        /// <summary>
        /// 说明:职务
        /// 是否必填:false 是否是集合:false 
        /// 数据长度:255  
        /// </summary>
        [DataMember]
        public String PosStatusEx { get; set; }

        /// <summary>
        /// 说明:联系电话
        /// 是否必填:false 是否是集合:false 
        /// 数据长度:50  
        /// </summary>
        [DataMember]
        [Indexed]
        [MongoIndexed]
        public String Mobile { get; set; }

        /// <summary>
        /// 说明:PN通道OpenId
        /// 是否必填:false 是否是集合:false 
        /// 数据长度:200  
        /// </summary>
        [DataMember]
        public String PNOpenId { get; set; }

        /// <summary>
        /// 说明:微信账号
        /// 是否必填:false 是否是集合:false 
        /// 数据长度:50  
        /// </summary>
        [DataMember]
        public String WeiXin { get; set; }

        /// <summary>
        /// 说明:参会者签到状态
        /// 是否必填:false 是否是集合:false 
        /// </summary>
        [DataMember]
        [Indexed]
        [MongoIndexed]
        public Boolean IsSignIn { get; set; }

        /// <summary>
        /// Backing store for SignInTime as raw ticks, where DateTime.MaxValue.Ticks marks no value.
        /// The field starts at 0, not at the sentinel, so until SignInTime is assigned the getter
        /// returns the tick-0 DateTime (year 1) rather than null.
        /// Descriptor.SignInTimePropertyInnerFieldName refers to this field by name, so renaming
        /// the field needs that constant changed too.
        /// </summary>
        private long _signInTimeTicks;
        /// <summary>
        /// 说明:签到时间
        /// 是否必填:false 是否是集合:false 
        /// </summary>
        [JsonConverter(typeof(IsoDateTimeConverter))]
        [DataMember]
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime? SignInTime
        {
            get
            {
                if (_signInTimeTicks == DateTime.MaxValue.Ticks)
                {
                    return null;
                }
                else
                {
                    // Only the ticks are kept, so the DateTimeKind of the assigned value is lost
                    // and the result has Kind Unspecified with the same clock reading. For
                    // example, 08:00 UTC comes back as an unspecified 08:00.
                    return new DateTime(_signInTimeTicks);
                }
            }
            set
            {
                // Both null and any value the IsNull extension reports store the sentinel, so all
                // such values read back as null.
                if (value.HasValue == false || value.Value.IsNull())
                {
                    _signInTimeTicks = DateTime.MaxValue.Ticks;
                }
                else
                {
                    _signInTimeTicks = value.Value.Ticks;
                }
            }
        }

        /// <summary>
        /// 说明:签到码,说明:签到激活码
        /// 是否必填:false 是否是集合:false 
        /// 数据长度:50  
        /// </summary>
        [DataMember]
        [Indexed]
        [MongoIndexed]
        public String SignInCode { get; set; }

        /// <summary>
        /// 说明:是否付款
        /// 是否必填:false 是否是集合:false 
        /// 数据长度:0  
        /// </summary>
        [Indexed]
        [DataMember]
        [MongoIndexed]
        public Boolean IsPaid { get; set; }

        /// <summary>
        /// Uses the same tick scheme as SignInTime: MaxValue ticks mean no value, the initial 0
        /// reads as the year-1 date, and Descriptor.PayTimePropertyInnerFieldName names this field.
        /// </summary>
        private long _payTimeTicks;
        /// <summary>
        /// 说明:付款时间
        /// 是否必填:false 是否是集合:false 
        /// </summary>
        [JsonConverter(typeof(IsoDateTimeConverter))]
        [DataMember]
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime? PayTime
        {
            get
            {
                if (_payTimeTicks == DateTime.MaxValue.Ticks)
                {
                    return null;
                }
                else
                {
                    // As with SignInTime, the rebuilt value has Kind Unspecified whatever Kind was
                    // assigned.
                    return new DateTime(_payTimeTicks);
                }
            }
            set
            {
                if (value.HasValue == false || value.Value.IsNull())
                {
                    _payTimeTicks = DateTime.MaxValue.Ticks;
                }
                else
                {
                    _payTimeTicks = value.Value.Ticks;
                }
            }
        }

        /// <summary>
        /// 说明:支付方式（1现金 2银行卡 3支票）
        /// 是否必填:false 是否是集合:false 
        /// </summary>
        [DataMember]
        public HYEnum.PayTypeEnum PayType { get; set; }

        /// <summary>
        /// 说明：来自订单的支付方式,默认值为-1
        /// </summary>
        [DataMember]
        public HYEnum.PayType OrderPayType { get; set; }
        /// <summary>
        /// 说明：来自订单的实际支付金额,空表示没有订单，或者此字段没有意义
        /// </summary>
        [DataMember]
        public double? RealPayMoney { get; set; }

        /// <summary>
        /// 说明：来自订单的实际支付备注或者线下支付备注信息
        /// </summary>
        [DataMember]
        public string RealPayRemark { get; set; }

        /// <summary>
        /// 说明:添加IP
        /// 是否必填:false 是否是集合:false 
        /// 数据长度:50  
        /// </summary>
        [DataMember]
        public String AddIP { get; set; }

        /// <summary>
        /// 说明:更新IP
        /// 是否必填:false 是否是集合:false 
        /// 数据长度:50  
        /// </summary>
        [DataMember]
        public String UpdateIP { get; set; }

        /// <summary>
        /// 说明:来源方式
        /// 是否必填:false 是否是集合:false 
        /// </summary>
        [DataMember]
        public HYEnum.JoinFromSite FromSite { get; set; }

        /// <summary>
        /// 说明:客户分组描述
        /// 是否必填:false 是否是集合:false 
        /// 数据长度:255  
        /// </summary>
        [DataMember]
        public String UserGroup { get; set; }

        /// <summary>
        /// 说明:是代会
        /// 是否必填:false 是否是集合:false 
        /// </summary>
        [DataMember]
        public Boolean IsSubstitued { get; set; }

        /// <summary>
        /// 说明:扩展字段
        /// 是否必填:false 是否是集合:false 
        /// 数据长度:5000  
        /// </summary>
        [BsonIgnore]
        [JsonIgnore]
        private Dictionary<string, string> _ExtraFields;
        /// <summary>
        /// The getter creates an empty dictionary when the field is null, so it never returns null,
        /// and assigning null only resets it to empty on the next read. The room, hotel and partner
        /// accessors further down store their values here under fixed keys. As a public member
        /// without JsonIgnore, this property carries those entries into JSON.
        /// </summary>
        [DataMember]
        [Ignore]
        public Dictionary<string, string> ExtraFields
        {
            get
            {
                if (_ExtraFields == null) { _ExtraFields = new Dictionary<string, string>(); }
                return _ExtraFields;
            }
            set
            {
                _ExtraFields = value;
            }
        }

        /// <summary>
        /// 说明:备注
        /// 是否必填:false 是否是集合:false 
        /// 数据长度:5000  
        /// </summary>
        [DataMember]
        public String Remarks { get; set; }

        /// <summary>
        /// 说明:抽奖总金额
        /// 是否必填:true 是否是集合:false 
        /// </summary>
        [DataMember]
        public decimal TotalAwardMoney { get; set; }

        /// <summary>
        /// 说明:最后一次抽奖时间
        /// 是否必填:false 是否是集合:false 
        /// </summary>
        [JsonConverter(typeof(IsoDateTimeConverter))]
        [DataMember]
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime? LastAwardTime { get; set; }

        /// <summary>
        /// 说明:中奖的lottery记录ids,以逗号分隔,此字段仅用于扫描界面上显示哪些灯亮--客户端可能已经删除了
        /// 是否必填:true 是否是集合:false 
        /// </summary>
        [DataMember]
        public string AwardLotteryIds { get; set; }

        /// <summary>
        /// 说明:1.2.0.0
        /// 是否必填:false 是否是集合:false 
        /// </summary>
        [DataMember]
        public int __v { get; set; }

        /// <summary>
        /// 说明:网站报名填写的优惠码
        /// 是否必填:false 是否是集合:false 
        /// </summary>
        [DataMember]
        public String SiteDiscountCode { get; set; }

        /// <summary>
        /// 说明:参会者状态
        /// 是否必填:true 是否是集合:false 
        /// </summary>
        [DataMember]
        public HYEnum.JoinStatus Status { get; set; }
        /// <summary>
        /// 状态转字符串
        /// </summary>
        [JsonIgnore]
        public string StatusStr
        {
            get
            {
                // Maps the four named statuses to their display text. Any other Status value,
                // including an undefined number, falls to default and returns an empty string.
                // JsonIgnore keeps this derived text out of JSON, so it is rebuilt from Status on
                // every read.
                switch (Status)
                {
                    case HYEnum.JoinStatus.Wait:
                        return "待审核";
                    case HYEnum.JoinStatus.Confirm:
                        return "同意";
                    case HYEnum.JoinStatus.Refuse:
                        return "拒绝";
                    case HYEnum.JoinStatus.Cancel:
                        return "取消报名";
                    default:
                        break;
                }
                return "";
            }
        }

        /// <summary>
        /// 剩余发送验证码的次数
        /// </summary>
        [DataMember]
        public int SendCodeTimes { get; set; }

        /// <summary>
        /// 允许验证发送验证码的次数
        /// </summary>
        [DataMember]
        public int AllowSendCodeTimes { get; set; }

        /// <summary>
        ///  允许再发送短信的次数
        /// </summary>
        [DataMember]
        public int AllowSendSMSTimes { get; set; }
        /// <summary>
        ///  再发送短信的次数
        /// </summary>
        [DataMember]
        public int SendSMSTimes { get; set; }
        /// <summary>
        /// 是否使用回复短信
        /// </summary>
        [DataMember]
        public bool UseReplySMS { get; set; }

        /// <summary>
        /// 邮件是否已打开
        /// </summary>
        [DataMember]
        public bool IsEmailOpened { get; set; }

        /// <summary>
        /// 用于微信扫码打印的跟踪码
        /// </summary>
        [DataMember]
        [Indexed]
        [MongoIndexed]
        public String TrackingCode { get; set; }

        /// <summary>
        /// 证件号码
        /// </summary>
        [DataMember]
        [Indexed]
        [MongoIndexed]
        public String IdCardNo { get; set; }
        /// <summary>
        /// 证件类型
        /// </summary>
        [DataMember]
        public String IdCardType { get; set; }
        /// <summary>
        /// 打印次数
        /// </summary>
        [DataMember]
        public int PrintCount { get; set; }
        /// <summary>
        /// 打印的签到背景图
        /// </summary>
        [DataMember]
        public string PrintBG { get; set; }
        /// <summary>
        /// 最后打印时间
        /// </summary>
        private long _lastPrintTimeTicks;
        /// <summary>
        /// Uses _lastPrintTimeTicks with the same MaxValue sentinel as SignInTime and PayTime, so
        /// an object never assigned a print time reads back the tick-0 date.
        /// Descriptor.LastPrintTimePropertyInnerFieldName names the backing field.
        /// </summary>
        [JsonConverter(typeof(IsoDateTimeConverter))]
        [DataMember]
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime? LastPrintTime
        {
            get
            {
                if (_lastPrintTimeTicks == DateTime.MaxValue.Ticks)
                {
                    return null;
                }
                else
                {
                    return new DateTime(_lastPrintTimeTicks);
                }
            }
            set
            {
                if (value.HasValue == false || value.Value.IsNull())
                {
                    _lastPrintTimeTicks = DateTime.MaxValue.Ticks;
                }
                else
                {
                    _lastPrintTimeTicks = value.Value.Ticks;
                }
            }
        }
        /// <summary>
        /// 全拼拼音
        /// </summary>
        [Indexed]
        [DataMember]
        public string FullPY { get; set; }

        /// <summary>
        /// 说明：地址
        /// </summary>
        [DataMember]
        public string Address { get; set; }

        /// <summary>
        /// 票id
        /// </summary>
        [DataMember]
        public long TicketId { get; set; }
        /// <summary>
        /// 票名称
        /// </summary>
        [DataMember]
        public string JoinCateName { get; set; }

        /// <summary>
        /// 票价
        /// </summary>
        [DataMember]
        public double TicketPrice { get; set; }
        /// <summary>
        /// 票种
        /// </summary>
        [DataMember]
        public string TicketTitle { get; set; }
        /// <summary>
        /// 买的票列表
        /// </summary>
        private List<TicketInfo> _ticketInfoList;
        /// <summary>
        /// The list is created empty on first read, so callers can Add without a null check.
        /// SqliteTicketInfoList carries this list as JSON text.
        /// </summary>
        [DataMember]
        [Ignore]
        public List<TicketInfo> TicketInfoList
        {
            get
            {
                if (_ticketInfoList == null)
                {
                    _ticketInfoList = new List<TicketInfo>();
                }
                return _ticketInfoList;
            }
            set
            {
                _ticketInfoList = value;
            }
        }

        /// <summary>
        ///[系统属性]所有票的名称集合[第一个票名称,第二个票名称]
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [BsonIgnore]
        [Ignore]
        public string SysTicketNames
        {
            get
            {
                // The getter of TicketInfoList never returns null, so only the Any() test decides
                // here. An empty list gives an empty string, and two tickets named A and B give
                // "A,B". A null TicketName becomes an empty slot, so null and B give ",B".
                if (TicketInfoList != null && TicketInfoList.Any())
                {
                    return string.Join(",", TicketInfoList.Select(t => t.TicketName).ToArray());
                }
                return "";
            }
        }

        /// <summary>
        /// sqlite专用，json化后的票信息，请不要调用
        /// </summary>
        [BsonIgnore]
        [System.Obsolete("Sqlite存储用，请用TicketInfoList属性")]
        [JsonIgnore]
        public string SqliteTicketInfoList
        {
            get
            {
                // Serializes the whole list with Json.NET default settings. An empty list yields
                // "[]", never an empty string, because the getter of TicketInfoList never returns
                // null.
                return Newtonsoft.Json.JsonConvert.SerializeObject(TicketInfoList);
            }
            set
            {
                // Null or empty text resets the list to empty; any other text is parsed as a JSON
                // list. The text "null" parses to null, which the lazy getter later replaces with
                // an empty list. Any exception while parsing is caught and ignored, so malformed
                // text leaves the previous TicketInfoList in place.
                try
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        TicketInfoList = new List<TicketInfo>();
                    }
                    else
                    {
                        TicketInfoList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<TicketInfo>>(value);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// 说明：[只用于参会者所属订单的关联]当前参会者关联的订单ID列表
        /// </summary>
        private List<long> _orderIdList;
        /// <summary>
        /// The list is created empty on first read, so it never reads as null. OrderIds carries it
        /// as comma-separated text.
        /// </summary>
        [DataMember]
        [Ignore]
        public List<long> OrderIdList
        {
            get
            {
                if (_orderIdList == null)
                {
                    _orderIdList = new List<long>();
                }
                return _orderIdList;
            }
            set
            {
                _orderIdList = value;
            }
        }
        /// <summary>
        /// sqlite专用，订单id列表，id逗号分隔，请不要调用
        /// </summary>
        [JsonIgnore]
        [BsonIgnore]
        [System.Obsolete("Sqlite存储用，请用OrderIdList属性")]
        public string OrderIds
        {
            get
            {
                // Joins the ids with commas: [12, 34] gives "12,34", and an empty list gives an
                // empty string. The OrderIdList read in the condition ensures _orderIdList is
                // non-null before it is used directly.
                if (OrderIdList != null && OrderIdList.Any())
                {
                    return string.Join(",", _orderIdList.Select(t => t.ToString()).ToArray());
                }
                return "";
            }
            set
            {
                // The list is replaced rather than appended to, so each assignment rebuilds it
                // only from the given text. Null or empty text leaves it empty.
                OrderIdList = new List<long>();
                if (!string.IsNullOrEmpty(value))
                {
                    var arr = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var s in arr)
                    {
                        long orderId;
                        // Only tokens that parse as a long above zero are kept, in order and with
                        // duplicates. Example: "12,,abc,-5, 34,12" splits into five tokens and
                        // yields [12, 34, 12]. RemoveEmptyEntries drops the empty entry, and " 34"
                        // parses because long.TryParse accepts surrounding white space by default.
                        if (long.TryParse(s, out orderId) && orderId > 0)
                        {
                            OrderIdList.Add(orderId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 说明：国家
        /// </summary>
        [DataMember]
        public string CountryEx { get; set; }
        /// <summary>
        /// 说明：市
        /// </summary>
        [DataMember]
        public string CityEx { get; set; }
        /// <summary>
        /// 说明：省
        /// </summary>
        [DataMember]
        public string ProvinceEx { get; set; }
        /// <summary>
        /// 是否是导入更新
        /// </summary>
        [DataMember]
        [Newtonsoft.Json.JsonIgnore]
        public bool IsUpdateImport { get; set; }
        /// <summary>
        /// 导入错误信息
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string ImportErrorMsg { get; set; }
        /// <summary>
        /// 错误码
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public int ImportErrorID { get; set; }
        /// <summary>
        /// 行数
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public int ImportedLine { get; set; }
        /// <summary>
        /// 把验证码转大写
        /// </summary>
        public void SignInCodeToUpper()
        {
            // Null or empty codes are left unchanged; any other code is upper-cased with the
            // current culture's rules, so "ab12" becomes "AB12".
            if (!string.IsNullOrEmpty(SignInCode))
            {
                SignInCode = SignInCode.ToUpper();
            }
        }

        /// <summary>
        /// 设置参会者姓名的拼音
        /// </summary>
        public void SetRealNamePinYin()
        {
            // Rebuilds FullPY from RealName, upper-cased and trimmed. FullPY is not updated on its
            // own, so this must be called after RealName changes for the indexed FullPY to match.
            this.FullPY = SignIn.Common.PinYinHelper.GetPinYin(this.RealName, "-", true).ToUpper().Trim();
        }


        /// <summary>
        /// 恢复由后台编辑的属性值
        /// </summary>
        /// <param name="oldVersionObject"></param>
        public override void RestoreUneditableProperties(EntityObjectBase oldVersionObject)
        {
            // Runs the base restoration first, then applies the rules for this type. When
            // oldVersionObject is not a CLEventUserJoin, the cast gives null and only the base
            // step applies.
            base.RestoreUneditableProperties(oldVersionObject);
            var oldJoin = oldVersionObject as CLEventUserJoin;
            if (oldJoin != null)
            {
                // The uuid always comes back from the stored version, so an edit cannot change the
                // record's identity.
                uuid = oldJoin.uuid;

                //已发送过验证码或短信时，保留旧对象的签到码
                if (oldJoin.SendCodeTimes > 0 || oldJoin.SendSMSTimes > 0)
                {
                    //SignInCode被修改了
                    if (SignInCode != oldJoin.SignInCode)
                    {
                        // Once any verification code or SMS has been sent, the old sign-in code is
                        // kept. Example: old SendCodeTimes is 1, old SignInCode is "A1" and the
                        // edited code is "B2", so the result is "A1". With both old counters at 0,
                        // the edited "B2" stays.
                        SignInCode = oldJoin.SignInCode;
                    }
                }
            }
        }


        #endregion
        #region 扩展字段的操作方法

        /// <summary>
        /// 获取我的虚拟房间号 -- 扩展字段
        /// </summary>
        /// <returns></returns>
        public string GetVirtualRoomNo()
        {
            // ExtraFields never returns null, so the null test always passes. A missing key or an
            // empty entry gives an empty string; otherwise the stored text is upper-cased and
            // trimmed, so " a101 " gives "A101". Because reading normalizes too, entries written
            // straight into ExtraFields come back in the same form.
            var myRoomNo = ExtraFields != null && ExtraFields.ContainsKey("VirtualRoomNo") ? ExtraFields["VirtualRoomNo"] : "";
            if (!string.IsNullOrEmpty(myRoomNo))
            {
                return myRoomNo.ToUpper().Trim();
            }
            return "";
        }
        /// <summary>
        /// 设置我的虚拟房间号  -- 扩展字段
        /// </summary>
        /// <param name="roomNo"></param>
        public void SetVirtualRoomNo(string roomNo)
        {
            // Stores the normalized number under the VirtualRoomNo key. Null or empty input stores
            // an empty string, so the key stays present rather than being removed.
            ExtraFields["VirtualRoomNo"] = string.IsNullOrEmpty(roomNo) ? "" : roomNo.ToUpper().Trim();
        }

        /// <summary>
        /// 获取我的真实房间号 -- 扩展字段
        /// </summary>
        /// <returns></returns>
        public string GetRealRoomNo()
        {
            // Uses the same lookup and normalization as GetVirtualRoomNo, applied to the
            // RealRoomNo key.
            var myRoomNo = ExtraFields != null && ExtraFields.ContainsKey("RealRoomNo") ? ExtraFields["RealRoomNo"] : "";
            if (!string.IsNullOrEmpty(myRoomNo))
            {
                return myRoomNo.ToUpper().Trim();
            }
            return "";
        }
        /// <summary>
        /// 设置我的真实房间号  -- 扩展字段
        /// </summary>
        /// <param name="roomNo"></param>
        public void SetRealRoomNo(string roomNo)
        {
            // Uses the same storing rule as SetVirtualRoomNo, under the RealRoomNo key, so
            // clearing leaves an empty entry in ExtraFields.
            ExtraFields["RealRoomNo"] = string.IsNullOrEmpty(roomNo) ? "" : roomNo.ToUpper().Trim();
        }
        /// <summary>
        /// 我的预分配合作酒店 -- 扩展字段
        /// </summary>
        [JsonIgnore]
        public string PredistributeHotel
        {
            get
            {
                // Reads the PredistributeHotel entry with the same upper-case-and-trim rule as the
                // room numbers. JsonIgnore keeps this property out of JSON, but the value still
                // travels there inside ExtraFields.
                var partners = ExtraFields != null && ExtraFields.ContainsKey("PredistributeHotel") ? ExtraFields["PredistributeHotel"] : "";
                if (!string.IsNullOrEmpty(partners))
                {
                    return partners.ToUpper().Trim();
                }
                return "";
            }
            set
            {
                // Null or empty input stores an empty string; other input is stored upper-cased
                // and trimmed, so "grand hotel " becomes "GRAND HOTEL".
                ExtraFields["PredistributeHotel"] = string.IsNullOrEmpty(value) ? "" : value.ToUpper().Trim();
            }
        }

        /// <summary>
        /// 我的预分配合作方名称 -- 扩展字段
        /// </summary>
        [JsonIgnore]
        public string PredistributePartnerNames
        {
            get
            {
                // Follows the same pattern as PredistributeHotel under the
                // PredistributePartnerNames key. The whole string is upper-cased and trimmed as
                // one value, so only its outer spaces are removed and any spaces between names
                // stay.
                var partners = ExtraFields != null && ExtraFields.ContainsKey("PredistributePartnerNames") ? ExtraFields["PredistributePartnerNames"] : "";
                if (!string.IsNullOrEmpty(partners))
                {
                    return partners.ToUpper().Trim();
                }
                return "";
            }
            set
            {
                ExtraFields["PredistributePartnerNames"] = string.IsNullOrEmpty(value) ? "" : value.ToUpper().Trim();
            }
        }
        #endregion

        /// <summary>
        /// 根据id，关联查询联系人-- 扩展字段
        /// 对应的联系人id
        /// 数据表中已经创建索引
        /// </summary>
        [Indexed]
        [MongoIndexed]
        [DataMember]
        public long JoinContactId { get; set; }

        /// <summary>
        /// 联系人姓名
        /// 数据表中已经创建索引
        /// </summary>
        [Indexed]
        [MongoIndexed]
        [DataMember]
        public string ContactName { get; set; }

        /// <summary>
        /// 联系人手机号
        /// 数据表中已经创建索引
        /// </summary>
        [Indexed]
        [MongoIndexed]
        [DataMember]
        public string ContactMobilePhone { get; set; }

        /// <summary>
        /// 联系人邮箱
        /// 数据表中已经创建索引
        /// </summary>
        [Indexed]
        [MongoIndexed]
        [DataMember]
        public string ContactEmail { get; set; }

        /// <summary>
        /// 所属ID
        /// </summary>
        [DataMember]
        public long? ChannelID { get; set; }

        /// <summary>
        /// 说明：所属账户ID
        /// </summary>
        [DataMember]
        public long BelongsUserId { get; set; }

        /// <summary>
        /// 是否不记录到参会者修改日志
        /// </summary>
        [JsonIgnore]
        [Ignore]
        [BsonIgnore]
        public bool NotRecordToModifyLog { get; set; }
        /// <summary>
        /// 百度人脸识别的状态
        /// </summary>
        [DataMember]
        public HYEnum.FaceStatus FaceStatus { get; set; }
        /// <summary>
        /// 上次人脸识别信息
        /// </summary>
        [DataMember]
        public string FaceMessage { get; set; }

        [DataMember]
        [Ignore]
        public bool EnableNotUpLoadYoutu { get; set; }


        /// <summary>
        /// 优图人脸识别的标识
        /// </summary>
        [Indexed]
        [MongoIndexed]
        [DataMember]
        public string PersonId { get; set; }

        /// <summary>
        /// 签到时截取的头像
        /// </summary>
        [DataMember]
        public string FaceCutImagePath { get; set; }
        /// <summary>
        /// 生成人脸的特征值BASE64
        /// </summary>
        [DataMember]
        public string FaceFeatureBase64String { get; set; }
        /// <summary>
        /// 纸质签到的时候的签名
        /// </summary>
        [DataMember]
        public string SignImagePath { get; set; }

        /// <summary>
        /// 优惠码 跟ActiveCode无关
        /// </summary>
        private List<string> _discountCode;
        /// <summary>
        /// The list is created empty on first read, so it never reads as null. SqliteDiscountCode
        /// carries it as comma-separated text.
        /// </summary>
        [DataMember]
        [Ignore]
        public List<string> DiscountCode
        {
            get
            {
                if (_discountCode == null)
                {
                    _discountCode = new List<string>();
                }
                return _discountCode;
            }
            set
            {
                _discountCode = value;
            }
        }

        /// <summary>
        ///[系统属性]优惠码，逗号分隔
        /// </summary>
        [BsonIgnore]
        [System.Obsolete("Sqlite存储用，请用DiscountCode属性")]
        [JsonIgnore]
        public string SqliteDiscountCode
        {
            get
            {
                // Joins the codes with commas: ["X1", "Y2"] gives "X1,Y2", and an empty list gives
                // an empty string.
                if (DiscountCode != null && DiscountCode.Any())
                {
                    return string.Join(",", DiscountCode.Select(t => t.ToString()).ToArray());
                }
                return "";
            }
            set
            {
                // Rebuilds the list from scratch. Empty entries are dropped, but tokens are kept
                // as written with no trimming or de-duplication, so "X1,,Y2, X1" gives ["X1",
                // "Y2", " X1"].
                DiscountCode = new List<string>();
                if (!string.IsNullOrEmpty(value))
                {
                    var arr = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var s in arr)
                    {
                        DiscountCode.Add(s);
                    }
                }
            }
        }



        /// <summary>
        /// Extends the base descriptor with string constants that name this entity's members, for
        /// use wherever a member is referred to by text. Each value has to equal the member name
        /// exactly. Renaming a property, or one of the private tick fields, without updating its
        /// constant leaves the constant naming nothing.
        /// </summary>
        public class Descriptor : SupportLocalEditObjectBase.Descriptor
        {
            public const string DistributeRoomMemoPropertyName = "Memo";
            #region property string defines
            public const string AddTimePropertyName = "AddTime";
            public const string CreateTimePropertyName = "CreateTime";
            public const string UpdateTimePropertyName = "UpdateTime";
            /// <summary>
            /// JoinId is the member that carries BussinessPrimaryKeyProperty in this class.
            /// </summary>
            public const string JoinIdPropertyName = "JoinId";
            public const string SexExPropertyName = "SexEx";
            public const string IsAssignedPropertyName = "IsAssigned";
            public const string MemberNumberPropertyName = "MemberNumber";
            public const string WeiXinOpenIdPropertyName = "WeiXinOpenId";
            public const string EventTitlePropertyName = "EventTitle";
            public const string IsPreParePropertyName = "IsPrePare";
            public const string EventIdPropertyName = "EventId";
            public const string UserIdPropertyName = "UserId";
            public const string JoinCateIdPropertyName = "JoinCateId";
            public const string RealNamePropertyName = "RealName";
            public const string EventUserJoinImagePropertyName = "EventUserJoinImage";
            public const string AllowExchangeNameCardPropertyName = "AllowExchangeNameCard";
            public const string EmailPropertyName = "Email";
            public const string ConfirmTimePropertyName = "ConfirmTime";
            public const string CardImagePathPropertyName = "CardImagePath";
            public const string CompanyPropertyName = "Company";
            public const string PosStatusExPropertyName = "PosStatusEx";
            public const string MobilePropertyName = "Mobile";
            public const string MobilePropertyName2 = "Mobile2";
            public const string PnOpenIdPropertyName = "PNOpenId";
            public const string WeiXinPropertyName = "WeiXin";
            public const string IsSignInPropertyName = "IsSignIn";
            public const string SignInTimePropertyName = "SignInTime";
            /// <summary>
            /// Names the private tick field behind SignInTime rather than the property, so it
            /// follows the field's name. The PayTime and LastPrintTime inner-field constants below
            /// work the same way.
            /// </summary>
            public const string SignInTimePropertyInnerFieldName = "_signInTimeTicks";
            public const string SignInCodePropertyName = "SignInCode";
            public const string IsPaidPropertyName = "IsPaid";
            public const string PayTimePropertyName = "PayTime";
            public const string PayTimePropertyInnerFieldName = "_payTimeTicks";
            public const string PayTypePropertyName = "PayType";
            public const string AddIpPropertyName = "AddIP";
            public const string UpdateIpPropertyName = "UpdateIP";
            public const string FromSitePropertyName = "FromSite";
            public const string UserGroupPropertyName = "UserGroup";
            public const string IsSubstituedPropertyName = "IsSubstitued";
            public const string RemarksPropertyName = "Remarks";
            public const string TotalAwardMoneyPropertyName = "TotalAwardMoney";
            public const string LastAwardTimePropertyName = "LastAwardTime";
            public const string AwardLotteryIdsPropertyName = "AwardLotteryIds";

            public const string JoinContactIdPropertyName = "JoinContactId";
            public const string OrderIdListPropertyName = "OrderIdList";
            public const string RelativeSpotIdsPropertyName = "RelativeSpotIds";

            public const string ExtraFieldsPropertyName = "ExtraFields";
            public const string TrackingCodePropertyName = "TrackingCode";
            /// <summary>
            /// Names the member __v as it stands, including both leading underscores.
            /// </summary>
            public const string VersionPropertyName = "__v";
            public const string SiteDiscountCodePropertyName = "SiteDiscountCode";
            public const string StatusPropertyName = "Status";
            public const string SendCodeTimesPropertyName = "SendCodeTimes";
            public const string AllowSendCodeTimesPropertyName = "AllowSendCodeTimes";
            public const string AllowSendSmsTimesPropertyName = "AllowSendSMSTimes";
            public const string SendSmsTimesPropertyName = "SendSMSTimes";
            public const string UseReplySmsPropertyName = "UseReplySMS";
            public const string IdCardNoPropertyName = "IdCardNo";
            public const string IsEmailOpenedPropertyName = "IsEmailOpened";
            public const string IdCardTypePropertyName = "IdCardType";
            public const string PrintCountPropertyName = "PrintCount";
            public const string DepartmentExPropertyName = "DepartmentEx";
            public const string PrintBgPropertyName = "PrintBG";
            public const string LastPrintTimePropertyName = "LastPrintTime";
            public const string LastPrintTimePropertyInnerFieldName = "_lastPrintTimeTicks";
            public const string FullPyPropertyName = "FullPY";
            public const string AddressPropertyName = "Address";
            public const string TicketIdPropertyName = "TicketId";
            public const string TicketInfoListPropertyName = "TicketInfoList";
            public const string JoinCateNamePropertyName = "JoinCateName";
            public const string TicketTitlePropertyName = "TicketTitle";
            public const string TicketPricePropertyName = "TicketPrice";
            public const string CountryExPropertyName = "CountryEx";
            public const string CityExPropertyName = "CityEx";
            public const string ProvinceExPropertyName = "ProvinceEx";
            public const string IsUpdateImportPropertyName = "IsUpdateImport";
            public const string ImportErrorMsgPropertyName = "ImportErrorMsg";
            public const string ImportErrorIdPropertyName = "ImportErrorID";
            public const string ImportedLinePropertyName = "ImportedLine";
            public const string ChannelIDPropertyName = "ChannelID";

            public const string BelongsUserIdPropertyName = "BelongsUserId";

            public const string GetPickUpExtPropertyName = "GetPickUp";
            /// <summary>
            /// The uuid property name is all lowercase, and this text matches that case exactly.
            /// </summary>
            public const string UuidPropertyName = "uuid";
            /// <summary>
            /// 订单的付款方式字段名
            /// </summary>
            public const string OrderPayTypePropertyName = "OrderPayType";
            /// <summary>
            /// 订单的实际付款字段名
            /// </summary>
            public const string RealPayMoneyPropertyName = "RealPayMoney";
            /// <summary>
            /// 订单的实际付款备注或者现金支付备注
            /// </summary>
            public const string RealPayRemarkPropertyName = "RealPayRemark";

            /// <summary>
            /// 子web照片属性名
            /// </summary>
            public const string ValidationEventUserJoinImageName = "ValidationEventUserJoinImage";

            public const string BakEventUserJoinImageName = "BakEventUserJoinImage";

            /// <summary>
            /// 百度人脸识别的状态
            /// </summary>
            public const string FaceStatusPropertyName = "FaceStatus";
            /// <summary>
            /// 上次人脸识别信息
            /// </summary>
            public const string FaceMessagePropertyName = "FaceMessage";

            /// <summary>
            /// 签到纸质签名
            /// </summary>
            public const string SignImagePathPropertyName = "SignImagePath";

            /// <summary>
            /// 优图人脸识别的标识
            /// </summary>
            public const string PersonIdPropertyName = "PersonId";
            #endregion
        }
    }
}
