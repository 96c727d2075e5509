/*
 * Model for CLUser records that signs users in by matching the login id against Email or Mobile
 * and comparing the password in memory. Login resolves IUserModel through BusinessInterfaceVisitor
 * and calls the overload that also returns an error message. On success it publishes an
 * OnlineUserInfo as ApplicationFramework.CurrentUser. GetUser passes a non-null user through the
 * resolved interface's RefreshCurrentUser, and Clear empties the underlying data access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.Common;
using SignIn.Common.Filters;
using SignIn.Core.Interface;
using SignIn.DataAccess.Interface;
using SignIn.Framework;
using SignIn.Framework.ServiceVisitors;
using SignIn.Entity;

namespace SignIn.Core
{
    public class UserModel : AbstractModelBase<CLUser>, IUserModel
    {
        private readonly Guid _id;

        /// <summary>
        /// The storage comes from the shared DataAccessInterfaceVisitor instance as
        /// IUserDataAccess, so the backing store is chosen there.
        /// </summary>
        public UserModel():base(DataAccessInterfaceVisitor.Instance.GetInterface<IUserDataAccess>())
        {
            this._id = Guid.NewGuid();
        }

        public CLUser RefreshCurrentUser(CLUser user)
        {
            return null;
        }

        public CLUser GetUser(CLUser user)
        {
            if (user != null)
            {
                user = BusinessInterfaceVisitor.GetInterface<IUserModel>().RefreshCurrentUser(user);
            }

            return user;
        }

        public override void Clear()
        {
            this.DataAccess.Clear();
        }

        /// <summary>
        /// 登录：本地没有时经 AOP 从云端验证，成功后成为当前在线用户
        /// </summary>
        public bool Login(string loginId, string password, out string errMessage)
        {
            var user = BusinessInterfaceVisitor.GetInterface<IUserModel>().GetUserByLoginIdAndPassword(loginId, password, out errMessage);
            if (user == null)
            {
                // An empty message means the lookup gave no reason, for example when no account
                // matched, so a generic wrong-credentials text is used.
                if (string.IsNullOrEmpty(errMessage)) errMessage = "用户名或密码错误！";
                return false;
            }
            // The login id and password as entered are kept alongside the user in the session
            // object.
            ApplicationFramework.CurrentUser = new OnlineUserInfo(user, loginId, password);
            return true;
        }

        public CLUser GetUserByLoginIdAndPassword(string userName, string password)
        {
            // Either field may match, so a login id equal to a record's Email or to its Mobile
            // qualifies that record.
            IList<FilterCondition> filters = new List<FilterCondition>()
            {
                new FilterCondition{CompareType=Common.Enums.FilterCompareType.Equal, IsExtendField=false, KeyName="Email", Value=userName, LogicType= Common.Enums.FilterLogicType.OR},
                new FilterCondition{CompareType=Common.Enums.FilterCompareType.Equal, IsExtendField=false, KeyName="Mobile", Value=userName, LogicType= Common.Enums.FilterLogicType.OR}
            };
            // Only the first page of up to ten candidates is fetched, and the password check then
            // runs over those in memory.
            var res = this.GetPagerByFilters(filters, 1, 10);
            if (res != null && res.Data != null && res.Data.Count > 0)
            {
                // Takes the first candidate whose stored Password equals the given one.
                return res.Data.FirstOrDefault(t => t.Password == password);
            }
            return null;
        }

        public CLUser GetUserByLoginIdAndPassword(string userName, string password, out string errMessage)
        {
            errMessage = "";
            IList<FilterCondition> filters = new List<FilterCondition>()
            {
                new FilterCondition{CompareType=Common.Enums.FilterCompareType.Equal, IsExtendField=false, KeyName="Email", Value=userName, LogicType= Common.Enums.FilterLogicType.OR},
                new FilterCondition{CompareType=Common.Enums.FilterCompareType.Equal, IsExtendField=false, KeyName="Mobile", Value=userName, LogicType= Common.Enums.FilterLogicType.OR}
            };
            var res = this.GetPagerByFilters(filters, 1, 10);
            if (res != null && res.Data != null && res.Data.Count > 0)
            {
                var userT = res.Data.FirstOrDefault(t => t.Password == password);
                // A password message is set only in local mode; otherwise errMessage stays empty
                // and Login falls back to its generic text.
                if (userT == null&&ApplicationFramework.IsLocalModel)
                {
                    errMessage = "密码错误，请检查输入的登录密码！";
                }
                return userT;
            }
            // No candidate record was found, so the result is null with errMessage left empty.
            return null;
        }
    }
}
