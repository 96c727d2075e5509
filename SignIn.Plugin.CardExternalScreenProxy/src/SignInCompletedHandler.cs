/*
 * Handles "EventJoinSignInCompleted": a successful, scannable check-in result whose UserList holds
 * exactly one guest is queued on CardExtScreenMonitor for display on the card screen.
 */
using System;
using SignIn.Common;
using SignIn.Common.Attributes;
using SignIn.Common.ExtendHandler;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.EventArgs;

namespace SignIn.Plugin.CardExternalScreenProxy
{
    [ExtendEventHandlerSourceKeyAttribute("EventJoinSignInCompleted")]
    public class SignInCompletedHandler : IExtendEventHandler
    {
        public void DoHandler(EventArgs args)
        {
            SignInCompletedEventArgs realEventArgs = args as SignInCompletedEventArgs;
            if (realEventArgs != null)
            {
                SignInWithCodeResult signInResult = realEventArgs.SignInResult;

                #region -     显示嘉宾到卡片屏    -
                // Results that failed or cannot be scanned are ignored, and so are results with a
                // null UserList.
                if (signInResult != null && signInResult.IsSuccess)
                {
                    if (signInResult.CanScan)
                    {
                        if (signInResult.UserList != null)
                        {
                            // Example: a code matching two users gives Count 2 and returns without
                            // showing anyone, since the screen shows a single guest.
                            if (signInResult.UserList.Count != 1)
                            {
                                return;
                            }

                            CardExtScreenMonitor.Instance.SendToCardScreen(signInResult);
                        }
                    }
                }
                #endregion

            }
        }
    }
}
