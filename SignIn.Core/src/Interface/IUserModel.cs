/*
 * Model of CLUser with a refresh and two credential lookups tagged AutoDownload with
 * IUserRemoteModel, plus an untagged local lookup and Login.
 */
using System;
using System.Collections.Generic;
using SignIn.Entity;
using SignIn.AOP.AutoDownload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface IUserModel : IModelBase<CLUser>
    {
        [AutoDownload(typeof(IUserRemoteModel))]
        CLUser RefreshCurrentUser(CLUser user);
        CLUser GetUser(CLUser user);
        [AutoDownload(typeof(IUserRemoteModel))]
        CLUser GetUserByLoginIdAndPassword(string userName, string password);
        [AutoDownload(typeof(IUserRemoteModel))]
        CLUser GetUserByLoginIdAndPassword(string userName, string password, out string errMessage);
        /// <summary>
        /// Returns a bool and hands back an error text through the out parameter, instead of
        /// returning a user.
        /// </summary>
        bool Login(string loginId, string password, out string errMessage);
    }
}
