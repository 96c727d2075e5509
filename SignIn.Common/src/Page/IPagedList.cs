namespace SignIn.Common.Page
{
    /// <summary>
    /// TotalPageCount is read-only and derived, e.g. 95 items at PageSize 10 gives 10 pages.
    /// </summary>
    public interface IPagedList
    {
        /// <summary>
        /// 当前页码
        /// </summary>
        int CurrentPageIndex { get; set; }
        /// <summary>
        /// 每页记录数
        /// </summary>
        int PageSize { get; set; }
        /// <summary>
        /// 所有记录数
        /// </summary>
        int TotalItemCount { get; set; }
        /// <summary>
        /// 页码总数
        /// </summary>
        int TotalPageCount { get; }
    }
}
