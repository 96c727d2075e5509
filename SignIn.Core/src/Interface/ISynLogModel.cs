/*
 * Keeps CLSynLog entries by name: adding, reading the top n entries, marking one by string id with
 * an OK flag, counting those not yet done, and DeleteAll.
 */
using System;
using System.Collections.Generic;
using SignIn.Entity;

namespace SignIn.Core.Interface
{
    public interface ISynLogModel : IModelBase<CLSynLog>
    {
        void AddLog(string Name, string Key, string Var);
        IList<CLSynLog> GetTop(string Name, int n);
        IList<CLSynLog> GetALLTop(string Name, int n);
        void MarkDoing(string id, bool isOK);
        long GetUnDoingCount();
        void DeleteAll();
    }
}
