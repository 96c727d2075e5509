/*
 * Paged list of device operation logs, exposing selected device and spot ids, optional start and
 * end times, and its DataGridView.
 */
using SignIn.Entity;
using System;
using System.Windows.Forms;

namespace SignIn.ViewInterfaces
{
    public interface IDeviceOperationLogListView : IPagedListOperationView<SignInDeviceOperationLog>
    {
        string SelectedDeviceIds { get; }

        string SelectedSpotIds { get; }

        DateTime? StartTime { get; }

        DateTime? EndTime { get; }

        DataGridView Table { get; }
    }
}
