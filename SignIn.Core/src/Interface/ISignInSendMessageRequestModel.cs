/*
 * Model of CLSignInMsgSendRequest with two SendMessage overloads tagged AutoUpload with
 * ISignInSendMessageRequestRemoteModel: one sends to a list of join ids, the other to a single
 * mobile number.
 */
using System;
using SignIn.Entity;
using System.Collections.Generic;
using SignIn.AOP.AutoUpload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface ISignInSendMessageRequestModel : IModelBase<CLSignInMsgSendRequest>
    {
        [AutoUpload(typeof(ISignInSendMessageRequestRemoteModel))]
        void SendMessage(long eid, IList<string> joinIds, string content);
        [AutoUpload(typeof(ISignInSendMessageRequestRemoteModel))]
        void SendMessage(long eid, string mobile, string content);
    }
}
