/*
 * Describes a room (event wall) with its ids, name and codes, start and end times, entry checks,
 * branding, feature switches and counts, and status. Two members are derived. FunModule splits the
 * comma-separated FunModules text into names, and TypeStr turns the Type enum into a display
 * label. Several members carry no DataMember, so DataContractSerializer leaves them out, while
 * Json.NET in opt-out mode writes every public property.
 */
using SignIn.Common;
using SignIn.Common.Attributes;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Runtime.Serialization;

namespace SignIn.Entity
{
    /// <summary>
    /// 房间
    /// </summary>
    [Serializable]
    [DataContract]
    [JsonObject(MemberSerialization.OptOut)]
    public class CLWall : EntityObjectBase
    {

        /// <summary>
        /// 业务主键（用于缓存更新）;像皮肤、裂变等缓存的更新时，需要知道更新的缓存业务主键，这里牵涉到性能问题;取每个实体最合适的缓存某行的业务主键;
        /// 比如皮肤ID，业务主键就应该是皮肤ID;像MongoDB时至少包含2个业务主键  数据库主键ID + 常用业务筛选ID;
        /// </summary>
        [DataMember]
        [BussinessPrimaryKeyPropertyAttribute]
        public string _id { get; set; }

        /// <summary>
        /// 房间ID
        /// </summary>
        [DataMember]
        public long RoomId { get; set; }
        [DataMember]
        public long EventId { get; set; }

        /// <summary>
        /// _31UserId is a long kept beside the string UserIdV3; they are separate fields, and
        /// nothing here keeps them in step.
        /// </summary>
        [DataMember]
        public long _31UserId { get; set; }
        /// <summary>
        /// 用户ID_V3自然键
        /// </summary>
        [DataMember]
        public string UserIdV3 { get; set; }

        /// <summary>
        /// 房间（活动）名称
        /// </summary>
        [DataMember]
        public string RoomName { get; set; }

        /// <summary>
        /// 房间号（英文数字）
        /// </summary>
        [DataMember]
        public string RoomCode { get; set; }
        /// <summary>
        /// 房间号小写
        /// </summary>
        [DataMember]
        public string RoomCodeLower { get; set; }

        /// <summary>
        /// 房间（活动）开始时间
        /// </summary>
        [DataMember]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime AddTime { get; set; }

        /// <summary>
        /// 房间（活动）结束时间
        /// </summary>
        [DataMember]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime EndTime { get; set; }
        /// <summary>
        /// 手机检验设置
        /// </summary>
        [DataMember]
        public int MobileValidateSetting { get; set; }

