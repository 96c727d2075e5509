using System.Collections.Generic;
using SignIn.Entity;

namespace SignIn.DataAccess.Interface
{
    /// <summary>
    /// Queue of sync log entries of the wall product.
    /// </summary>
    public interface ISynLogAccess : IDataAccess<CLSynLog>
    {
        long AddLogCore(string Name, string Key, string Var);
        void AddLog(string Name, string Key, string Var);
        IList<CLSynLog> GetALLTop(string Name, int n);
        IList<CLSynLog> GetTop(string Name, int n);
        void MarkDoing(string id, bool isOK);
        long GetUnDoingCount();
    }
}
