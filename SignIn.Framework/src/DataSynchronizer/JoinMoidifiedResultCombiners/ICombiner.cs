/*
 * Contract, bound to one event, for grouping and merging modification logs and for applying one
 * log, or a list of logs, onto participant records.
 */
using System.Collections.Generic;
using SignIn.Entity;
using SignIn.Entity.JoinModifyLogs;

namespace SignIn.Framework.DataSynchronizer.JoinMoidifiedResultCombiners
{
    public interface ICombiner
    {
        CLEvent OwnerEvent { get; }
        IList<JoinModifyLog> GetGroupAndCombinedLogs(IList<JoinModifyLog> logs);
        void CombineToJoin(JoinModifyLog log, CLEventUserJoin join);
        void CombineToJoins(IList<JoinModifyLog> logs, IList<CLEventUserJoin> joins);
    }
}
