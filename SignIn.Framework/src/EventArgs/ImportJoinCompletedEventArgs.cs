/*
 * Reports the end of a join import with the import count and the list of downloaded joins.
 */
using SignIn.Entity;
using System;
using System.Collections.ObjectModel;

namespace SignIn.Framework.EventArgs
{
    public class ImportJoinCompletedEventArgs : System.EventArgs
    {
        public ImportJoinCompletedEventArgs(long importJoinCount, System.Collections.Generic.List<CLEventUserJoin> downloadJoins)
        {
            if (downloadJoins == null)
                throw new ArgumentNullException("downloadJoins");

            ImportJoinCount = importJoinCount;
            // AsReadOnly wraps the caller's list without copying it. Handlers cannot modify it,
            // but later changes to the original list still show through.
            DownloadJoins = downloadJoins.AsReadOnly();
        }

        public long ImportJoinCount { get; private set; }

        public ReadOnlyCollection<CLEventUserJoin> DownloadJoins { get; private set; }
    }
}
