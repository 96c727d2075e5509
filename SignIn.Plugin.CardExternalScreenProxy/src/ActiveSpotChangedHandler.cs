/*
 * Handles the "ActivedSpotChanged" extension event: when the arguments are
 * CurrentSpotChangedEventArgs, it asks the shared CardExtScreenMonitor to push the newly active
 * spot and its counts to the card screen.
 */
using System;
using SignIn.Common;
using SignIn.Common.Attributes;
using SignIn.Common.ExtendHandler;
using SignIn.Framework.EventArgs;
using SignIn.Remote;

namespace SignIn.Plugin.CardExternalScreenProxy
{
    [ExtendEventHandlerSourceKeyAttribute("ActivedSpotChanged")]
    public class ActiveSpotChangedHandler : IExtendEventHandler
    {
        public void DoHandler(EventArgs args)
        {
            CurrentSpotChangedEventArgs realEventArgs = args as CurrentSpotChangedEventArgs;
            if (realEventArgs != null)
            {
                CardExtScreenMonitor.Instance.SendSpotSignInCount(realEventArgs.NewActivedSpot);
            }

        }


        /// <summary>
        /// Sets spot.WxSignInUrl from SpotRemoteModel only when the spot has IsOpenConnectWxSingIn
        /// set, a positive ConnectWxSingInId, and a running card screen process. A failed lookup is
        /// logged and leaves the URL unchanged.
        /// </summary>
        private void ProcessWxSpotUrl(SignIn.Entity.CLSpot spot)
        {
            if (spot != null && spot.IsOpenConnectWxSingIn && spot.ConnectWxSingInId > 0 && CardExtScreenMonitor.Instance.IsCardScreenWorking())
            {
                SpotRemoteModel model = new SpotRemoteModel();
                try
                {
                    spot.WxSignInUrl = model.GetWxSignInSpotUrl(spot.EventId, spot.SpotId);
                }
                catch (Exception e)
                {
                    Logger.Error(e);
                }
                
            }
        }
    }
}
