/*
 * Receives events registered under the "CheckUserAction" source key and, when the arguments carry
 * a user action, passes that action and its authorization result to the operation log recorder.
 */
using SignIn.Common;
using SignIn.Common.Attributes;
using SignIn.Common.ExtendHandler;
using SignIn.Framework.EventArgs;
using SignIn.Framework.EventAuth;

namespace SignIn.Plugin.OperationLogRecorder
{
    [ExtendEventHandlerSourceKey("CheckUserAction")]
    public class CheckUserActionEventHandler : IExtendEventHandler
    {
        public void DoHandler(System.EventArgs args)
        {
            // Other argument types or a null action are ignored, so no log row is written for
            // them.
            if (args is CheckUserActionEventArgs rightArgs && rightArgs.UserAction != null)
            {
                RecordUserActionLog(rightArgs.UserAction, rightArgs.IsAuthorzieSuccess);
            }
        }
        private void RecordUserActionLog(IUserAction userAction, bool isAuthorizeSuccess)
        {
            OperationLogRecorder.RecordUserAction(userAction, isAuthorizeSuccess);
        }
    }
}
