/*
 * Presenter for adding or updating CLSignInMsgSendRequest records, joining the view to the
 * ISignInSendMessageRequestModel from BusinessInterfaceVisitor.
 */
using SignIn.Entity;
using SignIn.Framework.ServiceVisitors;
using SignIn.Core.Interface;
using SignIn.ViewInterfaces;

namespace SignIn.Presenters
{
    /// <summary>
    /// 数据更新消息备注-Presenter
    /// </summary>
    public class SignInSendMessageRequestPresenter : AbstractAddOrUpdatePresenter<CLSignInMsgSendRequest>
    {
        public SignInSendMessageRequestPresenter(IAddOrUpdateView<CLSignInMsgSendRequest> view)
            : base(view, BusinessInterfaceVisitor.GetInterface<ISignInSendMessageRequestModel>()) { }

        /// <summary>
        /// Validation always passes: it returns true with an empty error message, so no field is
        /// checked before saving.
        /// </summary>
        protected override bool IsVaild(out string errMessage)
        {
            errMessage = "";
            return true;
        }
    }
}
