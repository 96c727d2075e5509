using SignIn.Common.Filters;
using SignIn.Entity;
using SignIn.Framework.EventArgs;
using System;

namespace SignIn.Presenters.ViewInterfaces
{
    /// <summary>
    /// 含分页的列表操作界面
    /// </summary>
    public interface IPagedListOperationView
    {
        #region 分页
        /// <summary>
        /// 当前页码
        /// </summary>
        int CurrentPageIndex { get; set; }
        /// <summary>
        /// 分页大小
        /// </summary>
        int PageSize { get; set; }
        /// <summary>
        /// 总条数
        /// </summary>
        long Total { get; set; }
        /// <summary>
        /// 总页数
        /// </summary>
        int PageCount { get; }
        /// <summary>
        /// 跳转到指定页码
        /// </summary>
        /// <param name="pageIndex"></param>
        void PageMoveTo(int pageIndex);
        /// <summary>
        /// 跳转到上一页
        /// </summary>
        void PageMoveToPrev();
        /// <summary>
        ///  跳转到下一页
        /// </summary>
        void PageMoveToNext();
        /// <summary>
        /// 跳转到第一页
        /// </summary>
        void PageMoveToFirst();
        /// <summary>
        ///  跳转到最后一页
        /// </summary>
        void PageMoveToLast();
        /// <summary>
        /// 是否已到达第一页
        /// </summary>
        bool IsFirstPage { get; }
        /// <summary>
        /// 是否已到达最后一页
        /// </summary>
        bool IsLastPage { get; }
        /// <summary>
        /// 刷新当前页
        /// </summary>
        void RefreshCurrentPage();
        /// <summary>
        /// 页码将要改变时
        /// </summary>
        event EventHandler<PageMovingEventArgs> PageMoving;
        #endregion
        /// <summary>
        /// 当前是否选择全部
        /// 应用场景：表头checkbox中有选择全部，取消选择一页中的全部就将此属性置为false
        /// </summary>
        bool IsSelectedAllPage { get; set; }
    }
}
