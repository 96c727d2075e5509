/*
 * Shows the outcome of a sign-in code lookup. It centres a message panel, updates the signed-in
 * count and can start three timers: a countdown that continues on its own, a one-shot auto-print
 * of the first returned user's chest card, and a focus retry that lets Enter continue. Continue
 * detaches the control and, unless a countdown is still running, sends a message through
 * ConRemoting. Printing resets a page index, chooses duplex from the card style, and renders the
 * front page and, if there is one, the side page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Presenters.ViewInterfaces;
using SignIn.ViewInterfaces;
using ISupportPrintView = SignIn.Presenters.ViewInterfaces.ISupportPrintView;

using System.Drawing.Printing;
using Communication;
using Font = System.Drawing.Font;
using Rectangle = System.Drawing.Rectangle;

namespace SignIn.Components.UserRegion.SignInRegion
{
    public partial class UcSignInResult : UcBase, ISupportPrintView
    {
        private int _waitSeconds; //等待时间
        private SignInWithCodeResult _result;
        private readonly int _signInCount; //已签到人数
        private readonly ISignInView _signInView; //当前签到窗体
        private ChestCardStyle _cardStyle;
        private int _waitedSeconds; //已经等待了的时间


        /// <summary>
        /// The result stays unset here, so the Load handler shows nothing until DisplaySignInResult
        /// is called.
        /// </summary>
        public UcSignInResult(ISignInView signInView)
        {
            if (signInView == null) throw new ArgumentNullException("signInView");

            InitializeComponent();
            _signInView = signInView;
        }

        /// <summary>
        /// The Load handler passes these stored values to DisplaySignInResult.
        /// </summary>
        public UcSignInResult(ISignInView signInView, SignInWithCodeResult result, int signInCount, int waittingSeconds = 0)
        {
            if (result == null) throw new ArgumentNullException("result");

            InitializeComponent();
            _signInView = signInView;
            _waitSeconds = waittingSeconds;
            _result = result;
            _signInCount = signInCount;
        }

        private void UcSignInResult_Load(object sender, EventArgs e)
        {
            if (_result != null)
            {
                DisplaySignInResult(_result, _signInCount, _waitSeconds);
            }
        }

        public void DisplaySignInResult(SignInWithCodeResult result, int signInCount, int waittingSeconds)
        {
            _result = result;
            ClearShowContianer();
            // A success at a Visitor spot that is not allowed to scan gets the allow-list message.
            // Any other result shows its own message, or the not-found text when that message is
            // empty.
            if (result.IsSuccess && _signInView.CurrentSpot.SpotType == HYEnum.ScanSpotType.Visitor && !result.CanScan)
                lblMessage.Text = "参会者不在允许名单内，请重新输入！";
            else lblMessage.Text = string.IsNullOrEmpty(result.Message) ? "没有找到参会者，请重新输入！" : result.Message;

            panelInvaildSignCode.Visible = true;
            // With the designer sizes, a 1024x476 container and an 828x268 panel give
            // ((1024-828)/2, (476-268)/2) = (98, 104).
            panelInvaildSignCode.Location = new Point((panelContainer.Width - panelInvaildSignCode.Width) / 2,
                                                      (panelContainer.Height - panelInvaildSignCode.Height) / 2);
            // Only the label's X is recentred; its Y stays as set in the designer.
            lblMessage.Location = new Point((panelInvaildSignCode.Width - lblMessage.Width) / 2, lblMessage.Location.Y);

            lblTitle.Text = string.Format("已有{0}人签到", signInCount);
            btnPrint.Visible = false;

            // A zero or negative wait starts no countdown, so nothing continues automatically.
            if (waittingSeconds > 0)
            {
                _waitSeconds = waittingSeconds;
                _waitedSeconds = 0;
                timerWaiting.Enabled = true;
            }

            // Auto-print needs a spot action of 3 and at least one user, because the printed page
            // reads UserList[0].
            if (_signInView.CurrentSpot.SpotAction == 3 && result.UserList != null && result.UserList.Any())
            {
                timerAutoPrint.Enabled = true;
            }
            // Retries every 200 ms until the hidden text box has focus, so that an Enter key
            // reaches its KeyDown handler.
            timerFoucs.Enabled = true;
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            PrintToPrinter();
        }

        public PrintDocument DefautPrintDocument
        {
            get { return printDocument; }
        }

        public PrintDialog DefaultPrintDialog
        {
            get { return printDialog; }
        }

        public PrintPreviewDialog DefaultPreviewDialog
        {
            get { return printPreviewDialog; }
        }

        public void PrintToPrinter(string uuid = "")
        {
            // The index is reset so each job starts on the front page. When ParseStyle returns
            // null, nothing is printed.
            _printIndex = 1;
            _cardStyle = _signInView.CurrentSpot.ParseStyle();
            if (_cardStyle != null)
            {
                if (_cardStyle.HasSide)
                {
                    DefautPrintDocument.PrinterSettings.Duplex = Duplex.Horizontal;
                }
                else
                {
                    DefautPrintDocument.PrinterSettings.Duplex = Duplex.Simplex;
                }
                // The handlers are removed before they are added again, so repeated prints keep
                // one subscription each rather than rendering every page several times.
                DefautPrintDocument.BeginPrint -= DefautPrintDocument_BeginPrint;
                DefautPrintDocument.BeginPrint += DefautPrintDocument_BeginPrint;
                DefautPrintDocument.PrintPage -= DefautPrintDocument_PrintPage;
                DefautPrintDocument.PrintPage += DefautPrintDocument_PrintPage;
                DefautPrintDocument.Print();
            }
        }
        private void DefautPrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            DefautPrintDocument.DocumentName = "1";
        }
        private int _printIndex = 1;
        void DefautPrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // With a side page, page one draws the front (the index becomes 2, and 2 < 3 asks for
            // more) and page two draws the side (the index becomes 3, so printing stops). Without
            // a side page, printing stops after the front.
            if (_printIndex == 1)
            {
                _cardStyle.ParseStyleToPrinter(e.Graphics, _result.UserList[0]);
            }
            else if (_cardStyle.HasSide)
            {
                _cardStyle.Side.ParseStyleToPrinter(e.Graphics, _result.UserList[0]);
            }
            _printIndex++;
            if (_cardStyle.HasSide && _printIndex < 3)
            {
                e.HasMorePages = true;
            }
        }

        private void timerAutoPrint_Tick(object sender, EventArgs e)
        {
            // The timer is disabled first, so it causes exactly one print.
            timerAutoPrint.Enabled = false;
            PrintToPrinter();
        }
        public void Continue()
        {
            // The countdown tick disables its timer before continuing, so the message is sent then
            // and whenever no countdown was started. Pressing continue while the countdown is
            // running skips it.
            if (!timerWaiting.Enabled)//倒计时完去扫描时发送msg
            {
                string s = "^{会议名称}~" + ApplicationFramework.CurrentEvent.Title;
                ConRemoting.SendMsg("gotoSignSrc" + s);
            }

            // The control removes itself from its parent and hides, returning the view to whatever
            // sits beneath it.
            if (Parent != null) Parent.Controls.Remove(this);
            Visible = false;
        }
        private void ClearShowContianer()
        {
            // Old UcSignInJoinDetail views in the container are disposed before a new result is
            // shown.
            foreach (Control c in panelContainer.Controls)
            {
                if (c is UcSignInJoinDetail)
                {
                    c.Dispose();
                }
            }
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            Continue();
        }

        private void UcSignInResult_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on the control itself continues, just as the button does.
            if (e.KeyCode == Keys.Enter)
            {
                Continue();
            }
        }

        private void timerFoucs_Tick(object sender, EventArgs e)
        {
            tbFocus.Focus();
            // The timer keeps running until focus is actually obtained, because Focus can fail
            // while the control is not yet shown.
            if (tbFocus.Focused)
            {
                timerFoucs.Enabled = false;
            }
        }

        private void tbFoucs_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter typed into the hidden focus box continues too, so a scanner or keyboard can
            // move on without clicking.
            if (e.KeyCode == Keys.Enter)
            {
                Continue();
            }
        }

        /// <summary>
        /// Example: with 5 seconds the label counts 4, 3, 2, 1, then continues at 0. The timer is
        /// stopped before continuing.
        /// </summary>
        private void timerWaiting_Tick(object sender, EventArgs e)
        {
            _waitedSeconds++;
            if (_waitedSeconds >= _waitSeconds)
            {
                timerWaiting.Enabled = false;
                btnContinue_Click(this, new EventArgs());
            }
            btnContinue.Text = string.Format("继续签到({0})", _waitSeconds - _waitedSeconds);
        }
    }
}
