/*
 * Provides shared read-only empty lists, one per synchronized entity type, that callers can hand
 * out instead of allocating a new empty list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SignIn.Entity;

namespace SignIn.Presenters.DataSynchronizer.DataUploaders
{
    public static class EmptyData
    {
        /// <summary>
        /// ReadOnlyCollection makes Add or Remove throw, so one shared instance can't be filled by
        /// any caller.
        /// </summary>
        public static readonly IList<CLEventUserJoin> EmptyJoins = new ReadOnlyCollection<CLEventUserJoin>(new List<CLEventUserJoin>());

        public static readonly IList<CLScanLog> EmptyScanLogs = new ReadOnlyCollection<CLScanLog>(new List<CLScanLog>());

        public static readonly IList<CLJoinContact> EmptyJoinContacts = new ReadOnlyCollection<CLJoinContact>(new List<CLJoinContact>());

        public static readonly IList<PrintCardLog> EmptyPrintCardLogs = new ReadOnlyCollection<PrintCardLog>(new List<PrintCardLog>());
    }
}
