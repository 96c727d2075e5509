using System;
using SignIn.Entity;
using SignIn.Common;
using SignIn.Common.EventArgs;

namespace SignIn.Presenters.ViewInterfaces
{
    /// <summary>
    /// 视图接口
    /// 表示用于分页显示实体对象列表的操作
    /// </summary>
    /// <typeparam name="T">实体对象</typeparam>
    public interface IPagedListOperationView<T> 
        : IEntityListOperationView<T>
        where T : EntityObjectBase, new()
    {
        /// <summary>
        /// Current page, together with PageSize and Total, from which PageCount is derived. For
        /// example Total 45 and PageSize 20 give 3 pages.
        /// </summary>
        int CurrentPageIndex { get; set; }//当前页号

        int PageSize { get; set; }//每页显示的数量

        long Total { get; set; }//满足条件的总共记录数

        /// <summary>
        /// 当前的总页数
        /// </summary>
        int PageCount { get; }

        /// <summary>
        /// 显示指定页
        /// </summary>
        void PageMoveTo(int pageIndex);

        /// <summary>
        /// 上一页
        /// </summary>
        void PageMoveToPrev();

        /// <summary>
        /// 下一页
        /// </summary>
        void PageMoveToNext();

        /// <summary>
        /// 首页
        /// </summary>
        void PageMoveToFirst();

        /// <summary>
        /// 至后页
        /// </summary>
        void PageMoveToLast();

        /// <summary>
        /// 是否为第一页
        /// </summary>
        bool IsFirstPage { get; }

        /// <summary>
        /// 最后一页
        /// </summary>
        bool IsLastPage { get; }

        /// <summary>
        /// 刷新当前页
        /// </summary>
        void RefreshCurrentPage();

        /// <summary>
        /// Raised before a page change, so the presenter can load the target page.
        /// </summary>
        event EventHandler<PageMovingEventArgs> OnPageMoving;
    }
}
