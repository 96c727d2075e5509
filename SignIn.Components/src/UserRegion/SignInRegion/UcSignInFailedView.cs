/*
 * Shows the screen for a sign-in that found no usable attendee. DisplaySignInResult, run from Load
 * when a result was passed in, sets the message and the count, centres the panel and starts the
 * focus timer. It may also start a one-shot auto-print, offer to add a guest from a cached card,
 * or start a countdown. Continue resets the countdown state and takes the control off its parent.
 * The Return key, the Continue button, an added guest and an expired countdown all end in
 * Continue. PrintToPrinter prints the first listed user's card, front and optionally back, tracked
 * by _printIndex.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SignIn.Components.BaseControls;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Presenters.ViewInterfaces;
using SignIn.ViewInterfaces;
using ISupportPrintView = SignIn.Presenters.ViewInterfaces.ISupportPrintView;
using System.Drawing.Printing;
using Communication;
using SignIn.Common.Enums;
using SignIn.Common.Extensions;

namespace SignIn.Components.UserRegion.SignInRegion {
    public partial class UcSignInFailedView : UcBase, ISupportPrintView {
        /// <summary>
        /// Countdown length in seconds; 0 means the view never continues on its own.
        /// </summary>
        private int _waitSeconds;
        private SignInWithCodeResult _result;
        /// <summary>
        /// Page counter for the current print job, starting at 1: page 1 is the card front, page 2
        /// the back side.
        /// </summary>
        private int _printIndex = 1;
        private readonly int _signInCount;
        private readonly ISignInView _signInView;
        private ChestCardStyle _cardStyle;
        /// <summary>
        /// Seconds elapsed in the running countdown, compared against _waitSeconds on each tick.
        /// </summary>
        private int _waitedSeconds = 0;
        /// <summary>
        /// Card found in the cache for a code with no attendee; btnAddEventJoin_Click builds the
        /// new guest from it.
        /// </summary>
        private CardInfo _cardInfo;

        /// <summary>
        /// Builds an empty view; DisplaySignInResult must be called later and reads
        /// _signInView.CurrentSpot, so the view is required.
        /// </summary>
        public UcSignInFailedView(ISignInView signInView) {
            if (signInView == null) {
                throw new ArgumentNullException("signInView");
            }
            InitializeComponent();
            _signInView = signInView;
        }

        /// <summary>
        /// Stores the result so that Load displays it; a waittingSeconds of 0 starts no countdown.
        /// </summary>
        public UcSignInFailedView(ISignInView signInView, SignInWithCodeResult result, int signInCount, int waittingSeconds = 0) {
            if (result == null) {
                throw new ArgumentNullException("result");
            }
            InitializeComponent();
            _signInView = signInView;
            _waitSeconds = waittingSeconds;
            _result = result;
            _signInCount = signInCount;
        }

        private void UcSignInResult_Load(object sender, EventArgs e) {
            if (_result != null) {
                DisplaySignInResult(_result, _signInCount, _waitSeconds);
            }
        }

        /// <summary>
        /// 显示签到结果
        /// </summary>
        public void DisplaySignInResult(SignInWithCodeResult result, int signInCount, int waittingSeconds) {
            _result = result;
            ClearShowContianer();

            var spot = _signInView.CurrentSpot;
            // A successful result at a Restricted spot that cannot scan gets the not-allowed text,
            // and any other result gets the not-found text; in both cases a non-empty
            // result.Message replaces the default.
            lblMessage.Text = result.IsSuccess && spot.SpotType == HYEnum.ScanSpotType.Restricted && !result.CanScan ? string.IsNullOrEmpty(result.Message) ? "参会者不在允许名单内，请重新输入！" : result.Message
                : string.IsNullOrEmpty(result.Message) ? "没有找到参会者，请重新输入！" : result.Message;
            panelInvaildSignCode.Visible = true;
            // Centres the panel in panelContainer; a 1024x476 container and an 828x268 panel give
            // (98, 104).
            panelInvaildSignCode.Location = new Point((panelContainer.Width - panelInvaildSignCode.Width) / 2,
                                           (panelContainer.Height - panelInvaildSignCode.Height) / 2);

            // Centres the message horizontally after its text changed and keeps its Y.
            lblMessage.Location = new Point((panelInvaildSignCode.Width - lblMessage.Width) / 2, lblMessage.Location.Y);
            lblTitle.Text = string.Format("已有{0}人签到", signInCount);
            btnPrint.Visible = false;
            // Auto-printing needs a spot whose SpotAction is 3 and at least one user; the timer
            // fires once after 1000 ms.
            if (spot.SpotAction == 3 && result.UserList != null && result.UserList.Any()) {
                timerAutoPrint.Enabled = true;
            }
            // Retries focus every 200 ms so that Return reaches tbFocus and continues.
            timerFoucs.Enabled = true;
            // A failed result with no log id, no users and a code may match a cached card; if it
            // does, the add-guest path replaces the countdown.
            if (!result.IsSuccess && result.LogId < 1) {
                if (result.UserList == null || result.UserList.Count < 1) {
                    if (!string.IsNullOrEmpty(result.Code)) {
                        if (ProcessEmptyCardInfo(result.Code)) {
                            timerWaiting.Enabled = false;
                            return;
                        }
                    }
                }
            }
            if (waittingSeconds > 0) {
                _waitSeconds = waittingSeconds;
                timerWaiting.Enabled = true;
            }
        }


        private void btnPrint_Click(object sender, EventArgs e) {
            PrintToPrinter();
        }

        public PrintDocument DefautPrintDocument { get { return printDocument; } }
        public PrintDialog DefaultPrintDialog { get { return printDialog; } }
        public PrintPreviewDialog DefaultPreviewDialog { get { return printPreviewDialog; } }
        public void PrintToPrinter(string uuid = "") {
            // Each job restarts at the front page.
            _printIndex = 1;
            _cardStyle = _signInView.CurrentSpot.ParseStyle();
            if (_cardStyle != null) {
                // A card with a side prints two-sided; a null style prints nothing.
                if (_cardStyle.HasSide) {
                    DefautPrintDocument.PrinterSettings.Duplex = Duplex.Horizontal;
                } else {
                    DefautPrintDocument.PrinterSettings.Duplex = Duplex.Simplex;
                }
                // Removing before adding keeps one subscription each, so repeated prints do not
                // draw each page twice.
                DefautPrintDocument.BeginPrint -= DefautPrintDocument_BeginPrint;
                DefautPrintDocument.BeginPrint += DefautPrintDocument_BeginPrint;
                DefautPrintDocument.PrintPage -= DefautPrintDocument_PrintPage;
                DefautPrintDocument.PrintPage += DefautPrintDocument_PrintPage;
                DefautPrintDocument.Print();
            }
        }

        private void DefautPrintDocument_BeginPrint(object sender, PrintEventArgs e) {
            DefautPrintDocument.DocumentName = "1";
        }

        private void DefautPrintDocument_PrintPage(object sender, PrintPageEventArgs e) {
            // Page 1 draws the front and page 2 the side, always for UserList[0]. With a side, the
            // index goes 1→2 (more pages) and then 2→3 (stop); without one, only one page prints.
            if (_printIndex == 1) {
                _cardStyle.ParseStyleToPrinter(e.Graphics, _result.UserList[0], false);
            } else {
                if (_cardStyle.HasSide) {
                    _cardStyle.Side.ParseStyleToPrinter(e.Graphics, _result.UserList[0], false);
                }
            }
            _printIndex++;
            if (_cardStyle.HasSide && _printIndex < 3) {
                e.HasMorePages = true;
            }
        }

        private void timerAutoPrint_Tick(object sender, EventArgs e) {
            // Disabled first so the automatic print runs once.
            timerAutoPrint.Enabled = false;
            PrintToPrinter();
        }

        public void Continue() {
            // The message is sent only when no countdown is running, so a continue during a
            // countdown, including the one it fires itself, sends nothing.
            if (!timerWaiting.Enabled) {
                var keyValues = "^{会议名称}~" + ApplicationFramework.CurrentEvent.Title;
                ConRemoting.SendMsg("gotoSignSrc" + keyValues);
            }
            timerWaiting.Enabled = false;
            _waitedSeconds = 0;
            _waitSeconds = 0;
            // Resets the counters, then detaches and hides the control.
            if (Parent != null) {
                Parent.Controls.Remove(this);
            }
            Visible = false;
        }

        /// <summary>
        /// 清空显示容器控件
        /// </summary>
        private void ClearShowContianer() {
            // Disposes only UcSignInJoinDetail children; other controls in the container stay.
            foreach (Control control in panelContainer.Controls) {
                if (control is UcSignInJoinDetail) {
                    control.Dispose();
                }
            }
        }

        private void btnContinue_Click(object sender, EventArgs e) {
            Continue();
        }

        private void UcSignInResult_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                Continue();
            }
        }

        private void timerFoucs_Tick(object sender, EventArgs e) {
            // Focus can fail before the control is shown, so the timer stops only once tbFocus
            // really has focus.
            tbFocus.Focus();
            if (tbFocus.Focused) {
                timerFoucs.Enabled = false;
            }
        }

        private void tbFoucs_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                Continue();
            }
        }

        private void timerWaiting_Tick(object sender, EventArgs e) {
            // With _waitSeconds 5, ticks 1–4 show the remaining 4…1 on the button, and tick 5
            // continues and restores the plain text.
            _waitedSeconds++;
            if (_waitedSeconds >= _waitSeconds) {
                btnContinue_Click(this, new EventArgs());
                btnContinue.Text = "继续签到";
            } else {
                btnContinue.Text = string.Format("继续签到({0})", _waitSeconds - _waitedSeconds);
            }
        }

        /// <summary>
        /// Returns true when the cache holds a CardInfo for the code: it shows the add button and
        /// adds the guest at once if the view asks for it. Otherwise it returns false and _cardInfo
        /// stays null.
        /// </summary>
        private bool ProcessEmptyCardInfo(string cardNo) {
            _cardInfo = null;
            Console.WriteLine("empty data of card:" + cardNo);
            var data = ApplicationFramework.GetCacheCard(cardNo);
            var cardInfo = data as CardInfo;
            if (cardInfo != null) {
                btnAddEventJoin.Visible = true;
                _cardInfo = cardInfo;
                if (_signInView != null && _signInView.NeedAutoAndCardInfo) {
                    btnAddEventJoin_Click(null, null);
                }
                return true;
            }
            return false;
        }

        private void btnAddEventJoin_Click(object sender, EventArgs e) {
            // Hidden first so the guest is added once. The record is built from the card and
            // marked paid and signed in now with a new uuid, then sent as RecivedAddCardInfo
            // before the view continues.
            btnAddEventJoin.Visible = false;
            this.SafeRunMethod(() => {
                if (_cardInfo == null) {
                    return;
                }
                var joinRegistration = new CLEventUserJoin {
                    Address = _cardInfo.Address,
                    RealName = _cardInfo.Name,
                    IdCardNo = _cardInfo.Code,
                    EventUserJoinImage = _cardInfo.LocalPic,
                    IsPaid = true,
                    PayTime = DateTime.Now,
                    SignInTime = DateTime.Now,
                    AddTime = DateTime.Now,
                    uuid = Guid.NewGuid().ToString()
                };
                ApplicationFramework.Notify("RecivedAddCardInfo", new SignIn.Framework.EventArgs.EventUserJoinEventArgs(joinRegistration, _cardInfo));
                this.Continue();
            });
        }
    }
}
