/*
 * Adds the submitted DataTable to the import state event. The base constructor checks stateResult
 * first, and then importData is checked.
 */
using SignIn.Entity.Import;
using System;
using System.Data;

namespace SignIn.Framework.EventArgs
{
    public class ImportTaskSubmitCompletedEventArgs : ImportTaskStateChangedEventArgs
    {
        public ImportTaskSubmitCompletedEventArgs(AsyncImportStateResult stateResult,DataTable importData):base(stateResult)
        {
            ImportData = importData ?? throw new ArgumentNullException("importData");
        }

        public DataTable ImportData { get; private set; }
    }
}
