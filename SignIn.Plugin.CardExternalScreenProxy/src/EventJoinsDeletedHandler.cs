/*
 * Defines OperationResult, the reply shape read from every card screen POST, and a handler for the
 * "EventJoinsDeleted" extension event. The handler collects the uuid of each deleted join and,
 * when the card screen process is running, posts the list to "refreshbydel" on a separate
 * BackgroundWorker. The event thread therefore never waits for the HTTP call, and a failure reply
 * is only logged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SignIn.Common;
using SignIn.Common.Attributes;
using SignIn.Common.ExtendHandler;
using SignIn.Entity;
using SignIn.Framework.EventArgs;

namespace SignIn.Plugin.CardExternalScreenProxy
{

    /// <summary>
    /// Successed decides whether Message is logged, and Data is never read in these files.
    /// </summary>
    public class OperationResult
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Successed { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Data { get; set; }
    }



    [ExtendEventHandlerSourceKeyAttribute("EventJoinsDeleted")]
    public class EventJoinsDeletedHandler : IExtendEventHandler
    {
        public void DoHandler(EventArgs args)
        {
            EventJoinsDeletedEventArgs realEventArgs = args as EventJoinsDeletedEventArgs;
            if (realEventArgs != null)
            {
                List<string> uids = realEventArgs.DeletedJoins.Select(t => t.uuid).ToList();
                if (this.ProcessCardScreen(uids))
                {
                    return;
                }
            }
        }
        /// <summary>
        /// Returns false in every case. Nothing is sent for a null or empty list or when no card
        /// screen process is found.
        /// </summary>
        private bool ProcessCardScreen(List<string> uids)
        {
            if (uids != null && uids.Any() && CardExtScreenMonitor.Instance.IsCardScreenWorking())
            {
                BackgroundWorker worker = new BackgroundWorker();
                // The lambda captures uids, so the list built in DoHandler is what gets posted.
                worker.DoWork += (sender, eventArgs) =>
                {
                    OperationResult result = SignIn.Framework.Helper.LanService.RESTClient.PostRequest<OperationResult>(CardExtScreenMonitor.CardScreenServiceUri +
                                                                                                "refreshbydel", uids,
                        true);
                    if (result != null && !result.Successed)
                    {
                        Logger.Error<EventJoinsDeletedHandler>(result.Message);
                    }
                };
                worker.RunWorkerAsync();
            }
            return false;
        }
    }
}
