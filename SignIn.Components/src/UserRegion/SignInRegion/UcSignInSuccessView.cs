/*
 * Shows the outcome of one scan sign-in and lets the operator act on it before the next scan.
 * DisplaySignInResult stores the result, makes the first listed user CurrentEntity, and renders
 * that attendee from the spot's field template into one or two detail panels, along with the
 * photo, the badge-matching panel and any spot messages. Three timers then drive the continue
 * countdown, one automatic print and keeping focus on a hidden textbox that captures the next
 * scanned code. Edits, payment, card matching, photo changes and printing all write to
 * CurrentEntity and call the presenter's Save, and SaveSuccessed asks the presenter to reload the
 * same attendee. Continue detaches and hides the control.
 */
using System;
using SignIn.Common;
using SignIn.Components.BaseControls;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.EventArgs;
using SignIn.Presenters;
using SignIn.Presenters.Print.CardDesign;
using SignIn.Presenters.ViewInterfaces;
using SignIn.ViewInterfaces;
using ISupportPrintView = SignIn.Presenters.ViewInterfaces.ISupportPrintView;
using System.Drawing;
using SignIn.Framework.Extensions;
using SignIn.Framework.Constants;
using System.IO;
using Communication;
using SignIn.Components.Predistribution;
using Newtonsoft.Json;
using SignIn.Common.Enums;
using SignIn.Common.Extensions;
using SignIn.Framework.Helper;
using SignIn.Components.V6.SignInRegion;
using System.Drawing.Printing;

