using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// The sign-in code message of an event.
    /// </summary>
    public interface ISendCodeMessageRemoteModel
    {
        void AddOrUpdate(CLSignCodeMessage message);
        CLSignCodeMessage GetEventCodeMessage(long eventId);
    }
}
