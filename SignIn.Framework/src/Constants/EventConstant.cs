using System.Collections.ObjectModel;

namespace SignIn.Framework.Constants
{
    /// <summary>
    /// 会议相关常量
    /// </summary>
    public static class EventConstant
    {
        /// <summary>
        /// 签到点默认签到成功显示内容（字段名占位）
        /// </summary>
        public const string SpotDefaultSignInDisplayFieldName = "{RealName}";

        /// <summary>
        /// 会议二维码Logo文件名（存放在会议图片目录）
        /// </summary>
        public const string EventQrCodeLogoName = "QrCodeLogo.png";

        /// <summary>
        /// 导出二维码图片的默认扩展名
        /// </summary>
        public const string DefaultQrCodeImageExtension = ".png";

        /// <summary>
        /// 会议图片根目录名（程序目录下，每个会议一个子目录）
        /// </summary>
        public const string EventImageBaseDirectoryName = "EventImages";

        /// <summary>
        /// 胸卡设计图片目录名（会议图片目录下）
        /// </summary>
        public const string EventCardDesignImagDirectoryName = "CardDesigns";

        /// <summary>
        /// 胸卡设计封面图目录名（胸卡设计图片目录下）
        /// </summary>
        public const string EventCardDesignCoverImagDirectoryName = "Covers";

        /// <summary>
        /// 编辑参会者时不可修改的字段
        /// </summary>
        public static readonly ReadOnlyCollection<string> NotSupportEditFieldNames = new ReadOnlyCollection<string>(new[]
        {
            "SignInCode", "JoinId", "JoinCateId", "TicketId", "EventId", "UserId", "CreateTime", "AddTime", "UpdateTime"
        });
    }
}
