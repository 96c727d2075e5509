/*
 * Paging state for list views: the current page, the page size and the total together give
 * PageCount. Each move method clamps the target page, stores it and raises PageMoving so a
 * listener can load that page. The data then comes back through DataSource or a subclass binding.
 * Once loaded, the control also subscribes to the shared network monitor, switches between
 * ShowOnline and ShowOffline, and removes the handler when disposed.
 */
using SignIn.Components.BaseControls;
using SignIn.Framework;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Monitors;
using SignIn.ViewInterfaces;
using System;
using System.ComponentModel;

namespace SignIn.Components.UserRegion
{
    /// <summary>
    /// 支持分页的用户控件基类：记录当前页、每页条数与总数，翻页时引发 PageMoving（由 Presenter 载入该页数据）
    /// </summary>
    public class UcSupportPagingBase : UcBase, IPagedListOperationView
    {
        private long _total;

        public UcSupportPagingBase()
        {
            // The start page and the page size come from the Builtin defaults. Total starts at 0,
            // so PageCount is 0 until a total is set.
            CurrentPageIndex = Builtin.DefaultPageStartIndex;
            PageSize = Builtin.DefaultPageSize;
            Load += (s, e) =>
            {
                // Skipped in the designer so the monitor is not hooked there.
                if (DesignMode) return;
                NetworkStatusMonitor.DefaultMonitor.NetworkStateChanged += NetworkStateChanged;
                // The handler is detached on dispose so the shared monitor no longer calls into
                // this control.
                Disposed += (s2, e2) => NetworkStatusMonitor.DefaultMonitor.NetworkStateChanged -= NetworkStateChanged;
                // Called once directly so the current online or offline state is shown without
                // waiting for a change.
                NetworkStateChanged(this, null);
            };
        }

        /// <summary>
        /// 翻页控件（可选）：页码变化后刷新
        /// </summary>
        [Browsable(false)]
        public UcPageMove PageControl { get; set; }

        [Browsable(false)]
        public int CurrentPageIndex { get; set; }

        [Browsable(false)]
        public int PageSize { get; set; }

        [Browsable(false)]
        public long Total
        {
            get { return _total; }
            set { _total = value; }
        }

        public int PageCount
        {
            // Ceiling division: Total 45 with PageSize 20 gives (45 + 19) / 20 = 3 pages. A page
            // size of zero or less yields 0.
            get { return PageSize <= 0 ? 0 : (int)((Total + PageSize - 1) / PageSize); }
        }

        public bool IsFirstPage { get { return CurrentPageIndex <= 1; } }

        /// <summary>
        /// With no data PageCount is 0, so any non-negative index counts as the last page.
        /// </summary>
        public bool IsLastPage { get { return CurrentPageIndex >= PageCount; } }

        [Browsable(false)]
        public bool IsSelectedAllPage { get; set; }

        public event EventHandler<PageMovingEventArgs> PageMoving;

        private object _dataSource;

        /// <summary>
        /// 当前页的数据：设置时交给 DoBindData 显示
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                DoBindData(value);
            }
        }

        protected virtual void DoBindData(object entites) { }

        /// <summary>
        /// 移到指定页：页码限定在 1..PageCount（无数据时为 1），并引发 PageMoving
        /// </summary>
        public virtual void PageMoveTo(int pageIndex)
        {
            // The upper clamp runs first. With PageCount 0 the page becomes 0 and the lower clamp
            // then raises it to 1; moving to page 7 of 3 lands on 3.
            if (pageIndex > PageCount) pageIndex = PageCount;
            if (pageIndex < 1) pageIndex = 1;
            int source = CurrentPageIndex;
            CurrentPageIndex = pageIndex;
            // PageMoving fires even when the page did not change, which RefreshCurrentPage relies
            // on to reload.
            PageMoving?.Invoke(this, new PageMovingEventArgs(source, pageIndex));
        }

        public void PageMoveToPrev() { PageMoveTo(CurrentPageIndex - 1); }

        public void PageMoveToNext() { PageMoveTo(CurrentPageIndex + 1); }

        public void PageMoveToFirst() { PageMoveTo(1); }

        public void PageMoveToLast() { PageMoveTo(PageCount); }

        public void RefreshCurrentPage() { PageMoveTo(CurrentPageIndex); }

        /// <summary>
        /// 数据绑定后刷新翻页控件
        /// </summary>
        protected virtual void PageMoveControl()
        {
            PageControl?.RefreshPageMove();
        }

        /// <summary>
        /// 外网连通时的显示
        /// </summary>
        protected virtual void ShowOnline() { }

        /// <summary>
        /// 外网断开时的显示
        /// </summary>
        protected virtual void ShowOffline() { }

        private void NetworkStateChanged(object sender, System.EventArgs e)
        {
            Action show = () =>
            {
                if (NetworkStatusMonitor.DefaultMonitor.HasExtranet) ShowOnline(); else ShowOffline();
            };
            // When the event arrives on another thread, BeginInvoke queues the display change onto
            // the control's thread without blocking the sender.
            if (InvokeRequired) BeginInvoke(show); else show();
        }
    }
}
