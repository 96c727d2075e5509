/*
 * Keeps one login record per user name, counting all attempts and failed ones and saving the last
 * result.
 */
using System;
using System.Collections.Generic;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core.Interface;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using SignIn.Framework.ServiceVisitors;

namespace SignIn.Core
{
    public class LoginLogModel : AbstractModelBase<CLLoginLog>, ILoginLogModel
    {
        public LoginLogModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<ILoginLogDataAccess>())
        {
        }

        public void SaveLoginLog(string loginId, string password, bool loginSuccessed, string loginResultMessage = "")
        {
            // Takes the first record whose UserName equals loginId; if none exists a new one is
            // made, so repeated logins update one row.
            var loginLog = GetFirstByFilter(
                FilterCondition.CreateFilterCondition("UserName", loginId, FilterCompareType.Equal));
            if (loginLog == null)
            {
                loginLog = new CLLoginLog {UserName = loginId};
            }
            // The password argument is never stored; the field is set to empty on every save.
            loginLog.Password = string.Empty;
            loginLog.LastLoginTime = DateTime.Now;
            loginLog.LoginCount += 1;
            loginLog.LastLoginResult = loginSuccessed;
            // Failure fields change only on a failed login; a success leaves the last failure time
            // and message as they were.
            if (!loginSuccessed)
            {
                loginLog.LoginFailedCount += 1;
                loginLog.LastLoginFailedTime = DateTime.Now;
                loginLog.LastLoginFailedMessage = loginResultMessage;
            }

            AddOrUpdate(loginLog);
        }

        public IList<CLLoginLog> GetAllLogs()
        {
            return GetAllByFilter(FilterCondition.DefaultEmptyCondition);
        }
    }
}
