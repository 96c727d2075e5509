/*
 * Model for message send requests stored as CLSignInMsgSendRequest entities. It is bound at
 * construction to the send-request data-access object from the visitor singleton. Its two
 * SendMessage overloads take the content with either a list of join ids or one mobile number.
 */
using SignIn.Core.Interface;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using System.Collections.Generic;


namespace SignIn.Core
{
    public class SignInSendMessageRequestModel : AbstractModelBase<CLSignInMsgSendRequest>, ISignInSendMessageRequestModel
    {
        public SignInSendMessageRequestModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<ISignInSendMessageRequestDataAccess>())
        {

        }
        public void SendMessage(long eid, IList<string> joinIds, string content)
        {
        }

        public void SendMessage(long eid, string mobile, string content)
        {
        }
    }
}
