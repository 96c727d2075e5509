/*
 * Paged list of device message relations, exposing selected device ids, an optional start and end
 * time, and its DataGridView.
 */
using SignIn.Entity;
using System;
using System.Windows.Forms;

namespace SignIn.ViewInterfaces
{
    public interface IRecivedDeviceMessageRelationListView : IPagedListOperationView<DeviceMessageRelation>
    {
        string SelectedDeviceIds { get; }

        DateTime? StartTime { get; }

        DateTime? EndTime { get; }

        DataGridView Table { get; }
    }
}
