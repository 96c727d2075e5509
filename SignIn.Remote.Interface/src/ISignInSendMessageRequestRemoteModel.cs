/*
 * Declares two SendMessage overloads for one event: one takes a list of join ids, the other a
 * single mobile number.
 */
using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// SMS sending to joins.
    /// </summary>
    public interface ISignInSendMessageRequestRemoteModel
    {
        void SendMessage(long eid, IList<string> joinIds, string content);
        void SendMessage(long eid, string mobile, string content);
    }
}