        /// <summary>
        /// 手机列表
        /// </summary>
        [DataMember]
        public string Mobiles { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        [DataMember]
        public string Password { get; set; }
        /// <summary>
        /// 上墙是否需要审核
        /// </summary>
        [DataMember]
        public bool NeedVerifyToUpWall { get; set; }

        /// <summary>
        /// 微信公众号二维码
        /// </summary>
        [DataMember]
        public string WeiXinCodeImage { get; set; }
        /// <summary>
        /// 头部Logo样式
        /// </summary>
        [DataMember]
        public string HeaderStyle { get; set; }
        /// <summary>
        /// Logo图片地址
        /// </summary>
        [DataMember]
        public string HeaderImage { get; set; }
        /// <summary>
        /// 投票的选项集合，每一个选项以“,”隔开（可选）
        /// </summary>
        [DataMember]
        public string VoteValues { get; set; }
        /// <summary>
        /// 后话（结束语）或广告信息
        /// </summary>
        [DataMember]
        public string ExtraMsg { get; set; }
        [DataMember]
        public string WelcomeMsg { get; set; }



        /// <summary>
        /// 自动发自动号
        /// </summary>
        [DataMember]
        public int AutoNumber { get; set; }

        /// <summary>
        /// 自动发自动号时间
        /// </summary>
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? AutoNumberValidTime { get; set; }
        /// <summary>
        /// 公众号id
        /// </summary>
        [DataMember]
        public string PublicNumberId { get; set; }
        /// <summary>
        /// 自定义CSS样式
        /// </summary>
        [DataMember]
        public string CustomCss { get; set; }
        /// <summary>
        /// 是否支持上传照片;0,不支持;1,支持
        /// </summary>
        [DataMember]
        public int IsContentPhoto { get; set; }
        /// <summary>
        /// 是否支持签到照片;0,不支持;1,支持
        /// </summary>
        [DataMember]
        public int IsCheckPhoto { get; set; }
        /// <summary>
        /// 是否支持抽奖照片;0,不支持;1,支持
        /// </summary>
        [DataMember]
        public int IsLuckyPhoto { get; set; }
        /// <summary>
        /// 是否支持投票照片;0,不支持
        /// </summary>
        [DataMember]
        public int IsGuessPhoto { get; set; }
        /// <summary>
        /// 是否微信授权;0,不授权;1,授权
        /// </summary>
        [DataMember]
        public int IsAuthorized { get; set; }

        /// <summary>
        /// 是否支持ppt;0,不支持;1,支持
        /// </summary>
        [DataMember]
        public int IsFile { get; set; }

        /// <summary>
        /// 投票场数
        /// </summary>
        [DataMember]
        public int GuessNums { get; set; }
        /// <summary>
        /// 点赞场数
        /// </summary>
        [DataMember]
        public int VoteNums { get; set; }
        /// <summary>
        /// 抽奖场数
        /// </summary>
        [DataMember]
        public int CrazyNums { get; set; }
        /// <summary>
        /// 是否启用logo上墙;0,否;1,是
        /// </summary>
        [DataMember]
        public int IsLogoWall { get; set; }

        /// <summary>
        /// 是否启用签到功能;0,否;1,是;添加房间页面使用
        /// </summary>
        [DataMember]
        public int IsEventSign { get; set; }

        /// <summary>
        /// 是否允许上墙和点赞时保存上傳的信息;0,否;1,是
        /// </summary>
        [DataMember]
        public int EnabledEditPofile { get; set; }

        /// <summary>
        /// FunModule is read-only and recomputed on every access, returning a new array each time.
        /// Having no setter, it is written by Json.NET but ignored when reading.
        /// </summary>
        public string[] FunModule
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(FunModules))
                {
                    // Splits on commas and drops empty pieces without trimming: "lucky,,vote"
                    // gives ["lucky","vote"], while "lucky, vote" gives ["lucky"," vote"] with the
                    // space kept.
                    return FunModules.Split(new char[]{ ','},StringSplitOptions.RemoveEmptyEntries);
                }
                // Null, empty or whitespace-only FunModules yields an empty array, not null, so
                // callers can iterate without a check.
                return new string[] { };
            }
        }

        /// <summary>
        /// FunModules is the raw comma-separated source for FunModule. It has no DataMember, so
        /// only the Json.NET form carries it.
        /// </summary>
        public string FunModules { get; set; }

        /// <summary>
        /// 副标题
        /// </summary>
        [DataMember]
        public string SubTitle { get; set; }

        /// <summary>
        /// 1:扫面,2:Q趣,3:页面
        /// </summary>
        public int FromSite { get; set; }

        [DataMember]
        public ChatRoomType Type { get; set; }

        public string TypeStr
        {
            get
            {
                // Default and Normal share one label and HighGrade has its own.
                switch (Type)
                {
                    case ChatRoomType.Default:
                        return "体验版";
                    case ChatRoomType.HighGrade:
                        return "正式版";
                    case ChatRoomType.Normal:
                        return "体验版";
                    default:
                        // Reached by any Type value not named in the cases above, including values
                        // with no named enum member.
                        return "高级版";
                }
            }
        }

        [DataMember]
        public long SkinId { get; set; }

        [DataMember]
        public int JoinType { get; set; }

        [DataMember]
        public int Status { get; set; }
        [DataMember]
        public int UpCount { get; set; }
        [DataMember]
        public bool IsCrazyRepeat { get; set; }
        [DataMember]
        public bool IsFilter { get; set; }
        [DataMember]
        public string MobiEntrance { get; set; }
        [DataMember]
        public bool IsLogoHide { get; set; }
        /// <summary>
        /// 是否隐形;true不显示在管理界面
        /// </summary>
        [DataMember]
        public bool IsHide { get; set; }

        /// <summary>
        /// CreateTime has DataMember but no IsoDateTimeConverter, while UpdateTime below has the
        /// converter but no DataMember.
        /// </summary>
        [DataMember]
        public DateTime CreateTime { get; set; }

        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime UpdateTime { get; set; }
        [DataMember]
        public string Language { get; set; }
        /// <summary>
        /// Nullable, so null means the time has not been set.
        /// </summary>
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? FormalUseTime { get; set; }

        /// <summary>
        /// SystemTextColor has no DataMember, so it appears in Json.NET output but not in
        /// DataContractSerializer output.
        /// </summary>
        public string SystemTextColor { get; set; }
    }
}
