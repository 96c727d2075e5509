namespace SignIn.Entity.JoinListView
{
    /// <summary>
    /// 查询数据的方式
    /// </summary>
    public enum SearchDataType
    {
        /// <summary>
        /// 仅排序
        /// </summary>
        OnlySort=0,
        /// <summary>
        /// 排序+搜索
        /// </summary>
        SortAndSearch=1
    }

    /// <summary>
    /// Join-list values sit below 100. Sign-in and spot scans start at 100.
    /// </summary>
    public enum SearchBusinessType
    {
         /// <summary>
         ///  报名
         /// </summary>
        Join=0,
        /// <summary>
        /// 未审核（缴费）
        /// </summary>
        NotAudit=1,
        /// <summary>
        /// 未支付
        /// </summary>
        NotPay=2,

        /// <summary>
        /// 签到
        /// </summary>
        SignInJoin =100,
        /// <summary>
        /// 场次
        /// </summary>
        ScanSpotJoin=101
    }

    /// <summary>
    /// Own (0) is the default, so a new view is visible only to its creator.
    /// </summary>
    public enum VisibleRange
    {
        /// <summary>
        /// 仅本人可见
        /// </summary>
        Own = 0,
        /// <summary>
        /// 会议全员可以见
        /// </summary>
        All = 1,
    }
}
