/*
 * Provides a paging list control for device operation log entries that meets the log list view
 * interface with default filter values: empty id strings, no time range and no grid, each virtual
 * so a derived control can supply real ones.
 */
using System;
using System.ComponentModel;
using SignIn.Entity;
using SignIn.ViewInterfaces;
using static System.Windows.Forms.DataGridView;

namespace SignIn.Components.UserRegion.DeviceCenter
{
    /// <summary>
    /// 设备操作日志
    /// </summary>
    [DesignTimeVisible(false)]
    public class TempUcDeviceOperationLogList : UcSupportPagingBase<SignInDeviceOperationLog>, IDeviceOperationLogListView
    {
        #region   //Property
        /// <summary>
        /// Empty id strings are returned unless a derived control overrides these.
        /// </summary>
        public virtual string SelectedDeviceIds { get { return ""; } }
        public virtual string SelectedSpotIds { get { return ""; } }
        /// <summary>
        /// A null start or end time means no time bound is given by default.
        /// </summary>
        public virtual DateTime? StartTime { get { return null; } }
        public virtual DateTime? EndTime { get { return null; } }
        /// <summary>
        /// No grid is exposed here unless a derived control overrides this.
        /// </summary>
        public virtual System.Windows.Forms.DataGridView Table { get { return null; } }
        #endregion //Property

        public TempUcDeviceOperationLogList()
        {
        }
    }
}
