namespace SignIn.Entity
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using SignIn.Common.Attributes;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Theme settings for the live message wall screen. JSON opts out, so every public property is
    /// serialized; only members marked DataMember travel through DataContract serialization, so
    /// properties added without it will not appear there. CreateTime is written in ISO 8601 form by
    /// the converter. Colors, sizes and CSS or JS text are kept as plain strings and are never
    /// parsed or checked here. BannerType uses 1 for carousel and 2 for a single image, and
    /// UserPhotoStyle uses 1 for square and 2 for circle. An unset int stays 0, which matches
    /// neither listed value, so readers of these fields need a fallback for 0. Hide flags default
    /// to false, meaning the element is shown.
    /// </summary>
    [DataContract]
    [Serializable]
    [JsonObject(MemberSerialization.OptOut)]
    public class CLWallSkin : EntityObjectBase
    {
        /// <summary>
        /// 皮肤Id/主键
        /// </summary>
        [BussinessPrimaryKeyProperty]
        [DataMember]
        public long SkinId { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        [JsonConverter(typeof(IsoDateTimeConverter))]
        [DataMember]
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        [DataMember]
        public long UserId { get; set; }
        /// <summary>
        /// banner
        /// </summary>
        [DataMember]
        public string Banner { get; set; }
        /// <summary>
        /// 名称/主题标题
        /// </summary>
        [DataMember]
        public string Title { get; set; }
        /// <summary>
        /// 大屏右上角 LOGO 图片
        /// </summary>
        [DataMember]
        public string Logo { get; set; }
        /// <summary>
        /// 背景图片地址
        /// </summary>
        [DataMember]
        public string BackgroundImage { get; set; }
        /// <summary>
        /// 内容区背景色
        /// </summary>
        [DataMember]
        public string ContentBgColorRGB { get; set; }
        /// <summary>
        /// 自定义CSS样式
        /// </summary>
        [DataMember]
        public string CustomCss { get; set; }
        /// <summary>
        /// 自定义JS样式
        /// </summary>
        [DataMember]
        public string CustomJs { get; set; }
        /// <summary>
        /// 是否隐藏右侧LOGO
        /// </summary>
        public bool HideLogo { get; set; }
        /// <summary>
        /// 是否隐藏Banner
        /// </summary>
        public bool HideBannerDiv { get; set; }
        /// <summary>
        /// Banner组件类型（默认轮播图 1, 单图片 2）
        /// </summary>
        public int BannerType { get; set; }
        /// <summary>
        /// 是否隐藏微信图片
        /// </summary>
        public bool HideQRImg { get; set; }
        /// <summary>
        /// 是否使用自定义二维码
        /// </summary>
        public bool ChangeQRImg { get; set; }
        /// <summary>
        /// 模板类型
        /// </summary>
        public string TemplateName { get; set; }
        /// <summary>
        /// 是否隐藏内容区背景色
        /// </summary>
        public bool HideContentBg { get; set; }
        /// <summary>
        /// 字体颜色
        /// </summary>
        public string ChatsFontColor { get; set; }
        /// <summary>
        /// 内容区边框样式
        /// </summary>
        public int ChatsContentStyle { get; set; }
        /// <summary>
        /// 是否隐藏头像
        /// </summary>
        public bool HideUserPhoto { get; set; }
        /// <summary>
        /// 头像边框样式 圆形 2, 方形 1
        /// </summary>
        public int UserPhotoStyle { get; set; }
        /// <summary>
        /// 是否隐藏昵称
        /// </summary>
        public bool HideNickName { get; set; }
        /// <summary>
        /// 昵称字体颜色
        /// </summary>
        public string NickNameColor { get; set; }
        /// <summary>
        /// 聊天时间颜色
        /// </summary>
        public string ChatsTimeColor { get; set; }
        /// <summary>
        /// 聊天时间格式
        /// </summary>
        public string ChatsTimeFormat { get; set; }
        /// <summary>
        /// 是否隐藏聊天时间 true隐藏 false显示
        /// </summary>
        public bool HideChatsTime { get; set; }
        /// <summary>
        /// 皮肤版本
        /// </summary>
        public int SkinVersion { get; set; }
        /// <summary>
        /// 字体大小
        /// </summary>
        [DataMember]
        public string FontSize { get; set; }
        /// <summary>
        /// 背景颜色
        /// </summary>
        [DataMember]
        public string BackgroundColor { get; set; }
        /// <summary>
        /// 评论背景颜色
        /// </summary>
        [DataMember]
        public string CommentBackgroundColor { get; set; }
        /// <summary>
        /// 评论边框颜色
        /// </summary>
        [DataMember]
        public string CommentBorderColor { get; set; }
        /// <summary>
        /// 昵称字体大小
        /// </summary>
        public string NickNameFontSize { get; set; }
        /// <summary>
        /// 正文字体大小
        /// </summary>
        public string ChatsContentFontSize { get; set; }
        /// <summary>
        /// 标题颜色
        /// </summary>
        public string TitleColorRGB { get; set; }
        /// <summary>
        /// banner字体大小
        /// </summary>
        public string TitleFontSize { get; set; }
        /// <summary>
        /// 弹幕时间字体大小
        /// </summary>
        public string ChatsContentDateFontSize { get; set; }
        /// <summary>
        /// 副标题字体大小
        /// </summary>
        public string SubTitleFontSize { get; set; }
    }
}
