/*
 * Paged list view of received DeviceMessage records, filtered by selected device ids held as a
 * string, an optional start and end time, and the three-state IsRead flag.
 */
using SignIn.Entity;
using System;
using System.Windows.Forms;

namespace SignIn.Presenters.ViewInterfaces
{
    /// <summary>
    /// 收到的设备消息列表界面
    /// </summary>
    public interface IRecivedDeviceMessageListView : IPagedListOperationView<DeviceMessage>
    {
        string SelectedDeviceIds { get; }

        DateTime? StartTime { get; }
        DateTime? EndTime { get; }

        /// <summary>
        /// 是否已读
        /// 为空时表示全部数据，
        /// 为true时表示已读
        /// 为false时表示未读
        /// </summary>
        bool? IsRead { get; }

        /// <summary>
        /// The grid is exposed as a WinForms DataGridView, so the presenter works with the table
        /// itself.
        /// </summary>
        DataGridView Table { get; }
    }
}
