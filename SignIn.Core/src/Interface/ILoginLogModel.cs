/*
 * Keeps CLLoginLog records; SaveLoginLog records login id, password, outcome and an optional
 * message that defaults to an empty string.
 */
using System;
using System.Collections.Generic;
using SignIn.Entity;

namespace SignIn.Core.Interface
{
    public interface ILoginLogModel : IModelBase<CLLoginLog>
    {
        void SaveLoginLog(string loginId, string password, bool loginSuccessed, string loginResultMessage = "");
        IList<CLLoginLog> GetAllLogs();
    }
}
