using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// SMS templates of a user.
    /// </summary>
    public interface IMessageTempleteRemoteModel
    {
        IList<CLSMSTemplate> GetUserMessageTemplates(long userId);
    }
}
