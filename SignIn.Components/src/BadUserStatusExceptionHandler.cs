/*
 * Shows a modal dialog for a BadUserStatusException and, if the user confirms, opens a web page
 * that fits the error. Handle picks the button label and the message text from the error code. For
 * the generic error code it uses the callback's scheme code instead. It runs the dialog through
 * the owner form's SafeRunMethod, and on OK it opens an http or https callback URI before falling
 * back to fixed pages for each code. GetFormatedErrorMessage supplies the dialog text and falls
 * back to the exception's own message.
 */
using System;
using System.Windows.Forms;
using SignIn.Common.Extensions;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Framework.Resource;
using static SignIn.Framework.Builtin;
using SignIn.Presenters;

namespace SignIn.Components {
    public static class BadUserStatusExceptionHandler {
        public static DialogResult Handle(Form ownerForm, BadUserStatusException e, ContainerPresenter presenter = null) {
            // Stays Cancel when either argument is null, so callers get a non-OK result and no
            // dialog is shown.
            var result = DialogResult.Cancel;
            if (ownerForm != null && e != null) {
                ownerForm.SafeRunMethod(() => {
                    var confirmMsg = SR.GetResource("知道了");
                    // Error codes are compared as the decimal strings of the enum values, so
                    // ErrorCode must hold exactly that text for a branch to match.
                    if (e.ErrorCode == ((int) WebsiteErrorCode.ECUserScrmFlagIsNotPermilt).ToString() ||
                        e.ErrorCode == ((int) WebsiteErrorCode.ECUserCompanyFlagCompanyScrmFlagIsNotPermit).ToString()) {
                        confirmMsg = SR.GetResource("现在升级");
                    } else if (e.ErrorCode == ((int) WebsiteErrorCode.ECHasErrors).ToString() && e.CallbackUri != null) {
                        // With the generic error code, the actual reason comes in
                        // CallbackUri.SchemeCode, and only the password-complexity case changes
                        // the label.
                        if (e.CallbackUri.SchemeCode == ((int) WebsiteErrorCode.ECPasswordIsNotComplex).ToString()) {
                            confirmMsg = SR.GetResource("立即修改");
                        }
                    }

                    // Only the company-stopped code switches FrmBadUserStatus into its timer mode.
                    var isErrorFormTimer = e.ErrorCode == ((int) WebsiteErrorCode.ECCompanyIsStop).ToString();
                    var bcForm = new FrmBadUserStatus(GetFormatedErrorMessage(e), isErrorFormTimer, confirmMsg, presenter);
                    // Any result other than OK skips all navigation below and is returned
                    // unchanged.
                    result = BaseControls.FrmProgress.ShowAnyForm(ownerForm, bcForm, DialogResult.None);
                    if (result == DialogResult.OK) {
                        if (e.CallbackUri != null && !string.IsNullOrWhiteSpace(e.CallbackUri.Uri)) {
                            // An http or https callback takes precedence over the fixed pages; the
                            // return leaves only the lambda, so Handle still returns OK.
                            if ("http".Equals(e.CallbackUri.SchemeType, StringComparison.CurrentCultureIgnoreCase) ||
                                "https".Equals(e.CallbackUri.SchemeType, StringComparison.CurrentCultureIgnoreCase)) {
                                HttpHelper.OpenUrl(e.CallbackUri.Uri);
                                return;
                            }
                        }

                        // Reached only when no web callback was opened; each code maps to a page
                        // under a different base URI from Application.
                        if (e.ErrorCode == ((int) WebsiteErrorCode.ECUserScrmFlagIsNotPermilt).ToString()) {
                            HttpHelper.OpenUrl(string.Format("{0}/download", Framework.Builtin.Application.WwwUri));
                        } else if (e.ErrorCode == ((int) WebsiteErrorCode.ECUserCompanyFlagCompanyScrmFlagIsNotPermit).ToString()) {
                            HttpHelper.OpenUrl(string.Format("{0}/my/upgradetoscrm", Framework.Builtin.Application.UserUri));
                        } else if (e.ErrorCode == ((int) WebsiteErrorCode.ECPasswordIsNotComplex).ToString()) {
                            HttpHelper.OpenUrl(string.Format("{0}/ForgotPassword", Framework.Builtin.Application.SsoUri));
                        }
                    }
                });
            }

            return result;
        }

        private static string GetFormatedErrorMessage(BadUserStatusException e) {
            // Checks run in order and the first match returns resource text; otherwise the
            // server-supplied ErrorMessage is shown.
            if (e.ErrorCode == ((int) WebsiteErrorCode.ECCompanyIsStop).ToString()) {
                return SR.GetResource("贵公司账号已被停用，请联系客户经理（或客服）！");
            }
            if (e.ErrorCode == ((int) WebsiteErrorCode.ECUserCompanyFlagCompanyScrmFlagIsNotPermit).ToString()) {
                return SR.GetResource("您的账号需要升级到企业版方能使用，请先升级版本！");
            }
            if (e.ErrorCode == ((int) WebsiteErrorCode.ECHasErrors).ToString() && e.CallbackUri != null) {
                if (e.CallbackUri.SchemeCode == ((int) WebsiteErrorCode.ECPasswordIsNotComplex).ToString()) {
                    return SR.GetResource("您的密码过于简单，为保证信息安全，请进行修改。");
                }
            }
            return e.ErrorMessage;
        }
    }
}
