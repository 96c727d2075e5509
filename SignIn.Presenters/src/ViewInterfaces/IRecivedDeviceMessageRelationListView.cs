/*
 * Paged list view of DeviceMessageRelation records, filtered by selected device ids and an
 * optional time range, that also exposes its DataGridView.
 */
using SignIn.Entity;
using System;
using System.Windows.Forms;

namespace SignIn.Presenters.ViewInterfaces
{
    public interface IRecivedDeviceMessageRelationListView : IPagedListOperationView<DeviceMessageRelation>
    {
        string SelectedDeviceIds { get; }

        DateTime? StartTime { get; }
        DateTime? EndTime { get; }

        DataGridView Table { get; }
    }
}
