/*
 * Paged list of import join logs, exposing the logs currently selected.
 */
using SignIn.Entity.Import;
using System.Collections.Generic;

namespace SignIn.ViewInterfaces
{
    public interface IImportJoinLogListView : IPagedListOperationView<ImportJoinLog>
    {
        List<ImportJoinLog> SelectedLogs { get; }
    }
}
