/*
 * Carries an asynchronous import task's state result, rejecting null so StateResult is always set;
 * the submit-completed arguments build on it.
 */
using SignIn.Entity.Import;
using System;

namespace SignIn.Framework.EventArgs
{
    public class ImportTaskStateChangedEventArgs:System.EventArgs
    {
        public ImportTaskStateChangedEventArgs(AsyncImportStateResult stateResult)
        {
            StateResult = stateResult ?? throw new ArgumentNullException("stateResult");
        }

        public AsyncImportStateResult StateResult { get; private set; }
    }
}
