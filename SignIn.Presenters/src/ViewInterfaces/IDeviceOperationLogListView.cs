/*
 * Paged list view of SignInDeviceOperationLog records, filtered by selected device and spot ids
 * held as strings and an optional time range; it also exposes its DataGridView.
 */
using SignIn.Entity;
using System;
using System.Windows.Forms;

namespace SignIn.Presenters.ViewInterfaces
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
