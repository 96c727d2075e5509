namespace SignIn.Framework.Interface
{
    /// <summary>
    /// 事件图片类型
    /// </summary>
    public enum EventImageType
    {
        /// <summary>
        /// 参会者照片
        /// </summary>
        JoinImage,
        /// <summary>
        /// 胸卡设计底稿
        /// </summary>
        CardDesign,
        /// <summary>
        /// 胸卡设计封面图
        /// </summary>
        CardDesignCover,
        /// <summary>
        /// 点位关联背景图
        /// </summary>
        SpotImage,

        // Other names callers use for the same folders
        Attachment = JoinImage,
        CheckInImage = JoinImage,
        JoinEvent = JoinImage,
        LocalImage = JoinImage,
        Original = JoinImage,
        Photos = JoinImage,
        Picture = JoinImage,
        Source = JoinImage,
        User = JoinImage,
        ChestCard = CardDesign,
        HWPOOL = SpotImage
    }
}
