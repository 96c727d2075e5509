/*
 * Base for paged list presenters: the view's page requests and search-condition changes both end
 * in PageMoveTo. PageMoveTo asks the model for one page filtered by the view's current condition
 * and page size, then writes the total and rows back on the view's thread. InitView loads the
 * view's current page, which the constructor sets to 1. Subclasses may override the fetch, the
 * event handlers or the export.
 */
using System;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.ViewInterfaces;
using SignIn.Framework.EventArgs;
using SignIn.Common;

namespace SignIn.Presenters
{
    /// <summary>
    /// 支持分页的Presenter抽象类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class AbstractSuppotPagingPresenter<T> : AbstractPresenterBase<T>
        where T : EntityObjectBase, new()
    {
        /// <summary>
        /// The base allows a null view, and then setup and event subscription are skipped; page
        /// size starts at 4 and page index at 1.
        /// </summary>
        protected AbstractSuppotPagingPresenter(IPagedListOperationView<T> view, IModelBase<T> model)
            : base(view, model)
        {
            var currentView = CurrentView;
            if (currentView != null)
            {
                currentView.PageSize = 4;
                currentView.CurrentPageIndex = 1;
                currentView.PageMoving += CurrentView_OnPageMoving;
                currentView.SearchConditionChanged += CurrentView_OnSearchConditionChanged;
            }
        }

        public new IPagedListOperationView<T> CurrentView
        {
            get { return (IPagedListOperationView<T>)base.CurrentView; }
        }

        protected virtual void CurrentView_OnSearchConditionChanged(object sender, SearchConditionChangedEventArgs e)
        {
            var currentView = CurrentView;
            if (currentView != null)
            {
                // A new condition can shrink the result set, so the index resets to 1 before
                // reloading; an old index such as 5 could otherwise point past the last page.
                currentView.CurrentPageIndex = 1;
                PageMoveTo(currentView.CurrentPageIndex);
            }
        }

        protected virtual void CurrentView_OnPageMoving(object sender, PageMovingEventArgs e)
        {
            PageMoveTo(e.MoveToPageIndex);
        }

        protected virtual void PageMoveTo(int pageIndex)
        {
            var currentView = CurrentView;
            if (currentView != null)
            {
                // Fetched on the calling thread; only the assignment to the view goes through
                // UiInvoke. A null pager shows a total of 0 and an empty array.
                PagerDto<T> pager = GetPagerDto(pageIndex);

                UiInvoke(() =>
                {
                    currentView.Total = pager != null ? pager.Total : 0;
                    currentView.Entites = pager == null
                        ? new T[0]
                        : pager.Data;
                });
            }
        }

        /// <summary>
        /// 按视图的当前查询条件与分页大小取一页数据
        /// </summary>
        protected virtual PagerDto<T> GetPagerDto(int pageIndex)
        {
            return CurrentModel.GetPagerByFilter(CurrentView.CurrentCondition, pageIndex, CurrentView.PageSize);
        }

        /// <summary>
        /// 导出到 Excel 文件；支持导出的列表重写此方法
        /// </summary>
        public virtual void ExportToExcelFile(string path)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 导出成功（由导出完成时引发）
        /// </summary>
        public event EventHandler<ExportDataToFileSuccessedEventArgs> ExportSuccessed;

        /// <summary>
        /// Subclasses call this when their export finishes; with no subscribers nothing happens.
        /// </summary>
        protected virtual void OnExportSuccessed(ExportDataToFileSuccessedEventArgs args)
        {
            if (ExportSuccessed != null)
            {
                ExportSuccessed(this, args);
            }
        }

        protected override void DoInitView(params string[] args)
        {
            PageMoveTo(CurrentView.CurrentPageIndex);
        }
    }
}
