/*
 * Drives SimpleJoinListViewPresenter through a windowless fake view. The fixture seeds six joins
 * for this event and one for the next event id, so the filter is seen to exclude other events. The
 * test calls InitView and checks that the first page holds 4 of the 6 rows. It then moves to page
 * 2 through the view's PageMoving event and checks that the remaining 2 rows do not overlap page
 * one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.EventArgs;
using SignIn.Presenters;
using SignIn.ViewInterfaces;
using Xunit;

namespace SignIn.Tests.Presenters
{
    /// <summary>
    /// The attendee list screen as SignIn.Components drives it: a view hands its condition to the paging presenter, which
    /// loads the page from the local Sqlite store and pushes rows and total back through the view.
    /// </summary>
    public class JoinListPresenterTests : IDisposable
    {
        private const long EventId = 9011;

        public JoinListPresenterTests()
        {
            if (ApplicationFramework.CurrentParameter == null) ApplicationFramework.CurrentParameter = new RunningParameter();
            // Clears leftovers first, so the total is exactly the six rows added below.
            new EventJoinModel().DeleteByFilter(OfEvent());
            foreach (var name in new[] { "A1", "A2", "A3", "A4", "A5", "A6" })
            {
                new EventJoinModel().AddOrUpdate(new CLEventUserJoin { EventId = EventId, RealName = name, uuid = "u-" + name });
            }
            // A row under a neighbouring event id, which must not appear in any page or in the
            // total.
            new EventJoinModel().AddOrUpdate(new CLEventUserJoin { EventId = EventId + 1, RealName = "Other", uuid = "u-other" });
        }

        public void Dispose()
        {
            new EventJoinModel().DeleteByFilter(OfEvent());
            // The neighbouring event's row is removed as well, since OfEvent does not match it.
            new EventJoinModel().DeleteByFilter(FilterCondition.CreateFilterCondition("EventId", EventId + 1, FilterCompareType.Equal));
        }

        private static FilterCondition OfEvent()
        {
            return FilterCondition.CreateFilterCondition("EventId", EventId, FilterCompareType.Equal);
        }

        [Fact]
        public void PresenterLoadsTheFirstPageAndAnotherOnPageMoving()
        {
            var view = new FakeJoinListView { CurrentCondition = OfEvent() };
            var presenter = new SimpleJoinListViewPresenter(view);

            // InitView sets the page size and loads page 1 from the view's CurrentCondition.
            presenter.InitView();

            // The fake starts with PageSize 0, so the 4 comes from the presenter.
            Assert.Equal(4, view.PageSize);
            Assert.Equal(6, view.Total);
            Assert.Equal(4, view.Entites.Count);
            Assert.All(view.Entites, j => Assert.Equal(EventId, j.EventId));

            // MoveTo raises PageMoving. The assertions follow at once, so the presenter must
            // reload before the handler returns.
            view.MoveTo(2);

            Assert.Equal(6, view.Total);
            // 6 rows at 4 per page leave 2 on page 2.
            Assert.Equal(2, view.Entites.Count);
            // No uuid of page 2 appears on page 1.
            Assert.Empty(view.Entites.Select(j => j.uuid).Intersect(view.FirstPage.Select(j => j.uuid)));
        }

        /// <summary>
        /// A view as the screens implement it, without a window: work handed to UiInvoke runs at once.
        /// </summary>
        private class FakeJoinListView : ISimpleJoinListView
        {
            private IList<CLEventUserJoin> _entites;
            public IList<CLEventUserJoin> FirstPage { get; private set; }

            public IList<CLEventUserJoin> Entites
            {
                get { return _entites; }
                // Only the first list ever assigned is kept as FirstPage, so the test can compare
                // later pages with it.
                set { if (FirstPage == null) FirstPage = value; _entites = value; }
            }
            public FilterCondition CurrentCondition { get; set; }
            public event EventHandler<SearchConditionChangedEventArgs> SearchConditionChanged;
            public void ResetQuery() { }

            public int CurrentPageIndex { get; set; }
            public int PageSize { get; set; }
            public long Total { get; set; }
            /// <summary>
            /// Ceiling division: Total 6 and PageSize 4 give (6 + 3) / 4 = 2 pages.
            /// </summary>
            public int PageCount { get { return (int)((Total + PageSize - 1) / PageSize); } }
            public void MoveTo(int pageIndex)
            {
                var from = CurrentPageIndex;
                // The index is updated before the event is raised, so a handler that reads
                // CurrentPageIndex sees the new page.
                CurrentPageIndex = pageIndex;
                // Raised without a null check, so a handler must be subscribed before any page
                // move.
                PageMoving(this, new PageMovingEventArgs(from, pageIndex));
            }
            public void PageMoveTo(int pageIndex) { MoveTo(pageIndex); }
            public void PageMoveToPrev() { MoveTo(CurrentPageIndex - 1); }
            public void PageMoveToNext() { MoveTo(CurrentPageIndex + 1); }
            public void PageMoveToFirst() { MoveTo(1); }
            public void PageMoveToLast() { MoveTo(PageCount); }
            public bool IsFirstPage { get { return CurrentPageIndex <= 1; } }
            public bool IsLastPage { get { return CurrentPageIndex >= PageCount; } }
            public void RefreshCurrentPage() { MoveTo(CurrentPageIndex); }
            public event EventHandler<PageMovingEventArgs> PageMoving;
            public bool IsSelectedAllPage { get; set; }

            public void ShowMessage(string message, string title = "提示") { }
            /// <summary>
            /// Warnings, errors and exceptions are thrown, so anything the presenter reports fails
            /// the test at once.
            /// </summary>
            public void ShowWarning(string warning, string title = "警告") { throw new Exception(warning); }
            public void ShowError(string error, string title = "错误") { throw new Exception(error); }
            public DialogResult ShowQuestion(string question, string title = "提示", MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1) { return DialogResult.OK; }
            public void HandleException(Exception ex) { throw ex; }
            public void ShowWaiting() { }
            public bool HasWaitLayer() { return false; }
            public void ShowProgress(int progress, string useState = "", bool showInWaitingLayer = true) { }
            public void HideProgress() { }
            public void HideWaiting() { }
            public Action<Action> UiInvoke { get { return a => a(); } }
            public ToolTip DefaultToolTip { get { return null; } }
        }
    }
}
