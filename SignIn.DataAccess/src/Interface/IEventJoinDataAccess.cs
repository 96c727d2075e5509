using System.Collections.Generic;
using SignIn.Entity;

namespace SignIn.DataAccess.Interface
{
    public interface IEventJoinDataAccess : IDataAccess<CLEventUserJoin>
    {
        int BatchDelete(IList<CLEventUserJoin> joins);
        CLEventUserJoin GetLastUpdateEventJoin(long eventId);
        /// <summary>Marks the join checked in now and saves it.</summary>
        void DoSignInJoin(CLEventUserJoin join);
    }
}
