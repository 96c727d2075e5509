/*
 * Shows the participant (join) records linked to one device operation log as a pageable list.
 * InitData loads one batch from the device-operation-log model into _srcJoins, keyed by the
 * current event and the view's owner log. PageMoveTo then filters and pages that cached batch in
 * memory through the current join model and hands the result to the view. Initialization and
 * refresh both reload the batch before moving to the first page, so page changes in between reuse
 * the same data.
 */
using SignIn.Common;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Resource;
using static SignIn.Framework.Builtin;
using SignIn.Framework.ServiceVisitors;
using SignIn.ViewInterfaces;
using System.Collections.Generic;
using System.Linq;

namespace SignIn.Presenters
{
    /// <summary>
    /// 扫描记录JOIN列表PRESENTER
    /// </summary>
    public class DeviceScanJoinListPresenter : JoinListPresenter
    {
        public DeviceScanJoinListPresenter(IDeviceScanJoinListView view)
            : base(view)
        {
        }

        /// <summary>
        /// Resolved from BusinessInterfaceVisitor on every access rather than held in a field.
        /// </summary>
        private ISignInDeviceOperationLogModel DeviceOperationLogModel
        {
            get
            {
                return BusinessInterfaceVisitor.GetInterface<ISignInDeviceOperationLogModel>();
            }
        }

        protected override void DoInitView(params string[] args)
        {
            WorkExecuter.Process(() =>
            {
                ShowProgress(0, SR.GetResource("正在初始化查询数据..."));
                InitData();
                PageMoveTo(Builtin.DefaultPageStartIndex);

            }).Run();
        }

        /// <summary>
        /// Cached source batch; it stays null until InitData runs, and PageMoveTo treats null like
        /// an empty batch.
        /// </summary>
        PagerDto<CLEventUserJoin> _srcJoins;
        private void InitData()
        {
            ShowProgress(0, SR.GetResource("正在初始化查询数据..."));

            IDeviceScanJoinListView ucView = CurrentView as IDeviceScanJoinListView;
            // Only the first page of at most DefaultMaxPageSize joins is fetched, so later paging
            // can only reach records inside this batch.
            _srcJoins = DeviceOperationLogModel.GetPagedDeviceScanJoins(ApplicationFramework.CurrentEvent.EventId, ucView.OwnerOperationLog.LogId, Builtin.DefaultPageStartIndex, Builtin.DefaultMaxPageSize);
        }


        protected override void PageMoveTo(int pageIndex)
        {
            ShowProgress(0, SR.GetResource("正在分页数据..."));

            IPagedListOperationView<CLEventUserJoin> ucView = CurrentView;

            PagerDto<CLEventUserJoin> dto = null;
            // A missing or empty batch leaves dto null, which makes the view show a total of 0 and
            // an empty list.
            if (_srcJoins != null && _srcJoins.Data != null && _srcJoins.Data.Any())
            {
                IEventJoinModel joinModel = CurrentModel as IEventJoinModel;
                // The view's current condition and page size are applied to the cached joins here
                // rather than in a new query.
                dto = joinModel.GetPagedJoins(_srcJoins.Data, ucView.CurrentCondition, pageIndex, ucView.PageSize);
            }

            ShowProgress(0, SR.GetResource("正在显示数据..."));

            // Total and Entites are assigned through UiInvoke so the view is updated on the UI
            // thread.
            UiInvoke(() =>
            {
                ucView.Total = dto == null ? 0 : dto.Total;
                ucView.Entites = dto == null ? new List<CLEventUserJoin>() : dto.Data;
            });

            ShowProgress(100);
        }

        /// <summary>
        /// The base refresh runs first; the batch is then reloaded and the list goes back to the
        /// first page.
        /// </summary>
        protected override void DoRefreshEventJoins()
        {
            base.DoRefreshEventJoins();

            InitData();
            PageMoveTo(Builtin.DefaultPageStartIndex);
        }
    }
}
