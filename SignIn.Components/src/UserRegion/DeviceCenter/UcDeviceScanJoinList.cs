/*
 * Pages through the joins checked in during one device operation, loading them once and then
 * slicing the cached list for each page. Each PageMoving event calls ShowPage. On first use,
 * ShowPage builds the list from scan logs. It then sets Total and puts the requested page of 50
 * into Entites. DoBindEntites shows four columns of each join in the shared device grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.ServiceVisitors;

namespace SignIn.Components.UserRegion.DeviceCenter
{
    /// <summary>
    /// 一次设备操作（登录期间）签到的参会者：该设备在该签到点、操作开始到结束（未结束为现在）之间的签到记录对应的参会者
    /// </summary>
    public class UcDeviceScanJoinList : UcSupportPagingBase<CLEventUserJoin>
    {
        private readonly SignInDeviceOperationLog _log;
        private readonly DataGridView _table;
        private IList<CLEventUserJoin> _joins;

        public UcDeviceScanJoinList(SignInDeviceOperationLog log)
        {
            _log = log ?? throw new ArgumentNullException("log");
            _table = DeviceListGrid.Create(this);
            PageSize = 50;
            PageMoving += (s, e) => ShowPage(e.MoveToPageIndex);
        }

        private void ShowPage(int pageIndex)
        {
            // Loaded only once. For an operation with no end time, the window ends at the moment
            // of this first load, and later scans don't appear.
            if (_joins == null) _joins = LoadJoins();
            Total = _joins.Count;
            // Page indexes start at 1: with 120 joins, page 3 skips 100 and takes the last 20.
            Entites = _joins.Skip((pageIndex - 1) * PageSize).Take(PageSize).ToList();
        }

        private IList<CLEventUserJoin> LoadJoins()
        {
            var filter = FilterCondition.CreateFilterCondition("EventId", _log.EventId, FilterCompareType.Equal, FilterLogicType.And);
            filter.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("SpotId", _log.SpotId, FilterCompareType.Equal, FilterLogicType.And));
            filter.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("DeviceCode", _log.EventDeviceCode, FilterCompareType.Equal, FilterLogicType.And));
            filter.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("AddTime", _log.OperationStartTime, FilterCompareType.GreaterEqual, FilterLogicType.And));
            filter.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("AddTime", _log.OperationEndTime ?? DateTime.Now, FilterCompareType.LessEqual, FilterLogicType.And));
            // Scan logs of this event, spot and device whose AddTime lies between start and end
            // are reduced to a set of JoinIds, so a join scanned twice is listed once.
            var joinIds = new HashSet<long>((BusinessInterfaceVisitor.GetInterface<IScanLogModel>().GetAllByFilter(filter) ?? new List<CLScanLog>()).Select(t => t.JoinId));
            var joins = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>().GetEventAllJoins(_log.EventId) ?? new List<CLEventUserJoin>();
            return joins.Where(t => joinIds.Contains(t.JoinId)).ToList();
        }

        protected override void DoBindEntites(IList<CLEventUserJoin> entites)
        {
            _table.DataSource = entites == null ? null : entites.Select(t => new { t.RealName, t.Mobile, t.Company, t.SignInCode }).ToList();
            base.DoBindEntites(entites);
        }
    }
}
