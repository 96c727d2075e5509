/*
 * Carries an asynchronous import state result together with the DataTable being imported, as
 * read-only event data.
 */
using System;
using System.Data;

namespace SignIn.Framework.EventArgs
{
    public class CatchHasOtherImportTaskEventArgs : System.EventArgs
    {
        public CatchHasOtherImportTaskEventArgs(Entity.Import.AsyncImportStateResult stateResult, DataTable importData)
        {
            // Both arguments are null-checked here, so handlers can read StateResult and
            // ImportData without checking them again.
            this.StateResult = stateResult ?? throw new ArgumentNullException("stateResult");
            this.ImportData = importData ?? throw new ArgumentNullException(nameof(importData));
        }

        public Entity.Import.AsyncImportStateResult StateResult { get; private set; }

        public DataTable ImportData { get; private set; }
    }
}
