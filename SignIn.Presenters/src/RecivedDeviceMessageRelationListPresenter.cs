/*
 * Lists device message relation records for the view, paging through the base presenter's query.
 * PageMoveTo runs the query as WorkExecuter work and, in its Completed callback, sets the view's
 * Total and Entites. When no result comes back, it uses zero and an empty array.
 */
using NPOI.SS.Formula.Functions;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Resource;
using static SignIn.Framework.Builtin;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Helper;
using SignIn.Framework.ServiceVisitors;
using SignIn.ViewInterfaces;
using System.Windows.Forms;

namespace SignIn.Presenters
{
    /// <summary>
    /// 接收消息列表PRESENTER
    /// </summary>
    public class RecivedDeviceMessageRelationListPresenter : AbstractSuppotPagingPresenter<DeviceMessageRelation>
    {
        public RecivedDeviceMessageRelationListPresenter(IRecivedDeviceMessageRelationListView view)
            : base(view, BusinessInterfaceVisitor.GetInterface<IDeviceMessageRelationModel>())
        {
        }

        protected override void PageMoveTo(int pageIndex)
        {
            IRecivedDeviceMessageRelationListView ucView = CurrentView as IRecivedDeviceMessageRelationListView;

            PagerDto<DeviceMessageRelation> dto = null;
            WorkExecuter.Process(() =>
            {
                ucView.ShowProgress(50, SR.GetResource("正在执行查询操作..."));
                // Progress is reported through the view directly, at 50 before the query and 100
                // after it.
                dto = GetPagerDto(pageIndex);
                ucView.ShowProgress(100);

            }).Completed(() =>
            {
                // A null result gives a total of 0 and an empty array, so the view never receives
                // null.
                ucView.Total = dto == null ? 0 : dto.Total;
                ucView.Entites = dto == null ? new DeviceMessageRelation[0] : dto.Data;
            }, true).Run();
        }

        /// <summary>
        /// Delegates to the base query without change, so paging behaves exactly as in
        /// AbstractSuppotPagingPresenter.
        /// </summary>
        protected override PagerDto<DeviceMessageRelation> GetPagerDto(int pageIndex)
        {
            return base.GetPagerDto(pageIndex);
        }
    }
}
