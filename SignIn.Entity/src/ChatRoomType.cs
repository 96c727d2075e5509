namespace SignIn.Entity
{
    /// <summary>
    /// Room tiers. Default is 0, the value of an unset field.
    /// </summary>
    public enum ChatRoomType
    {
        Default,
        // <summary>
        // 普通会议室
        // </summary>
        Normal,
        // <summary>
        // 高级会议室
        // </summary>
        HighGrade,
        // <summary>
        // 包年会议室
        // </summary>
        Year
    }
}
