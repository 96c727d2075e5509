/*
 * Relays check-in results and spot counts from this program to a card screen service on localhost
 * over HTTP POST. The event handlers add results through SendToCardScreen(result), which only
 * queues them. A long-running BackgroundWorker polls the queue every 100 ms and posts each result
 * to "showresult", then posts the active spot's counts to "changespot". When the queue stays empty
 * for 5 seconds after the last count push, the loop re-sends the counts itself. The queue is
 * guarded by a lock on Instance, and the stopwatch is shared between the poll loop and each count
 * push.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using SignIn.Common;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.ServiceVisitors;
using SignIn.Remote;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics;
using ScanSpotType = SignIn.Common.Enums.HYEnum.ScanSpotType;

namespace SignIn.Plugin.CardExternalScreenProxy
{
    internal class CardExtScreenMonitor
    {
        /// <summary>
        /// Created eagerly, and its constructor starts the poll loop, so the first touch of this
        /// class launches the background sending.
        /// </summary>
        internal static readonly CardExtScreenMonitor Instance = new CardExtScreenMonitor();

        /// <summary>
        /// "changespot" and "showresult" are appended here, and "refreshbydel" is appended in
        /// EventJoinsDeletedHandler.
        /// </summary>
        internal const string CardScreenServiceUri = "http://localhost:51993/cardScreen/";

        private readonly BackgroundWorker _sendDataWorker;

        private CLSpot _lastActivedSpot;
        /// <summary>
        /// Reset when a count push starts and restarted when it completes, so the 5000 ms idle
        /// refresh counts from the end of the last push.
        /// </summary>
        private readonly Stopwatch _sendSignInCountWatch = new Stopwatch();

        private CardExtScreenMonitor()
        {
            this._sendDataWorker = new BackgroundWorker();
            this._sendDataWorker.DoWork += this._sendDataWorker_DoWork;
            this._sendDataWorker.RunWorkerAsync();
            this._sendSignInCountWatch.Start();
        }

        /// <summary>
        /// Written by event threads and drained by the worker thread, so every access locks
        /// Instance.
        /// </summary>
        private readonly IList<SignInWithCodeResult> _waittingList = new List<SignInWithCodeResult>();

        void _sendDataWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!e.Cancel)
            {
                List<SignInWithCodeResult> list = null;
                lock (Instance)
                {
                    // Copies and clears the queue under the lock so the slow HTTP sends happen
                    // outside it, and new results can be queued meanwhile.
                    if (this._waittingList.Any())
                    {
                        list = this._waittingList.ToList();
                        this._waittingList.Clear();
                    }
                }

                if (list != null && list.Any())
                {
                    this.SendToCardScreen(list);
                }
                else if (_sendSignInCountWatch.ElapsedMilliseconds >= 5000)
                {
                    var spot = ApplicationFramework.ActivedSpot;
                    if (spot != null)
                    {
                        this.SendSpotSignInCount(spot);
                    }
                }

                Thread.Sleep(100);
            }
        }
        /// <summary>
        /// Results are dropped when no card screen process runs. Each send is isolated so one
        /// failure does not stop the others, and the counts are refreshed once per batch rather
        /// than per result.
        /// </summary>
        private void SendToCardScreen(IList<SignInWithCodeResult> list)
        {
            if (IsCardScreenWorking() && list.Any())
            {
                foreach (SignInWithCodeResult result in list)
                {
                    try
                    {
                        this.DoSendToCardScreen(result);
                    }
                    catch (Exception)
                    {
                    }
                }

                if (ApplicationFramework.ActivedSpot != null)
                {
                    SendSpotSignInCount(ApplicationFramework.ActivedSpot);
                }
            }
        }

        /// <summary>
        /// Runs the push on its own BackgroundWorker so callers such as event handlers and the poll
        /// loop do not wait on HTTP. Resetting the watch first keeps the idle refresh from firing
        /// while this push is in flight.
        /// </summary>
        internal void SendSpotSignInCount(CLSpot spot)
        {
            this._lastActivedSpot = spot;
            _sendSignInCountWatch.Reset();
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, args) =>
            {
                try
                {
                    if (IsCardScreenWorking())
                    {


                        var data = new
                        {
                            spot = spot,
                            spotSignInCount = GetSpotSignInJoinCount(spot),
                            siteJoinCount = GetSiteJoinCount(spot)
                        };

                        var successed = SignIn.Framework.Helper.LanService.RESTClient.PostRequest<OperationResult>(CardScreenServiceUri + "changespot", data, true).Successed;
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e);
                }

            };
            worker.RunWorkerAsync();
            worker.RunWorkerCompleted += (sender, args) =>
            {
                _sendSignInCountWatch.Start();
            };
        }

        /// <summary>
        /// Takes the count from GetSpotStatus, and for SignIn spots replaces "mycount" with
        /// "signIn". Example: {mycount:0, signIn:12} yields 12. When there is no dictionary, or
        /// "mycount" is missing or 0 or less, it queries GetSpotSignInCount instead. Failures are
        /// logged, and 0 is returned if nothing was found.
        /// </summary>
        private long GetSpotSignInJoinCount(CLSpot spot)
        {
            if (spot == null)
            {
                return 0L;
            }
            Dictionary<string, long> dictionary = null;
            IScanLogModel interface2 = BusinessInterfaceVisitor.GetInterface<IScanLogModel>();
            try
            {
                dictionary = interface2.GetSpotStatus(ApplicationFramework.CurrentEvent.EventId, 0, spot.SpotId, string.Empty);
                if (((dictionary != null) && (spot.SpotType == ScanSpotType.SignIn)) && (dictionary.ContainsKey("mycount") && dictionary.ContainsKey("signIn")))
                {
                    dictionary["mycount"] = dictionary["signIn"];
                }
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }
            try
            {
                long eventId = ApplicationFramework.CurrentEvent.EventId;
                // SignIn spots are counted with 0 in this argument, and every other spot type
                // passes its own SpotId.
                long vipId = (spot.SpotType == ScanSpotType.SignIn) ? ((long)0) : spot.SpotId;
                if (dictionary == null)
                {
                    dictionary = new Dictionary<string, long>();
                    dictionary["mycount"] = interface2.GetSpotSignInCount(eventId, vipId, string.Empty, null, null);
                }
                else if (!dictionary.ContainsKey("mycount") || dictionary["mycount"] <= 0L)
                {
                    dictionary["mycount"] = interface2.GetSpotSignInCount(eventId, vipId, string.Empty, null, null);
                }
            }
            catch (Exception exception2)
            {
                Logger.Error(exception2);
            }
            if ((dictionary != null) && dictionary.ContainsKey("mycount"))
            {
                return dictionary["mycount"];
            }
            return 0L;
        }

        /// <summary>
        /// No try/catch here: a remote failure propagates to the catch inside SendSpotSignInCount's
        /// worker, which logs it.
        /// </summary>
        private long GetSiteJoinCount(CLSpot spot)
        {
            if (spot == null)
            {
                return 0;
            }
            return new ScanLogRemoteModel().GetSiteJoinCount(spot.EventId, spot.SpotId);
        }
        internal bool IsCardScreenWorking()
        {
            // Treated as working when any process runs the configured program (under mono: by its command line).
            return Process.GetProcesses().Any(p => SignIn.Framework.Helper.SystemHelper.IsProcessOf(p, SignIn.Framework.Builtin.ExtScreen.ManagerV2ProgramName));
        }

        private void DoSendToCardScreen(SignInWithCodeResult result)
        {
            // The card screen shows the guest of a check-in (SignIn.ExternalScreen ICardScreenServices.ShowSignInResult).
            var sent = SignIn.Framework.Helper.LanService.RESTClient.PostRequest<OperationResult>(CardScreenServiceUri + "showresult", result, true);
            // A null response is not logged; only an explicit failure with its message is logged.
            if (sent != null && !sent.Successed)
            {
                Logger.Error<CardExtScreenMonitor>(sent.Message);
            }
        }

        /// <summary>
        /// Queues the result and restarts the poll worker if its loop is no longer running.
        /// </summary>
        internal void SendToCardScreen(SignInWithCodeResult result)
        {
            lock (Instance)
            {
                this._waittingList.Add(result);
                if (!this._sendDataWorker.IsBusy)
                {
                    this._sendDataWorker.RunWorkerAsync();
                }
            }
        }
    }
}
