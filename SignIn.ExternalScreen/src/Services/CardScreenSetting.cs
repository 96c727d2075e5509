using Newtonsoft.Json;
using SignIn.Framework.OAuth;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace SignIn.ExternalScreen.Services
{
    /// <summary>
    /// 卡片样式的屏幕配置
    /// </summary>
    [Serializable]
    [DataContract]
    [JsonObject(MemberSerialization.OptOut)]
    public class CardScreenSetting
    {
        /// <summary>
        /// 样式名称
        /// </summary>
        [DataMember]
        public string SylteName { get; set; }
        #region 屏幕
        /// <summary>
        /// 设置时屏幕宽度：同一设置适应各种屏幕大小
        /// </summary>
        [DataMember]
        public int SettingScreenWidth { get; set; }
        /// <summary>
        /// 设置时屏幕高度：同一设置适应各种屏幕大小
        /// </summary>
        [DataMember]
        public int SettingScreenHeight { get; set; }
        /// <summary>
        /// 屏幕背景色
        /// </summary>
        [DataMember]
        public int BackColorToArgb { get; set; }
        /// <summary>
        /// 屏幕背景色Html
        /// </summary>
        [DataMember]
        public string BackColorToHtml { get; set; }
        /// <summary>
        /// 屏幕背景图片
        /// </summary>
        [DataMember]
        public string BackgroundImagePath { get; set; }
        /// <summary>
        /// 是否显示顶部横幅
        /// </summary>
        [DataMember]
        public bool ShowBanner { get; set; }
        /// <summary>
        /// 横幅图片
        /// </summary>
        [DataMember]
        public string BannerImagePath { get; set; }
        /// <summary>
        /// 签到点人数名称
        /// </summary>
        [DataMember]
        public string SpotSignInJoinCountName { get; set; }
        /// <summary>
        /// 签到点人数字体
        /// </summary>
        [DataMember]
        public HtmlFontInfo SpotSignInJoinCountFont { get; set; }
        #endregion
        #region 卡片
        /// <summary>
        /// 卡片背景色：Argb
        /// </summary>
        [DataMember]
        public int CardBackColorArgb { get; set; }
        /// <summary>
        /// 卡片背景色：Html
        /// </summary>
        [DataMember]
        public string CardBackColorHtml { get; set; }
        /// <summary>
        /// 卡片背景色透明度：0 ~ 100
        /// </summary>
        [DataMember]
        public int CardBackColorOpacity { get; set; }
        /// <summary>
        /// 卡片边框粗细
        /// </summary>
        [DataMember]
        public int CardBorderWidth { get; set; }
        /// <summary>
        /// 卡片边框颜色：Argb
        /// </summary>
        [DataMember]
        public int CardBorderColorArgb { get; set; }
        /// <summary>
        /// 卡片边框颜色：Html
        /// </summary>
        [DataMember]
        public string CardBorderColorHtml { get; set; }
        /// <summary>
        /// 是否显示头像
        /// </summary>
        [DataMember]
        public bool ShowAvatar { get; set; }
        /// <summary>
        /// 字段1名称
        /// </summary>
        [DataMember]
        public string Field1Name { get; set; }
        /// <summary>
        /// 字段1字体
        /// </summary>
        [DataMember]
        public HtmlFontInfo Field1FontInfo { get; set; }
        /// <summary>
        /// 字段2名称
        /// </summary>
        [DataMember]
        public string Field2Name { get; set; }
        /// <summary>
        /// 字段2字体
        /// </summary>
        [DataMember]
        public HtmlFontInfo Field2FontInfo { get; set; }
        /// <summary>
        /// 字段3名称
        /// </summary>
        [DataMember]
        public string Field3Name { get; set; }
        /// <summary>
        /// 字段3字体
        /// </summary>
        [DataMember]
        public HtmlFontInfo Field3FontInfo { get; set; }
        #endregion
    }
}
