/*
 * Paged list of received device messages, exposing selected device ids, optional time range,
 * optional read flag and its DataGridView.
 */
using SignIn.Entity;
using System;
using System.Windows.Forms;

namespace SignIn.ViewInterfaces
{
    public interface IRecivedDeviceMessageListView : IPagedListOperationView<DeviceMessage>
    {
        string SelectedDeviceIds { get; }

        DateTime? StartTime { get; }

        DateTime? EndTime { get; }

        bool? IsRead { get; }

        DataGridView Table { get; }
    }
}
