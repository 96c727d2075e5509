/*
 * Drives sign-in on the self-service screen from two sources. A WinForms timer, started in the
 * constructor, fetches the current spot's sign-in count every 10 seconds and shows it on the
 * screen view. Init registers a browser handler for the sign-code event. That handler turns the
 * event data into a code and passes it to the local web view to sign in.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using SignIn.Common;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Constants;
using SignIn.SelfService.Core.EventArgs;
using SignIn.SelfService.Core.ViewInterfaces;

namespace SignIn.SelfService.Core.SelfServices
{
    public class SignService : SelfServiceBase
    {
        private const int IntervalSeconds = 10;

        private readonly System.Windows.Forms.Timer _refreshTimer = new System.Windows.Forms.Timer { Interval = IntervalSeconds * 1000 };

        public SignService(IWebScreenView webView, ILocalWebServiceView localWebView) : base(webView, localWebView)
        {
            _refreshTimer.Tick += _refreshTimer_Tick;
            _refreshTimer.Enabled = true;
        }

        public override void Init()
        {
            ApplicationFramework.RegisteHandler<SendSignCodeEventArgs>(_webView.Browser, "SendSignCodeSuccessed", ApplicationFramework_SendSignResultSuccessed);
        }

        void _refreshTimer_Tick(object sender, System.EventArgs e)
        {
            // If the timer's monitor is already held, this tick is skipped instead of starting a
            // second fetch on top of the first.
            if (Monitor.TryEnter(_refreshTimer))
            {
                try
                {
                    var count = SignInServiceApiHelper.Default.GetCurrentSpotSignInJoinCount();
                    _webView.ChangeSignInJoinCount(count);
                }
                catch (Exception ex)
                {
                    // Errors are only logged, so a failed fetch leaves the timer running for the
                    // next tick.
                    Logger.Error(ex);
                }
                finally
                {
                    Monitor.Exit(_refreshTimer);
                }
            }
        }
        /// <summary>
        /// 签到回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ApplicationFramework_SendSignResultSuccessed(object sender, SendSignCodeEventArgs e)
        {
            if (e != null && !string.IsNullOrEmpty(e.Data)) //签到进来很快，一进来就通知，界面上的参数可能未传入
            {
                var code = string.Empty;
                // ID card reader data is JSON for a CardInfo, whose Code is used. Other device
                // types use the raw data upper-cased, so "ab12" becomes "AB12".
                if (e.Type == DeviceType.IdCardReader)
                {
                    var objCard = JsonConvert.DeserializeObject<CardInfo>(e.Data);
                    if (objCard != null) code = objCard.Code;
                }
                else code = e.Data.ToUpper();
                // An empty code, for example from a CardInfo with no Code, triggers no sign-in.
                if (!string.IsNullOrEmpty(code))
                {
                    _localWebView.DoSignIn(code);
                }
            }
        }
    }
}
