/*
 * Event data holding a list of WxSignInResult items. A null list throws ArgumentNullException, but
 * an empty list is accepted. The list reference is stored as given, so the raiser and the handlers
 * share the same list.
 */
using SignIn.Entity.SelfServiceMachine;
using System;
using System.Collections.Generic;

namespace SignIn.SelfService.Core.EventArgs
{
    public class RecivedWxSignInResultsEventArgs:System.EventArgs
    {

        public RecivedWxSignInResultsEventArgs(List<WxSignInResult> results)
        {
            if (results == null)
            {
                throw new ArgumentNullException(nameof(results));
            }
            this.WxSignInResults = results;
        }

        /// <summary>
        /// 微信签到信息列表
        /// </summary>
        public List<WxSignInResult> WxSignInResults { get; private set; }
    }
}
