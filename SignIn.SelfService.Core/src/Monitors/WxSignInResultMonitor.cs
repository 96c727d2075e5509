/*
 * Polls the sign-in service every two seconds on a thread-pool timer for Wx sign-in results of the
 * GUIDs last given to RefreshSourceGuids. It raises RecivedWxSignInResults with any results, then
 * marks those GUIDs complete. Polling starts at construction but skips a round when there are no
 * GUIDs, no authorization info or no subscriber. The setters replace the GUID array and the flag
 * whole, and each round reads them, so changes apply from the next round.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.SelfService.Core.EventArgs;

namespace SignIn.SelfService.Core.Monitors
{
    /// <summary>
    /// 微信签到结果监视：每2秒向签到服务查询当前二维码（SourceGuids）的微信签到结果，有结果时发出 RecivedWxSignInResults，
    /// 并告知签到服务这些结果已处理。
    /// </summary>
    public class WxSignInResultMonitor
    {
        public static readonly WxSignInResultMonitor DefaultMonitor = new WxSignInResultMonitor();

        private readonly System.Threading.Timer _timer;
        private string[] _sourceGuids = new string[0];
        private bool _checkCanPrint;
        private int _busy;

        public WxSignInResultMonitor()
        {
            _timer = new System.Threading.Timer(Check, null, 2000, 2000);
        }

        public event EventHandler<RecivedWxSignInResultsEventArgs> RecivedWxSignInResults;

        public void SetCheckCanPrint(bool checkCanPrint)
        {
            _checkCanPrint = checkCanPrint;
        }

        public void RefreshSourceGuids(IEnumerable<string> sourceGuids)
        {
            _sourceGuids = (sourceGuids ?? Enumerable.Empty<string>()).ToArray();
        }

        private void Check(object state)
        {
            var guids = _sourceGuids;
            var auth = App.AuthStateMananger?.AuthorizationInfo;
            // Interlocked.Exchange lets only one round run at a time: a tick that finds _busy
            // already 1 returns, and the finally clears it.
            if (guids.Length == 0 || auth == null || RecivedWxSignInResults == null || System.Threading.Interlocked.Exchange(ref _busy, 1) == 1)
                return;
            try
            {
                // GUIDs "a" and "b" are sent as "a,b".
                var ids = string.Join(",", guids);
                var results = SignInServiceApiHelper.Default.GetWxSignInResults(auth.EventId, auth.SpotId, ids, _checkCanPrint);
                if (results != null && results.Count > 0)
                {
                    RecivedWxSignInResults?.Invoke(this, new RecivedWxSignInResultsEventArgs(results));
                    // Completion is sent only after the handlers return. If a handler or either
                    // call throws, the error is logged and the same GUIDs are queried again next
                    // round.
                    SignInServiceApiHelper.Default.SetWxSignInComplated(auth.EventId, auth.SpotId, ids);
                }
            }
            catch (Exception ex)
            {
                Common.Logger.Error(ex);
            }
            finally
            {
                _busy = 0;
            }
        }
    }
}
