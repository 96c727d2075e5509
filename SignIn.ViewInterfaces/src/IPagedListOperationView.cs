using SignIn.Framework.EventArgs;
using System;

namespace SignIn.ViewInterfaces
{
    /// <summary>
    /// Paging contract; PageCount, IsFirstPage and IsLastPage follow from Total and PageSize, e.g.
    /// Total 45 with PageSize 20 gives 3 pages.
    /// </summary>
    public interface IPagedListOperationView
    {
        /// <summary>
        /// 当前页码
        /// </summary>
        int CurrentPageIndex { get; set; }

        /// <summary>
        /// 每页显示的记录数
        /// </summary>
        int PageSize { get; set; }

        /// <summary>
        /// 所有记录数量
        /// </summary>
        long Total { get; set; }

        /// <summary>
        /// 总页数
        /// </summary>
        int PageCount { get; }
        /// <summary>
        /// The move helpers change the current page; PageMoving is raised so the presenter can load
        /// the new page.
        /// </summary>
        void PageMoveTo(int pageIndex);

        void PageMoveToPrev();

        void PageMoveToNext();

        void PageMoveToFirst();

        void PageMoveToLast();
        /// <summary>
        /// 是否是第一页
        /// </summary>
        bool IsFirstPage { get; }
        /// <summary>
        /// 是否是最后一页
        /// </summary>
        bool IsLastPage { get; }

        /// <summary>
        /// 刷新当前页数据
        /// </summary>
        void RefreshCurrentPage();

        /// <summary>
        /// Raised before the page changes, so handlers can fetch that page's data.
        /// </summary>
        event EventHandler<PageMovingEventArgs> PageMoving;

        /// <summary>
        /// 是否全选
        /// </summary>
        bool IsSelectedAllPage { get; set; }
        
    }
}
