/*
 * Logs an exception, unwraps reflection and aggregate wrappers to reach the underlying one, and
 * routes it by type: bad user status, an exhausted join count that prompts a purchase, or the
 * general helper.
 */
using System;
using System.Windows.Forms;

namespace SignIn.Components
{
    using Common.Extensions;
    using Framework.Exceptions;
    using Framework.Helper;


    public static class ExceptionHandler
    {
        public static void HandleException(Form ownerFrm, Exception ex)
        {
            // Logging happens before unwrapping, so the log keeps the full wrapper exception.
            Common.Logger.Error(ex);

            Exception coreException;
            if (ex is System.Reflection.TargetInvocationException && ex.InnerException != null)
            {
                coreException = ex.InnerException;
            }
            else if (ex is AggregateException)
            {
                // Only the first inner exception is used, so any further ones in the aggregate are
                // not dispatched.
                coreException = ((AggregateException)ex).InnerException;
            }
            else
            {
                coreException = ex;
            }

            if (coreException is BadUserStatusException)
            {
                var badUserException = (BadUserStatusException)coreException;
                BadUserStatusExceptionHandler.Handle(ownerFrm, badUserException, null);
            }
            else if (coreException is EventCanSignInJoinCountExhaustedException)
            {
                ownerFrm.SafeRunMethod(() =>
                {
                    var buyCanSignInConfirmFrm = new FrmCanSignInCountIsEmpty();
                    // Buying only starts when the dialog returns OK and the main form instance
                    // exists; any other result ends the handling.
                    if (Components.BaseControls.FrmProgress.ShowAnyForm(ownerFrm, buyCanSignInConfirmFrm, DialogResult.None) == DialogResult.OK && FrmMain.Instance != null)
                    {
                        FrmMain.Instance.BuyCanSignInJoinCount();
                    }
                });
            }
            else
            {
                ExceptionHelper.HandleException(coreException, ownerFrm);
            }
        }
    }
}
