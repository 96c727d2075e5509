/*
 * Declares login by login id and password in two overloads; the second also hands back an error
 * message through an out parameter.
 */
using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// Login of a user (wall product).
    /// </summary>
    public interface IUserRemote
    {
        CLUser GetUserByLoginIdAndPassword(string userName, string password);
        CLUser GetUserByLoginIdAndPassword(string userName, string password, out string errMessage);
    }
}
