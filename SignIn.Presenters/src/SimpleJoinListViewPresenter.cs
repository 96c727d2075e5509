/*
 * Pages the simple join-list view, leaving paging to the base class when
 * ApplicationFramework.Caching is off.
 */
using SignIn.Common;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.ServiceVisitors;
using SignIn.ViewInterfaces;

namespace SignIn.Presenters
{
    /// <summary>
    /// 名单列表(简洁视图)的控制器
    /// </summary>
    public class SimpleJoinListViewPresenter : AbstractSuppotPagingPresenter<CLEventUserJoin>
    {
        public SimpleJoinListViewPresenter(ISimpleJoinListView view)
            : base(view, BusinessInterfaceVisitor.GetInterface<IEventJoinModel>()) { }

        protected override void PageMoveTo(int pageIndex)
        {
            if (!ApplicationFramework.Caching)
            {
                base.PageMoveTo(pageIndex);
                return;
            }

            // With caching on, GetPagerDto is called directly and only the assignment of Total and
            // Entites goes through UiInvoke; a null result shows a total of 0 and an empty array.
            var currentView = (ISimpleJoinListView)CurrentView;
            var data = GetPagerDto(pageIndex);
            UiInvoke(delegate
            {
                currentView.Total = data == null ? 0 : data.Total;
                currentView.Entites = data == null ? new CLEventUserJoin[0] : data.Data;
            });
        }
    }
}