namespace SignIn.Components.UserRegion.SignInRegion
{
    /// <summary>
    /// 扫描签到成功页面
    /// </summary>
    public partial class UcSignInSuccessView : UcTempSignInJoinDetail, ISupportPrintView
    {
        /// <summary>
        /// 默认间距
        /// </summary>
        private const int DefaultSpaceHeight = 10;
        /// <summary>
        /// Runs the next-spot lookup off the UI thread; DisplaySignInResult starts it only when it
        /// is not already busy, so a redisplay during a running check does not start a second one.
        /// </summary>
        private readonly BackgroundWorker _checkNeedDistributeWorker = new BackgroundWorker();
        /// <summary>
        /// Origin of the first row in each detail panel: every row is placed at X 3, and the first
        /// row at Y 0.
        /// </summary>
        private readonly Point _defaultTopLeftPoint = new Point(3, 0);
        /// <summary>
        /// Maps each editor built by CreateEditItem to its field; GetFormattedDisplayInfo clears it
        /// before the rows are rebuilt, and btnSave_Click reads every entry back into the attendee.
        /// </summary>
        private readonly IDictionary<EventJoinEditor, CLEventUserJoinField> _editors = new Dictionary<EventJoinEditor, CLEventUserJoinField>();
        /// <summary>
        /// Page counter for the spot-style print path: 1 means the front is next, 2 the back;
        /// PrintToPrinter resets it to 1 before each job.
        /// </summary>
        private int _printIndex = 1;
        /// <summary>
        /// Length of the continue countdown in seconds; 0 leaves the countdown timer off.
        /// </summary>
        private int _waitSeconds;
        /// <summary>
        /// Last result shown; its first user is the attendee this view edits, and Load and the
        /// edit-success handler redisplay from it.
        /// </summary>
        private SignInWithCodeResult _result;
        private int _signInCount;
        private readonly ISignInView _signInView;
        private readonly EventJoinSignInResultDetailPresenter _presenter;
        /// <summary>
        /// Seconds counted by timerWaiting since the countdown began; only Continue resets it.
        /// </summary>
        private int _waitedSeconds;
        /// <summary>
        /// 当前签到点是否要扫码签到
        /// </summary>
        public bool ReciveScanDataAndSignIn
        {
            get
            {
                // False for spots whose action is matching access info or matching a badge, where
                // scanned data is used as a card code for the shown attendee instead of as a new
                // sign-in.
                return SignInSpot.SpotAction != (int)HYEnum.ScanSpotActionType.A6_匹配门禁信息 && SignInSpot.SpotAction != (int)HYEnum.ScanSpotActionType.A2_匹配胸牌;
            }
        }
        public UcSignInSuccessView(ISignInView signInView)
        {
            // The sign-in view supplies the current spot and the next sign-in, so a null one is
            // refused at once.
            if (signInView == null)
                throw new ArgumentNullException("signInView");
            // Controls must exist before the presenter is created with this view.
            InitializeComponent();
            _signInView = signInView;
            _presenter = new EventJoinSignInResultDetailPresenter(this);
            _checkNeedDistributeWorker.DoWork += _checkNeedDistributeWorker_DoWork;
            // Both worker handlers are hooked once here; each DisplaySignInResult only starts the
            // worker.
            _checkNeedDistributeWorker.RunWorkerCompleted += _checkNeedDistributeWorker_RunWorkerCompleted;
        }
        /// <summary>
        /// 签到点
        /// </summary>
        public override SignIn.Entity.CLSpot SignInSpot
        {
            get
            {
                // Always read live from the host view, so a spot change there is seen on the next
                // display.
                return _signInView.CurrentSpot;
            }
        }
        /// <summary>
        /// 窗体加载，显示结果
        /// </summary>
        private void UcSignInResult_Load(object sender, EventArgs e)
        {
            // Replays a result passed in before the control was loaded; with no result stored,
            // nothing is shown.
            if (_result != null)
                DisplaySignInResult(_result, _signInCount, _waitSeconds);
        }
        /// <summary>
        /// 显示签到结果
        /// </summary>
        public void DisplaySignInResult(SignInWithCodeResult result, int signInCount, int waittingSeconds)
        {
            // The three values are kept so the view can be redrawn later without the caller, for
            // example after the attendee is edited elsewhere.
            this._result = result;
            this._signInCount = signInCount;
            this._waitSeconds = waittingSeconds;
            // A count of 234 gives the title "已有234人签到".
            lblTitle.Text = string.Format("已有{0}人签到", _signInCount);

            // The success and repeat labels share one position, so exactly one of them is visible.
            lblSuccess.Visible = !this._result.IsRepeat;
            lblRepeat.Visible = this._result.IsRepeat;
            var currentSpot = this._signInView.CurrentSpot;
            if (lblSuccess.Visible)
            {
                // An access-control spot type reports a finished scan rather than a sign-in.
                lblSuccess.Text = currentSpot.SpotType == HYEnum.ScanSpotType.S4_门禁签到点 ? "扫描完成" : "签到成功";
            }
            // Printing is offered only for ticket, pass and access-info spot actions.
            btnPrint.Visible = currentSpot.SpotAction == (int)HYEnum.ScanSpotActionType.A4_刷入场券 || currentSpot.SpotAction == (int)HYEnum.ScanSpotActionType.A5_刷入会证 || currentSpot.SpotAction == (int)HYEnum.ScanSpotActionType.A6_匹配门禁信息;
            // Must be set before the Display* calls below, which all read CurrentEntity; the
            // result needs at least one user here.
            CurrentEntity = this._result.UserList[0];
            // Only the left panel is emptied here; DisplayInfoToView empties whichever panel it
            // fills.
            ClearShowContianer();
            DisplayInfo();
            DisplayPhoto();
            DisplayMatchCard();

            // This runs after DisplayInfo, DisplayPhoto and DisplayMatchCard, so on a partial
            // client it overrides any visibility they set.
            if (ApplicationFramework.CurrentParameter.IsPartialClient)
            {
                panelPhoto.Visible = false;
                panelMatchCard.Visible = false;
                btnCancelSignIn.Visible = false;
                btnSetPay.Visible = false;
                btnDistributeRoom.Visible = false;
                btnViewDetail.Visible = false;
            }
            else
            {
                if (!this._checkNeedDistributeWorker.IsBusy)
                {
                    // The spot id is boxed into the worker argument; DoWork unboxes it as a long.
                    this._checkNeedDistributeWorker.RunWorkerAsync(this._signInView.CurrentSpot.SpotId);
                }
            }
            ShowSpotMessage();

            // With a positive wait the countdown ticks once a second until timerWaiting_Tick
            // continues.
            if (this._waitSeconds > 0)
                this.timerWaiting.Enabled = true;
            // Auto-print only on badge-printing spots; a result from touch input prints
            // automatically only while the presenter reports at most one print for this attendee
            // at this spot.
            if (currentSpot.SpotAction == (int)HYEnum.ScanSpotActionType.A3_打印胸卡 && _result.UserList != null && _result.UserList.Any())
            {
                if (!this._result.IsFromTouch || this._presenter.GetSpotJoinPrintCount(currentSpot.SpotId, this.CurrentEntity.uuid) <= 1L)
                    timerAutoPrint.Enabled = true;
            }
            // Starts the focus retries that put the caret in tbFocus for the next scan.
            timerFoucs.Enabled = true;
        }
        /// <summary>
        /// 签到点设置的消息提示
        /// </summary>
        private void ShowSpotMessage()
        {
            // Builds up to two messages, the unpaid message first and the user-defined one second,
            // and shows them together in one box.
            StringBuilder sb = new StringBuilder();
            var currentSpot = this._signInView.CurrentSpot;
            if (currentSpot.ShowNotPayMessage
                && !string.IsNullOrEmpty(currentSpot.NotPayMessageTemplate)
                && this._result.UserList != null && this._result.UserList.Any())
            {
                // The unpaid message is only for attendees not marked as paid.
                if (!this._result.UserList[0].IsPaid)
                {
                    string notRegisterText = currentSpot.NotPayMessageTemplate;
                    Dictionary<string, CLEventUserJoinField> editItems = null;
                    // With display names turned off each {field} marker becomes the bare value;
                    // the edit items produced here are not used.
                    notRegisterText = GetReplaceRealValueDisplayText(notRegisterText,
                        ApplicationFramework.CurrentEvent.JoinCates.FirstOrDefault(t => t.CateId == this.CurrentEntity.JoinCateId),
                        this.GetDisplayFields(), false, out editItems);
                    sb.Append(notRegisterText);
                    sb.Append("\r\n");
                }
            }
            if (this._signInView.CurrentSpot.ShowUseDefineMessage
                && !string.IsNullOrEmpty(this._signInView.CurrentSpot.UserDefineMessageTemplate)
                && this._result.UserList != null && this._result.UserList.Any())
            {
                // The first message already ends with a line break, so this adds a blank line
                // between the two.
                if (sb.Length > 0)
                    sb.Append("\r\n");
                string customText = currentSpot.UserDefineMessageTemplate;
                Dictionary<string, CLEventUserJoinField> editItems = null;
                customText = GetReplaceRealValueDisplayText(customText,
                        ApplicationFramework.CurrentEvent.JoinCates.FirstOrDefault(t => t.CateId == this.CurrentEntity.JoinCateId),
                        this.GetDisplayFields(), false, out editItems);
                sb.Append(customText);
                sb.Append("\r\n");
            }
            // When neither message applies, no box is shown.
            if (sb.Length > 0)
                this.ShowMessage(sb.ToString(), "提示");
        }
        /// <summary>
        /// 显示参会者信息
        /// </summary>
        private void DisplayInfo()
        {
            // The set-paid button is shown only for attendees who have not paid.
            btnSetPay.Visible = !_result.UserList[0].IsPaid;
            Dictionary<string, CLEventUserJoinField> editItems;
            string text = GetFormattedDisplayInfo(out editItems);
            // The separator splits the template into a left and a right column; only the first two
            // segments are displayed.
            if (text.Contains('︴'))
            {
                //显示第二行
                ShowRightView();
                var textResults = text.Split('︴');
                if (textResults.Length > 0)
                {
                    DisplayInfoToView(textResults[0], this.panelLeftDetail, editItems);
                    if (textResults.Length > 1)
                    {
                        DisplayInfoToView(textResults[1], this.panelRightDetail, editItems);
                    }
                }
            }
            else
            {
                //隐藏第二行
                HideRightView();
                DisplayInfoToView(text, this.panelLeftDetail, editItems);
            }
            // The save button appears only when the template produced editable rows; it takes the
            // slot at 360 beside a visible print button, or the print slot at 210 when printing is
            // hidden.
            btnSave.Visible = editItems.Any();
            if (btnSave.Visible)
            {
                if (btnPrint.Visible)
                    btnSave.Location = new Point(360, 23);
                else
                    btnSave.Location = new Point(210, 23);
            }
        }
        /// <summary>
        /// 显示右边的参会者信息
        /// </summary>
        private void ShowRightView()
        {
            // Restores the designer widths: a 50 px divider column and a 50 percent right column.
            this.tablePanelDetail.ColumnStyles[2].Width = 50f;
            this.tablePanelDetail.ColumnStyles[3].Width = 50f;
            this.tablePanelDetail.ColumnStyles[3].SizeType = SizeType.Percent;
            this.panelSplit.Visible = true;
        }
        /// <summary>
        /// 隐藏右边的参会者信息
        /// </summary>
        private void HideRightView()
        {
            // Zeroing the divider and right columns leaves the left percent column as the only one
            // with width, so it takes all remaining space.
            this.tablePanelDetail.ColumnStyles[2].Width = 0;
            this.tablePanelDetail.ColumnStyles[3].Width = 0f;
            this.panelSplit.Visible = false;
        }
        /// <summary>
        /// 获取要显示的字段
        /// </summary>
        private IList<CLEventUserJoinField> GetDisplayFields()
        {
            // Category fields come first, then event fields whose names the category lacks;
            // without a matching category all event fields are used. The order matters because the
            // text replacement and the edit-row numbering follow it.
            var cate = ApplicationFramework.CurrentEvent.JoinCates.FirstOrDefault(t => t.CateId == this.CurrentEntity.JoinCateId);
            List<CLEventUserJoinField> fields;
            if (cate == null)
            {
                fields = ApplicationFramework.CurrentEvent.Fields.ToList();
            }
            else
            {
                fields = cate.JoinFields.ToList();
                List<string> fieldNames = fields.Select(t => t.FieldName).ToList();
                List<CLEventUserJoinField> others = ApplicationFramework.CurrentEvent.Fields.Where(t => !fieldNames.Contains(t.FieldName)).ToList();
                fields.AddRange(others);
            }
            // The three synthetic fields are appended only if no field of that name is present, so
            // each appears once.
            if (!fields.Exists(t => t.FieldName == CLEventUserJoinField.JoinCateNameField.FieldName))
            {
                fields.Add(CLEventUserJoinField.JoinCateNameField);
            }
            if (!fields.Exists(t => t.FieldName == CLEventUserJoinField.TicketTitleField.FieldName))
            {
                fields.Add(CLEventUserJoinField.TicketTitleField);
            }
            if (!fields.Exists(t => t.FieldName == CLEventUserJoinField.TicketPriceField.FieldName))
            {
                fields.Add(CLEventUserJoinField.TicketPriceField);
            }
            return fields;
        }
        /// <summary>
        /// 获取格式化要显示的内容
        /// </summary>
        private string GetFormattedDisplayInfo(out Dictionary<string, CLEventUserJoinField> editItems)
        {
            var cate = ApplicationFramework.CurrentEvent.JoinCates.FirstOrDefault(t => t.CateId == this.CurrentEntity.JoinCateId);
            var fields = this.GetDisplayFields();
            // A spot that has only the older display setting has it converted into a field-name
            // template first; this writes back onto the spot, so later calls skip the conversion.
            if (string.IsNullOrEmpty(_signInView.CurrentSpot.SignInDisplayFieldName) && !string.IsNullOrEmpty(_signInView.CurrentSpot.SignInDisplay))
            {
                _signInView.CurrentSpot.GetSignInDisplayFieldNameFromSignInDisplay(fields);
            }
            if (string.IsNullOrEmpty(_signInView.CurrentSpot.SignInDisplayFieldName))
            {
                // With neither setting present, the spot falls back to the default template
                // constant, again stored on the spot.
                _signInView.CurrentSpot.SignInDisplayFieldName = EventConstant.SpotDefaultSignInDisplayFieldName;
            }
            // The edit rows are rebuilt from the template that follows, so old editor entries must
            // go first.
            this._editors.Clear();
            return GetReplaceRealValueDisplayText(_signInView.CurrentSpot.SignInDisplayFieldName, cate, fields, true, out editItems);
        }
        private string GetReplaceRealValueDisplayText(string sourceText, HYJoinCate cate, IList<CLEventUserJoinField> fields, bool showFieldDisplayName, out Dictionary<string, CLEventUserJoinField> editItems)
        {
            string displayText = sourceText;
            // The counter runs across all fields in one call, so every tag key is distinct and the
            // Dictionary.Add below never sees a duplicate.
            int editItemTag = 0;
            editItems = new Dictionary<string, CLEventUserJoinField>();
            foreach (var field in fields)
            {
                string filedName = "{" + field.FieldName + "}";
                string editFieldName = "[" + field.FieldName + "]";
                // Image field markers of either kind are removed; photos are shown by the photo
                // panel, not as text.
                if (field.FieldName == "EventUserJoinImage")
                {
                    displayText = displayText.Replace(filedName, "").Replace(editFieldName, "");
                    continue;
                }
                if (displayText.Contains(filedName))
                {
                    // Starts from the stored value; the branches below replace it for category,
                    // ticket, payment, sign-in and yes/no fields.
                    object fieldValue = this.CurrentEntity.GetEventJoinFieldValue(field);
                    if (field.FieldName == CLEventUserJoinField.JoinCateNameField.FieldName && cate != null)
                    {
                        fieldValue = cate.Name;
                    }
                    else if (cate != null && (field.FieldName == CLEventUserJoinField.TicketTitleField.FieldName || field.FieldName == CLEventUserJoinField.TicketPriceField.FieldName))
                    {
                        // Ticket title and price come from the category's ticket matching the
                        // attendee's TicketId; if none matches, the stored value is kept.
                        var ticket = cate.Tickets.FirstOrDefault(t => t.TicketId == CurrentEntity.TicketId);
                        if (ticket != null)
                        {
                            if (field.FieldName == CLEventUserJoinField.TicketPriceField.FieldName)
                            {
                                fieldValue = ticket.Price;
                            }
                            else if (field.FieldName == CLEventUserJoinField.TicketTitleField.FieldName)
                            {
                                fieldValue = ticket.Title;
                            }
                        }
                    }
                    else if (field.FieldName == "IsPaid")
                    {
                        fieldValue = CurrentEntity.IsPaid ? "已支付" : "未支付";
                    }
                    else if (field.FieldName == "IsSignIn")
                    {
                        fieldValue = CurrentEntity.IsSignIn ? "已签到" : "未签到";
                    }
                    else if (field.FieldName == "TicketId")
                    {
                        if (cate != null)
                        {
                            var ticket = cate.Tickets.FirstOrDefault(t => t.TicketId == CurrentEntity.TicketId);
                            if (ticket != null)
                                fieldValue = ticket.Title;
                        }
                    }
                    else if (field.FieldType == HYEnum.EventCustomFieldType.是非选项)
                    {
                        // For yes/no fields the stored value is cast to bool, so the entity must
                        // hold a bool for this field.
                        fieldValue = ((bool)fieldValue) ? "是" : "否";
                    }
                    // String.Replace replaces every occurrence of the marker at once.
                    if (showFieldDisplayName)
                        displayText = displayText.Replace(filedName, string.Format("{0}：{1}", field.DisplayName, fieldValue));
                    else
                        displayText = displayText.Replace(filedName, string.Format("{0}", fieldValue));
                }
                if (displayText.Contains(editFieldName))
                {
                    // A partial client gets no editors, so edit markers are just dropped.
                    if (ApplicationFramework.CurrentParameter.IsPartialClient)
                    {
                        displayText = displayText.Replace(editFieldName, "");
                        continue;
                    }
                    // Markers are replaced one at a time so each occurrence gets its own number;
                    // wrapping the tag in line breaks puts it on its own line, and the trimmed tag
                    // is the key DisplayInfoToView looks up.
                    int index = displayText.IndexOf(editFieldName);
                    while (index > -1)
                    {
                        string left = index > 0 ? displayText.Substring(0, index) : "";
                        // When the marker ends the text, the right part is empty.
                        string right = index + editFieldName.Length < displayText.Length ? displayText.Substring(index + editFieldName.Length, displayText.Length - index - editFieldName.Length) : "";
                        editItemTag += 1;
                        string tag = "\r\n__~!@_$%^__%&_" + editItemTag + "\r\n";
                        editItems.Add(tag.Trim(), field);
                        displayText = left + tag + right;
                        index = displayText.IndexOf(editFieldName);
                    }
                }
            }
            return displayText;
        }
        /// <summary>
        /// 显示参会者信息到视图里
        /// </summary>
        private void DisplayInfoToView(string text, Panel displayView, Dictionary<string, CLEventUserJoinField> editItems)
        {
            // The character array splits on either '\r' or '\n', and empty entries are dropped, so
            // blank lines produce no rows.
            string[] items = text.Split("\r\n".ToArray(), StringSplitOptions.RemoveEmptyEntries);
            displayView.Controls.Clear();
            int top = this._defaultTopLeftPoint.Y;
            for (int i = 0; i < items.Length; i++)
            {
                // Keys were stored trimmed, so the line is trimmed before lookup; ordinary lines
                // are shown untrimmed.
                var curKey = items[i].Trim();
                Control ctrl = null;
                if (editItems.ContainsKey(curKey))
                {
                    // Each row is made 20 px narrower than the panel.
                    ctrl = CreateEditItem(editItems[curKey], displayView.Width - 20);
                }
                else
                {
                    ctrl = CreateDisplayLabel(items[i], displayView.Width - 20);
                }
                displayView.Controls.Add(ctrl);
                ctrl.Location = new Point(this._defaultTopLeftPoint.X, top);
                // Rows stack 10 px apart: a 30 px edit row at top 0 puts the next row at 40.
                top = ctrl.Bottom + DefaultSpaceHeight;
            }
        }
        /// <summary>
        /// 创建显示文本
        /// </summary>
        private Label CreateDisplayLabel(string text, int maxWidth)
        {
            Label lbl = new Label();
            // 14 px regular text in the skin's default font family.
            lbl.Font = new Font(ApplicationFramework.CurrentParameter.CurrentSkin.DefaultFont.FontFamily, 14, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            lbl.ForeColor = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultForeColor;
            SafeDisplayLabel(lbl, text, maxWidth);
            return lbl;
        }
        /// <summary>
        /// 安全的显示文本
        /// </summary>
        private void SafeDisplayLabel(Label lbl, string text, int maxWidth)
        {
            // Measures with this control's graphics and either sizes the label to the text or cuts
            // the text to fit maxWidth with "..."; the tooltip always holds the full text.
            using (var g = this.CreateGraphics())
            {
                lbl.Text = text;
                lbl.AutoSize = false;
                var size = g.MeasureString(text, lbl.Font);
                float width = size.Width;
                if (width > maxWidth)
                {
                    var sb = new StringBuilder(text);
                    bool changed = false;
                    // Drops one character at a time from the end until the remainder measures
                    // within maxWidth.
                    while (g.MeasureString(sb.ToString(), lbl.Font).Width > maxWidth)
                    {
                        sb.Length = sb.Length - 1;
                        changed = true;
                    }
                    if (changed)
                    {
                        // One more character is removed to make room for the appended "...".
                        sb.Length = sb.Length - 1;
                        sb.Append("...");
                    }
                    // Line breaks are stripped only after truncation, so the measuring above
                    // includes them.
                    lbl.Text = sb.ToString().Replace("\r\n", "").Replace("\n", "");
                    lbl.Width = maxWidth;
                }
                else
                {
                    // Text that fits gets its measured width plus 5 px.
                    lbl.Width = (int)width + 5;
                }
                this.DefaultToolTip.SetToolTip(lbl, text);
            }
        }
        /// <summary>
        /// 创建编辑项
        /// </summary>
        private TableLayoutPanel CreateEditItem(CLEventUserJoinField field, int maxWidth)
        {
            // Builds a two-column row: the label sized by SafeDisplayLabel, then the editor in a
            // fixed 250 px column; capping the label at maxWidth minus 250 keeps both within
            // maxWidth.
            Label lbl = new Label();
            lbl.Text = (field.DisplayName + ":").Replace("\r\n", "").Replace("\n", "");
            lbl.Font = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultFont;
            lbl.ForeColor = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultForeColor;
            lbl.Margin = new Padding(0);
            string lblText = lbl.Text;
            SafeDisplayLabel(lbl, lblText, maxWidth - 250);
            var panel = new TableLayoutPanel() { Width = maxWidth, Height = 30 };
            panel.RowCount = 1;
            panel.Margin = new Padding(0);
            panel.ColumnCount = 2;
            // The label column is the label's width plus a 10 px gap.
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, lbl.Width + DefaultSpaceHeight));
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 250));
            panel.Controls.Add(lbl, 0, 0);
            // The editor is 200 by 25 and is filled from the attendee's current value.
            EventJoinEditor editor = new EventJoinEditor(field, 200, 25, false);
            editor.Editor.Anchor = AnchorStyles.Left;
            editor.SetValue(this.CurrentEntity);
            // Editors for single- and multi-line text fields are cast to TextBox to give them a
            // sunken border.
            if (field.FieldType == HYEnum.EventCustomFieldType.单行文本框 || field.FieldType == HYEnum.EventCustomFieldType.多行文本框)
            {
                ((TextBox)editor.Editor).BorderStyle = BorderStyle.Fixed3D;
            }
            panel.Controls.Add(editor.Editor, 1, 0);
            // Registering the editor lets btnSave_Click write its value back to this field.
            this._editors.Add(editor, field);
            return panel;
        }
        /// <summary>
        /// 显示头像
        /// </summary>
        private void DisplayPhoto()
        {
            // Starts from the no-photo image with no background; an empty BackgroundImage is what
            // later code treats as having no real photo.
            picPhoto.Image = (Image)Properties.Resources.SignIn_NotPhoto;
            picPhoto.BackgroundImage = null;
            var currentSpot = this._signInView.CurrentSpot;
            if (currentSpot.SignInSuccessedNeedDisplayPhoto())
            {
                panelPhoto.Visible = true;
                Image photo;
                // A stored photo is shown through DisplayPhoto(Image); otherwise the default
                // portrait appears.
                if (CurrentEntity.TryLoadEventJoinPhoto(out photo))
                {
                    DisplayPhoto(photo);
                }
                else
                {
                    picPhoto.Image = (Image)Properties.Resources.SignIn_DefaultPhoto;
                }
                btnPhotograph.Visible = true;
                btnUpload.Visible = true;
            }
            else
            {
                panelPhoto.Visible = false;
            }
            // These buttons live inside panelPhoto, so they only appear when that panel is
            // visible.
            if (currentSpot.SignInSuccessedNeedDisplayUploadPhoto())
            {
                btnPhotograph.Visible = true;
                btnUpload.Visible = true;
            }
        }
        /// <summary>
        /// 显示匹配门禁卡
        /// </summary>
        private void DisplayMatchCard()
        {
            // Matching spots show the input panel prefilled with the attendee's current tracking
            // code; other spots hide it.
            if (_signInView.CurrentSpot.SpotAction == (int)HYEnum.ScanSpotActionType.A6_匹配门禁信息 || _signInView.CurrentSpot.SpotAction == (int)HYEnum.ScanSpotActionType.A2_匹配胸牌)
            {
                panelMatchCard.Visible = true;
                if (!ApplicationFramework.CurrentParameter.IsPartialClient)
                {
                    // Unregistering before registering keeps repeated displays from adding the
                    // same reader handler twice, provided UnRegistHandler removes an earlier
                    // registration.
                    ApplicationFramework.UnRegistHandler<RecivedExternalReaderDataEventArgs>("RecivedExternalReaderData", OnRecivedRfidReaderData);
                    ApplicationFramework.RegisteHandler<RecivedExternalReaderDataEventArgs>(this, "RecivedExternalReaderData", OnRecivedRfidReaderData);
                    ApplicationFramework.UnRegistHandler<RecivedExternalReaderDataEventArgs>("RecivedIdCardNoReaderData", OnRecivedIdCardReaderData);
                    ApplicationFramework.RegisteHandler<RecivedExternalReaderDataEventArgs>(this, "RecivedIdCardNoReaderData", OnRecivedIdCardReaderData);
                }
                tbInput.Text = CurrentEntity.TrackingCode;
            }
            else
            {
                panelMatchCard.Visible = false;
            }
        }
        /// <summary>
        /// 收到门禁卡读卡器数据
        /// </summary>
        private void OnRecivedRfidReaderData(object sender, RecivedExternalReaderDataEventArgs e)
        {
            this.SafeRunMethod(() =>
            {
                // Reader data only fills the input box; nothing is saved until btnSaveCard is
                // clicked.
                tbInput.Text = e.Data;
            });
        }

        /// <summary>
        /// The last ID card read and its photo; btnSaveCard_Click uses them for the name check and
        /// photo copy, and saving or skipping clears them.
        /// </summary>
        private CardInfo _lastIdCardInfo = null;
        private Image _lastIdCardPhoto = null;
        /// <summary>
        /// 收到身份证读卡器数据
        /// </summary>
        private void OnRecivedIdCardReaderData(object sender, RecivedExternalReaderDataEventArgs e)
        {
            this.SafeRunMethod(() =>
            {
                string jsonData = e.Data;
                // Each read replaces the previous card and drops its photo, so card info and photo
                // always belong to the same read.
                var cardInfo = JSONHelper.Deserialize<CardInfo>(jsonData);
                _lastIdCardInfo = cardInfo;
                _lastIdCardPhoto = null;
                if (cardInfo != null)
                {
                    tbInput.Text = cardInfo.Code;
                    // The card photo is loaded only when the spot shows photos, the picture box is
                    // visible and no real photo is shown yet.
                    if (_signInView.CurrentSpot.SignInSuccessedNeedDisplayPhoto() && picPhoto.Visible && picPhoto.BackgroundImage == null)
                    {
                        this._lastIdCardPhoto = ImageHelper.LoadImageFromFileByReadOnly(_lastIdCardInfo.LocalPic);
                        DisplayPhoto(this._lastIdCardPhoto);
                    }
                }
            });
        }
        /// <summary>
        /// 取消签到
        /// </summary>
        private void btnCancelSignIn_Click(object sender, EventArgs e)
        {
            // The handler is registered before the cancel call so the cancel event raised by the
            // presenter reaches this view.
            if (this.ShowQuestion("确定要取消此参会者的签到状态吗？", "提示") == DialogResult.Yes)
            {
                ApplicationFramework.RegisteHandler(this, "CancelEventJoinSignInStatus", new EventHandler(OnCancelSignInSuccessed));
                this._presenter.CancelSignIn();
            }
        }
        /// <summary>
        /// 取消签到成功
        /// </summary>
        private void OnCancelSignInSuccessed(object sender, EventArgs e)
        {
            // After a successful cancel the view leaves as if the operator continued.
            this.SafeRunMethod(Continue);
        }
        /// <summary>
        /// 设置已付款
        /// </summary>
        private void btnSetPay_Click(object sender, EventArgs e)
        {
            // Only an unpaid attendee is changed: marked paid with the local time, then saved.
            if (!this.CurrentEntity.IsPaid)
            {
                this.CurrentEntity.IsPaid = true;
                this.CurrentEntity.PayTime = DateTime.Now;
                this._presenter.Save();
            }
        }
        /// <summary>
        /// 查看详情
        /// </summary>
        private void btnViewDetail_Click(object sender, EventArgs e)
        {
            // The edit view is opened for this attendee without its continue-and-sign-in button; a
            // successful edit comes back through the handler below.
            var ucEditJoin = new UcAddOrUpdateEventJoin(this.CurrentEntity.uuid);
            ucEditJoin.OnAddOrUpdateSuccessed += ucEditJoin_OnAddOrUpdateSuccessed;
            ucEditJoin.NotShowContinueAndSignInButton = true;
            this.OwnerContainer.Show(ucEditJoin);
        }
        /// <summary>
        /// 编辑参会者成功
        /// </summary>
        private void ucEditJoin_OnAddOrUpdateSuccessed(object sender, AddOrUpdateSuccessedEventArgs e)
        {
            var cLEventUserJoin = e.OperateData as SignIn.Entity.CLEventUserJoin;
            if (cLEventUserJoin != null)
            {
                // The edited attendee replaces the first user and the whole result is redrawn with
                // the stored count and wait.
                this._result.UserList[0] = cLEventUserJoin;
                this.SafeRunMethod(() =>
                {
                    DisplaySignInResult(this._result, this._signInCount, this._waitSeconds);
                });
            }
        }
        /// <summary>
        /// 检测是否需要分配房间完成
        /// </summary>
        private void _checkNeedDistributeWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A failed lookup is treated like an empty one and leaves the button hidden; only the
            // first matching spot is offered.
            var spots = e.Error == null ? e.Result as List<CLSpot> : null;
            if (spots != null && spots.Any())
            {
                this.btnDistributeRoom.Tag = spots[0];
                this.btnDistributeRoom.Visible = true;
                // btnSetPay visibility is already set by DisplayInfo before the worker starts; the
                // room button sits at 450 beside it or takes its slot at 370.
                if (this.btnSetPay.Visible)
                    this.btnDistributeRoom.Location = new Point(450, 15);
                else
                    this.btnDistributeRoom.Location = new Point(370, 15);
            }
        }
        /// <summary>
        /// 检测是否需要分配房间
        /// </summary>
        private void _checkNeedDistributeWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; the argument is the current spot id passed by
            // DisplaySignInResult.
            long sid = (long)e.Argument;
            var nextSpots = this._presenter.GetNextSpots((long)e.Argument);
            // Keep only spots that are not recycled, are room spots (S6), and are not the
            // current spot. The completed handler offers only the first of them.
            e.Result = nextSpots.Where(t => !t.IsRecycled && t.SpotType == HYEnum.ScanSpotType.S6_充值续费点 && t.SpotId != sid).ToList();
        }
        /// <summary>
        /// 分配房间
        /// </summary>
        private void btnDistributeRoom_Click(object sender, EventArgs e)
        {
            // The tag holds the spot chosen by the worker; without it the click does nothing.
            var sn = this.btnDistributeRoom.Tag as CLSpot;
            if (sn != null)
            {
                UcDistributeRoom ucDistribute = new UcDistributeRoom(sn, this._result, this, null);
                this.OwnerContainer.Show(ucDistribute);
            }
        }
        
        #region 头像
        /// <summary>
        /// 显示匹配的头像
        /// </summary>
        private void DisplayPhoto(Image photo)
        {
            // A null photo falls back to the no-photo image; a real photo goes into
            // BackgroundImage, zoomed, with Image cleared so nothing draws over it.
            if (photo == null)
            {
                this.picPhoto.Image = Properties.Resources.SignIn_NotPhoto;
                this.picPhoto.BackgroundImage = null;
            }
            else
            {
                this.picPhoto.Image = null;
                this.picPhoto.BackgroundImage = photo;
                this.picPhoto.BackgroundImageLayout = ImageLayout.Zoom;
            }
        }
        /// <summary>
        /// 读取文件方式上传照片
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            // The chosen file is copied into the attendee's photo directory under a new name,
            // loaded read-only from the copy, shown and saved with the upload flag set.
            if (this.openUploadFileDialog.ShowDialog() == DialogResult.OK)
            {
                string source = openUploadFileDialog.FileName;
                string baseDir = this.CurrentEntity.GetPhotoBaseCatalog();
                if (!Directory.Exists(baseDir))
                {
                    Directory.CreateDirectory(baseDir);
                }
                // The new name is 32 uppercase hex digits from a GUID plus the source file's
                // extension, such as ".png".
                var saveFileName = Guid.NewGuid().ToString("N").ToUpper() + Path.GetExtension(source);
                File.Copy(source, Path.Combine(baseDir, saveFileName), true);
                this.CurrentEntity.EventUserJoinImage = saveFileName;
                this.CurrentEntity.NeedUpload = true;
                var currentPhoto = ImageHelper.LoadImageFromFileByReadOnly(Path.Combine(baseDir, saveFileName));
                DisplayPhoto(currentPhoto);
                this._presenter.Save();
            }
        }
        /// <summary>
        /// 拍照上传照片
        /// </summary>
        private void btnPhotograph_Click(object sender, EventArgs e)
        {
            FrmPhotograph p = new FrmPhotograph();
            if (FrmProgress.ShowAnyForm(this.ParentForm, p, DialogResult.None) == DialogResult.OK)
            {
                // Unlike upload, the captured file is not copied; only its file name is stored on
                // the attendee.
                string photoFileName = p.SaveFileNmae;
                if (File.Exists(photoFileName))
                {
                    DisplayPhoto(Image.FromFile(photoFileName));
                    this.CurrentEntity.EventUserJoinImage = Path.GetFileName(photoFileName);
                    this._presenter.Save();
                }
            }
        }
        #endregion

        #region 打印
        /// <summary>
        /// 打印
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            this.PrintToPrinter();
        }
        /// <summary>
        /// The three print properties expose the designer's print components through
        /// ISupportPrintView.
        /// </summary>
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
        /// <summary>
        /// 打印
        /// </summary>
        public void PrintToPrinter(string uuid = "")
        {
            // A spot with a badge design (applied in the designer or chosen in 签到动作) prints it through the presenter,
            // which writes the print log and the print count; the spot's older style (PrintSetting) prints below.
            var design = this._signInView.CurrentSpot.DesignId > 0 ? EventCardDesignCenter.Instance.GetDesignById(this._signInView.CurrentSpot.DesignId.Value) : null;
            // A spot with a badge design prints through the presenter and skips the style path
            // below.
            if (design != null)
            {
                this._presenter.PrintJoin(design);
                return;
            }
            _printIndex = 1;
            this._cardStyle = this._signInView.CurrentSpot.ParseStyle();
            // A spot with no parsable style prints nothing.
            if (this._cardStyle == null)
            {
                return;
            }

            // A style with a back side prints duplex so both faces land on one card.
            if (_cardStyle.HasSide)
            {
                DefautPrintDocument.PrinterSettings.Duplex = Duplex.Horizontal;
            }
            else
            {
                DefautPrintDocument.PrinterSettings.Duplex = Duplex.Simplex;
            }

            // Removing before adding keeps exactly one subscription per event across repeated
            // prints.
            DefautPrintDocument.BeginPrint -= DefautPrintDocument_BeginPrint;
            DefautPrintDocument.BeginPrint += DefautPrintDocument_BeginPrint;
            DefautPrintDocument.EndPrint -= DefautPrintDocument_EndPrint;
            DefautPrintDocument.EndPrint += DefautPrintDocument_EndPrint;
            DefautPrintDocument.PrintPage -= DefautPrintDocument_PrintPage;
            DefautPrintDocument.PrintPage += DefautPrintDocument_PrintPage;
            DefautPrintDocument.Print();
        }

        private void DefautPrintDocument_EndPrint(object sender, PrintEventArgs e)
        {
            var entity = CurrentEntity;
            // Runs after the style-path job ends: the print count goes up by one and the attendee
            // is saved for upload.
            entity.PrintCount += 1;
            entity.NeedUpload = true;
            _presenter.Save();
        }

        private void DefautPrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            DefautPrintDocument.DocumentName = "1";

        }

        /// <summary>
        /// Set by PrintToPrinter and read by each PrintPage call of the same job.
        /// </summary>
        private ChestCardStyle _cardStyle;
        private void DefautPrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Two-sided trace: the first call prints the front and the counter becomes 2, which is
            // below 3, so another page is requested; the second prints the back and the counter
            // becomes 3, ending the job. One-sided styles stop after the front.
            if (_printIndex == 1)
            {
                this._cardStyle.ParseStyleToPrinter(e.Graphics, this.CurrentEntity, false);
            }
            else
            {
                if(this._cardStyle.HasSide)
                    this._cardStyle.Side.ParseStyleToPrinter(e.Graphics, this.CurrentEntity, false);
            }
            _printIndex++;
            if (_cardStyle.HasSide && _printIndex < 3)
            {
                e.HasMorePages = true;
            }
        }

        /// <summary>
        /// 自动打印工牌
        /// </summary>
        private void timerAutoPrint_Tick(object sender, EventArgs e)
        {
            // Disabled first so one tick gives exactly one print.
            this.timerAutoPrint.Enabled = false;
            this.PrintToPrinter();
        }
        #endregion
        
        /// <summary>
        /// 继续签到
        /// </summary>
        public void Continue()
        {
            // The event-title message is sent only when no countdown is running; a countdown that
            // expires calls this while the timer is still enabled, so it sends nothing.
            if (!this.timerWaiting.Enabled)
            {
                string msg = "^{会议名称}~" + ApplicationFramework.CurrentEvent.Title;
                ConRemoting.SendMsg("gotoSignSrc" + msg);
            }
            // Stopping and zeroing the countdown lets the next display start from zero.
            this.timerWaiting.Enabled = false;
            this._waitedSeconds = 0;
            this._waitSeconds = 0;
            // A control already removed from its parent is only hidden.
            if (this.Parent != null)
                this.Parent.Controls.Remove(this);
            this.Visible = false;
        }
        /// <summary>
        /// 清空显示容器
        /// </summary>
        private void ClearShowContianer()
        {
            // Only the left panel is emptied; the right one is refilled when a two-column template
            // is shown.
            this.panelLeftDetail.Controls.Clear();
        }
        /// <summary>
        /// 继续签到
        /// </summary>
        private void btnContinue_Click(object sender, EventArgs e)
        {
            this.Continue();
        }
        /// <summary>
        /// 键盘事件
        /// </summary>
        private void UcSignInSuccessView_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter pressed while the control itself has focus continues.
            if (e.KeyCode == Keys.Return)
            {
                Continue();
            }
        }
        /// <summary>
        /// 获取焦点
        /// </summary>
        private void timerFoucs_Tick(object sender, EventArgs e)
        {
            // Focus can fail before the control is shown, so the timer retries every 300 ms until
            // tbFocus holds it.
            tbFocus.Focus();
            if (tbFocus.Focused)
                this.timerFoucs.Enabled = false;
        }
        /// <summary>
        /// 按键
        /// </summary>
        private void tbFoucs_KeyDown(object sender, KeyEventArgs e)
        {
            // tbFocus is a 1 px box that receives scanner input ending in Enter: a non-empty code
            // is cleared and sent to the sign-in view, an empty Enter continues.
            if (e.KeyCode == Keys.Return)
            {
                string code = tbFocus.Text.Trim();
                if (!string.IsNullOrEmpty(code))
                {
                    tbFocus.Text = "";
                    this._signInView.DoSignIn(code, false);
                }
                else
                {
                    this.Continue();
                }
            }
        }
        /// <summary>
        /// 继续签到倒计时
        /// </summary>
        private void timerWaiting_Tick(object sender, EventArgs e)
        {
            // With a 5 second wait the button reads "继续签到(4)" down to "继续签到(1)", and the fifth
            // tick continues and restores the plain text.
            _waitedSeconds++;
            if (_waitedSeconds >= _waitSeconds)
            {
                btnContinue_Click(this, new EventArgs());
                btnContinue.Text = "继续签到";
            }
            else
            {
                btnContinue.Text = string.Format("继续签到({0})", _waitSeconds - _waitedSeconds);
            }
        }
        /// <summary>
        /// 保存跟踪码
        /// </summary>
        private void btnSaveCard_Click(object sender, EventArgs e)
        {
            // An empty or blank code is refused with a warning and nothing is saved.
            if (string.IsNullOrEmpty(tbInput.Text.Trim()))
            {
                this.ShowWarning("请输入跟踪码！", "警告");
                return;
            }
            // When the entered code equals the last ID card's code, compared trimmed and
            // case-insensitively, the card's name is checked against the attendee or fills an
            // empty name.
            if (this._lastIdCardInfo != null && !string.IsNullOrEmpty(this._lastIdCardInfo.Code) && this._lastIdCardInfo.Code.Trim().ToUpper() == tbInput.Text.Trim().ToUpper())
            {
                if (!string.IsNullOrEmpty(CurrentEntity.RealName))
                {
                    if (CurrentEntity.RealName != _lastIdCardInfo.Name
                    && ShowQuestion("当前参会者姓名与当前读取到的身份证上姓名不符，确定要继续匹配吗？", "提示") == DialogResult.No)
                        return;
                }
                else
                {
                    CurrentEntity.RealName = _lastIdCardInfo.Name;
                }
            }
            // Codes are stored trimmed and uppercase.
            CurrentEntity.TrackingCode = tbInput.Text.Trim().ToUpper();
            this.CurrentEntity.NeedUpload = true;
            // The card photo is copied only when one was loaded from the card and the spot shows
            // photos.
            if (_signInView.CurrentSpot.SignInSuccessedNeedDisplayPhoto() && _lastIdCardInfo != null && this._lastIdCardPhoto != null)
            {
                string baseDir = this.CurrentEntity.GetPhotoBaseCatalog();
                if (!Directory.Exists(baseDir))
                {
                    Directory.CreateDirectory(baseDir);
                }
                var saveFileName = Guid.NewGuid().ToString("N").ToUpper() + Path.GetExtension(_lastIdCardInfo.LocalPic);
                File.Copy(_lastIdCardInfo.LocalPic, Path.Combine(baseDir, saveFileName), true);
                CurrentEntity.EventUserJoinImage = saveFileName;
            }
            _presenter.Save();
        }
        /// <summary>
        /// 保存后的刷新
        /// </summary>
        public override void SaveSuccessed()
        {
            // After a save the card data is dropped and the presenter reloads the first user by
            // uuid.
            _lastIdCardInfo = null;
            _lastIdCardPhoto = null;
            _presenter.InitView(new string[] { this._result.UserList[0].uuid });
        }
        /// <summary>
        /// 跳过
        /// </summary>
        private void lblSkipMatch_Click(object sender, EventArgs e)
        {
            // Skipping drops the card data and leaves without saving.
            _lastIdCardInfo = null;
            _lastIdCardPhoto = null;
            Continue();
        }

        /// <summary>
        /// 保存编辑的信息
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Every editor value is written back to its field, then the attendee is saved for
            // upload.
            var user = this.CurrentEntity;
            foreach (var item in this._editors)
            {
                user.SetEventJoinFieldValue(item.Value, item.Key.GetValue());
            }
            user.NeedUpload = true;
            this._presenter.Save();
        }

        /// <summary>
        /// 查看大图片
        /// </summary>
        private void picPhoto_Click(object sender, EventArgs e)
        {
            // Only a real photo, held in BackgroundImage, opens the large view; placeholder images
            // are ignored.
            if (picPhoto.BackgroundImage != null)
            {
                var view = new FrmViewImage(picPhoto.BackgroundImage);
                FrmProgress.ShowAnyForm(this.ParentForm, view, DialogResult.None);
            }
        }

        private void tbFocus_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is the Enter key; marking it handled stops the box from processing it
            // as a typed character.
            if (e.KeyChar == 13)
            {
                string code = tbFocus.Text.Trim();
                if (!string.IsNullOrEmpty(code))
                {
                    tbFocus.Text = "";
                    this._signInView.DoSignIn(code, false);
                }
                else
                {
                    this.Continue();
                }
                e.Handled = true;
            }

        }
    }
}
