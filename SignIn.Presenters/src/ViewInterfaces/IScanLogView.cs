/*
 * Paged scan-log list view that also holds a settable list of attendees alongside the scan
 * records.
 */
using System.Collections.Generic;
using SignIn.Entity;

namespace SignIn.Presenters.ViewInterfaces
{
    /// <summary>
    /// 扫描记录
    /// </summary>
    public interface IScanLogView : IPagedListOperationView<CLScanLog>
    {
        IList<CLEventUserJoin> Joins { get; set; }
    }
}
