using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// Login of a user and refresh of the user's account.
    /// </summary>
    public interface IUserRemoteModel
    {
        CLUser GetUserByLoginIdAndPassword(string userName, string password);
        CLUser GetUserByLoginIdAndPassword(string userName, string password, out string errMessage);
        CLUser RefreshCurrentUser(CLUser user);
    }
}
