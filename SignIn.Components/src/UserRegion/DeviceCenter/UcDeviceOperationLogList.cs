/*
 * Lists device operation logs in the shared device grid. The grid is built before the presenter,
 * so Table already exists when the presenter receives this view.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SignIn.Entity;
using SignIn.Presenters;

namespace SignIn.Components.UserRegion.DeviceCenter
{
    /// <summary>
    /// 设备操作记录（某台设备，deviceId 为 0 时全部设备）
    /// </summary>
    public class UcDeviceOperationLogList : TempUcDeviceOperationLogList
    {
        private readonly long _deviceId;
        private readonly DataGridView _table;
        private readonly SignInDeviceOperationLogListPresenter _presenter;

        public UcDeviceOperationLogList(UcCefDeviceCenter deviceCenter, long deviceId)
        {
            _deviceId = deviceId;
            _table = DeviceListGrid.Create(this);
            _presenter = new SignInDeviceOperationLogListPresenter(this);
        }

        /// <summary>
        /// A positive id such as 12 becomes "12"; 0 or a negative id gives an empty string.
        /// </summary>
        public override string SelectedDeviceIds { get { return _deviceId > 0 ? _deviceId.ToString() : ""; } }

        public override DataGridView Table { get { return _table; } }

        protected override void DoBindEntites(IList<SignInDeviceOperationLog> entites)
        {
            // Each page is copied to a list for the grid before the base class binds it.
            _table.DataSource = entites == null ? null : entites.ToList();
            base.DoBindEntites(entites);
        }
    }
}
