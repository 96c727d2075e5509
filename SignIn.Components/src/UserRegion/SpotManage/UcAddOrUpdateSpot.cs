/*
 * Edits one sign-in spot (a CLSpot) in a WinForms control and hands loading, saving, printing and
 * recycling to an AddOrUpdateSpotPresenter built with this view. The constructor keeps the spot
 * id, where 0 means a new spot, and the Load event passes that id as a string to the presenter's
 * InitView. The CurrentEntity setter copies a spot into the controls and redraws the action,
 * display and recycle areas, and the getter copies the controls back into that same object. The
 * configuration dialogs receive the shared _currentSpot, and after one returns OK its panel is
 * redrawn from that object, so _currentSpot must be set before any of these handlers run.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Components.Properties;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Presenters;
using SignIn.ViewInterfaces;

namespace SignIn.Components.UserRegion.SpotManage
{
    public partial class UcAddOrUpdateSpot : UcTempAddOrUpdateSpot, ISupportPrintView
    {
        readonly AddOrUpdateSpotPresenter _presenter;

        /// <summary>
        /// Id given at construction, used for loading, recycling and deciding whether the QR code
        /// is shown; SaveSuccessed overwrites it with the saved spot's id.
        /// </summary>
        long _currentSpotId;

        /// <summary>
        /// The one spot instance the whole control reads and writes; most helpers dereference it
        /// without a null check.
        /// </summary>
        CLSpot _currentSpot;

        public UcAddOrUpdateSpot(long spotId = 0)
        {
            InitializeComponent();
            _currentSpotId = spotId;
            _presenter = new AddOrUpdateSpotPresenter(this);
        }

        public override void SaveSuccessed()
        {
            base.SaveSuccessed();
            // Only when the edited spot is the application's active spot is it reloaded and pushed
            // back as the active spot, so the rest of the application sees the saved values.
            if (ApplicationFramework.ActivedSpot != null && ApplicationFramework.ActivedSpot.SpotId == _currentSpotId)
            {
                _presenter.InitView(_currentSpotId + "");
                // A recycled spot cannot stay active, so the active spot is cleared instead of
                // replaced.
                if (_currentSpot.IsRecycled)
                {
                    ApplicationFramework.ChangeActivedSpot(null);
                }
                else
                {
                    ApplicationFramework.ChangeActivedSpot(_currentSpot);
                }
            }
            _currentSpotId = _currentSpot.SpotId;
            // Saving closes the editor by disposing the control, the same way the back button
            // does.
            Dispose();
        }

        public override CLSpot CurrentEntity
        {
            get
            {
                // The getter writes into _currentSpot itself rather than a copy, so every read
                // pushes the current control text into the shared object.
                _currentSpot.Title = ttbTitle.Text.Trim();
                _currentSpot.Names = ttbContact.Text.Trim();
                _currentSpot.Mobile = ttbContactPhone.Text.Trim();
                _currentSpot.LoginId = ttbLoginId.Text.Trim();
                _currentSpot.Password = ttbLoginPassword.Text.Trim();
                // The setter puts the tip text into an empty login id box, so that text is turned
                // back into an empty id here before saving.
                if (_currentSpot.LoginId == ttbLoginId.TipText)
                {
                    _currentSpot.LoginId = "";
                }
                _currentSpot.SpotType = HYEnum.ScanSpotType.SignIn;
                _currentSpot.EventId = ApplicationFramework.CurrentEvent.EventId;
                _currentSpot.Address = ttbAddress.Text.Trim();
                // The picker shows minutes only, but the stored string includes seconds, e.g.
                // 2024/05/01 09:30:00.
                _currentSpot.SignInTime = dtSignInTime.Value.ToString("yyyy/MM/dd HH:mm:ss");
                _currentSpot.ShowNotPayMessage = cbShowNotPayMessage.Checked;
                _currentSpot.ShowUseDefineMessage = cbShowUserDefineMessage.Checked;
                return _currentSpot;
            }
            set
            {
                _currentSpot = value;
                // A null spot leaves the fields as they are, but the navigation text and QR code
                // area below are still refreshed.
                if (_currentSpot != null)
                {
                    ttbTitle.Text = _currentSpot.Title;
                    ttbContact.Text = _currentSpot.Names;
                    ttbContactPhone.Text = _currentSpot.Mobile;
                    ttbLoginId.Text = _currentSpot.LoginId;
                    if (string.IsNullOrEmpty(ttbLoginId.Text.Trim()))
                        ttbLoginId.Text = ttbLoginId.TipText;
                    ttbLoginPassword.Text = _currentSpot.Password;
                    ttbAddress.Text = _currentSpot.Address;
                    DateTime signInTime;
                    // An empty or unparsable stored time falls back to the current time instead of
                    // failing.
                    if (!string.IsNullOrEmpty(_currentSpot.SignInTime) && DateTime.TryParse(_currentSpot.SignInTime, out signInTime))
                    {
                        dtSignInTime.Value = signInTime;
                    }
                    else
                    {
                        dtSignInTime.Value = DateTime.Now;
                    }
                    ShowSignInDisplay();
                    ShowSignInAction();
                    ChangeRecyclButtonVisible();
                }

                lblNavInfo.Text = string.Format("主页 > {0} > 设置签到点", ApplicationFramework.CurrentEvent.Title);
                ShowLoginQrCode();
            }
        }

        void ChangeRecyclButtonVisible()
        {
            // Recycle is offered only for a saved spot (id above 0) that is not already recycled.
            var isShow = _currentSpot != null && _currentSpot.SpotId > 0 && !_currentSpot.IsRecycled;
            btnRecycl.Visible = isShow;
            if (isShow)
            {
                tablePanelBottom.ColumnStyles[2].Width = 20;
                tablePanelBottom.ColumnStyles[3].Width = 130;
            }
            else
            {
                // With columns 2 and 3 at zero width, the two 50% columns center the 130-pixel
                // save button alone.
                tablePanelBottom.ColumnStyles[2].Width = 0;
                tablePanelBottom.ColumnStyles[3].Width = 0;
            }
        }

        void UcAddOrUpdateSpot_Load(object sender, EventArgs e)
        {
            _presenter.InitView(_currentSpotId + "");
        }

        void ShowSignInDisplay()
        {
            rtbLeft.ReadOnly = false;
            var fields = GetFields().ToList();
            // The display text may hold two halves joined by '︴'; for example "A︴B" puts A in the
            // left editor and B in the right one, and any third part is not shown.
            var text = _currentSpot.GetSpotSignInDisplayText(fields);
            if (text.Contains('︴'))
            {
                ShowRightEditor();
                var texts = text.Split('︴');
                if (texts.Length > 0)
                {
                    rtbLeft.Text = texts[0];
                    if (texts.Length > 1)
                    {
                        rtbRight.Text = texts[1];
                    }
                }
            }
            else
            {
                HideRightEditor();
                rtbLeft.Text = text;
            }
            // Both editors are read-only here; the display text is changed only through the
            // configuration dialog.
            rtbLeft.ReadOnly = true;
            rtbRight.ReadOnly = true;
            // The message checkboxes are refreshed here as well, so any redraw of the display also
            // resyncs them.
            cbShowNotPayMessage.Checked = _currentSpot.ShowNotPayMessage;
            cbShowUserDefineMessage.Checked = _currentSpot.ShowUseDefineMessage;
        }

        void ShowRightEditor()
        {
            tablePanelEditor.ColumnStyles[2].Width = 5;
            tablePanelEditor.ColumnStyles[3].Width = 50;
            // Column 3 is reset to a 50% share because hiding it set its width to zero.
            tablePanelEditor.ColumnStyles[3].SizeType = SizeType.Percent;
            panelEditorSplit.Visible = true;
        }

        void HideRightEditor()
        {
            tablePanelEditor.ColumnStyles[2].Width = 0;
            tablePanelEditor.ColumnStyles[3].Width = 0;
            panelEditorSplit.Visible = false;
        }

        void btnConfigSignInDisplay_Click(object sender, EventArgs e)
        {
            var f = new FrmConfigSpotSignInDisplay(_currentSpot, GetFields());
            if (FrmProgress.ShowAnyForm(this.ParentForm, f) == DialogResult.OK)
            {
                ShowSignInDisplay();
            }
        }

        /// <summary>
        /// Recolors a whole editor on every text change: everything goes back to the default
        /// colors, then each field placeholder is highlighted, "{Name}" in white on sky blue and
        /// "[Name]" in white on orange-red.
        /// </summary>
        void rtbDisplayInfo_TextChanged(object sender, EventArgs e)
        {
            var box = sender as RichTextBox;
            if (box != null)
            {
                // The caret position is saved because the selection is moved while coloring and is
                // restored at the end.
                var index = box.SelectionStart;
                box.SelectAll();
                box.SelectionBackColor = Color.White;
                box.SelectionColor = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultForeColor;
                box.Select(0, 0);
                var fields = GetFields();
                foreach (var r in fields)
                {
                    var networkKey = "{" + r.DisplayName + "}";
                    var networkIndex = box.Text.IndexOf(networkKey);
                    while (networkIndex > -1)
                    {
                        box.Select(networkIndex, networkKey.Length);
                        box.SelectionColor = Color.White;
                        box.SelectionBackColor = Color.DeepSkyBlue;
                        // Searching again after the end of the match finds every repeat of the
                        // same placeholder in the text.
                        networkIndex = box.Text.IndexOf(networkKey, networkIndex + networkKey.Length);
                    }
                    var offLineKey = "[" + r.DisplayName + "]";
                    var offLineIndex = box.Text.IndexOf(offLineKey);
                    while (offLineIndex > -1)
                    {
                        box.Select(offLineIndex, offLineKey.Length);
                        box.SelectionColor = Color.White;
                        box.SelectionBackColor = Color.OrangeRed;
                        offLineIndex = box.Text.IndexOf(offLineKey, offLineIndex + offLineKey.Length);
                    }
                }
                box.Select(index, 0);
            }
        }

        void ShowSignInAction()
        {
            lblViewCardStyle.Visible = false;
            lblEditCardStyle.Visible = false;
            // SpotAction 0 or below means no card; 3 to 6 mean printing on site and show the style
            // links; 1 and 2 mean prepared cards; any other positive value shows no-card text but
            // still shows the card type line.
            if (_currentSpot.SpotAction <= 0)
            {
                lblCardType.Visible = false;
                lblOperationType.Text = "不发放胸牌";
            }
            else
            {
                switch (_currentSpot.SpotAction)
                {
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                        lblOperationType.Text = "现场打印胸牌";
                        lblViewCardStyle.Visible = true;
                        lblEditCardStyle.Visible = true;
                        break;
                    case 1:
                    case 2:
                        lblOperationType.Text = "之前已准备的胸牌";
                        break;
                    default:
                        lblOperationType.Text = "不发放胸牌";
                        break;
                }
                lblCardType.Visible = true;
                lblCardType.Text = string.Format("胸牌类型：{0}", _currentSpot.GetSpotActionDescription());
            }
            // The operation label sizes itself to its text, so the configure link is moved to sit
            // 15 pixels after its right edge each time the text changes.
            lblConfigProvideCardType.Location = new Point(lblOperationType.Right + 15, lblConfigProvideCardType.Location.Y);
        }

        void lblConfigProvideCardType_Click(object sender, EventArgs e)
        {
            var f = new FrmConfigSpotSignInAction(_currentSpot, this);
            if (FrmProgress.ShowAnyForm(this.ParentForm, f) == DialogResult.OK)
            {
                ShowSignInAction();
            }
        }

        void lblViewCardStyle_Click(object sender, EventArgs e)
        {
            var f = new FrmAddOrUpdateSpotCardStyleV1(_currentSpot, this);
            FrmProgress.ShowAnyForm(this.ParentForm, f);
        }

        void lblEditCardStyle_Click(object sender, EventArgs e)
        {
            var f = new FrmAddOrUpdateSpotCardStyleV1(_currentSpot, this);
            FrmProgress.ShowAnyForm(this.ParentForm, f);
        }

        /// <summary>
        /// The print components created in InitializeComponent are exposed through
        /// ISupportPrintView.
        /// </summary>
        public PrintDocument DefautPrintDocument => printDocument;

        public PrintDialog DefaultPrintDialog => printDialog;

        /// <summary>
        /// Printing is left to the presenter; the uuid is passed through unchanged and defaults to
        /// an empty string.
        /// </summary>
        public void PrintToPrinter(string uuid = "")
        {
            _presenter.Print(uuid);
        }

        public PrintPreviewDialog DefaultPreviewDialog => printPreviewDialog;

        void btnSaveSpot_Click(object sender, EventArgs e)
        {
            _presenter.Save();
        }

        void btnGoBack_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        void ShowLoginQrCode()
        {
            picLogin.Visible = false;
            lblLogPic.Visible = false;
            // The login QR code is shown only for an existing spot whose login id and password are
            // both non-empty; otherwise the image and its hint stay hidden.
            if (_currentSpotId > 0)
            {
                if (_currentSpot != null && !string.IsNullOrEmpty(_currentSpot.LoginId)
                    && !string.IsNullOrEmpty(_currentSpot.Password))
                {
                    // The QR content is the UTF-8 bytes of "LoginId#Password" in Base64; for login
                    // id s1 and password p the joined text is "s1#p".
                    var loginInfo =
                        Convert.ToBase64String(
                            System.Text.Encoding.UTF8.GetBytes(string.Format("{0}#{1}", _currentSpot.LoginId,
                                _currentSpot.Password)));
                    var img = BarcodeHelper.CreateQRCode(loginInfo, picLogin.Width);
                    picLogin.Image = img;
                    picLogin.Visible = true;
                    lblLogPic.Visible = true;
                }
            }
        }

        void picLogin_Click(object sender, EventArgs e)
        {
            // Rebuilds the same Base64 login string as ShowLoginQrCode for the larger view.
            var loginInfo =
                        Convert.ToBase64String(
                            System.Text.Encoding.UTF8.GetBytes(string.Format("{0}#{1}", _currentSpot.LoginId,
                                _currentSpot.Password)));
            var f = new FrmSpotLoginQrCodeView(loginInfo);
            FrmProgress.ShowAnyForm(this.ParentForm, f);
        }

        void btnRecycl_Click(object sender, EventArgs e)
        {
            // The spot is recycled only after the user answers Yes to the confirmation.
            if (ShowQuestion("您确定将此签到点放入回收站吗？\r\n\r\n【提示】：回收站内的签到点支持还原操作！\r\n\r\n【警告】：放入回收站后此签到点将不允许签到！", "提示") == DialogResult.Yes)
            {
                _presenter.RecycleSpot(_currentSpotId);
            }
        }

        void btnConfigShowMessage_Click(object sender, EventArgs e)
        {
            var f = new FrmConfigSpotSignInMessage(_currentSpot, GetFields());
            if (FrmProgress.ShowAnyForm(this.ParentForm, f) == DialogResult.OK)
            {
                ShowSignInMessage();
            }
        }

        /// <summary>
        /// Resyncs only the two message checkboxes from the spot after the message dialog returns
        /// OK.
        /// </summary>
        void ShowSignInMessage()
        {
            cbShowNotPayMessage.Checked = _currentSpot.ShowNotPayMessage;
            cbShowUserDefineMessage.Checked = _currentSpot.ShowUseDefineMessage;
        }
    }
}
