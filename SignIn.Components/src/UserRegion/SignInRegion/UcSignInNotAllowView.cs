/*
 * Shows the sign-in result for a guest who is not on the current spot's allowed list. The title
 * shows the sign-in count, a warning icon and message are centered, and the guest's details appear
 * in one or two columns. DisplaySignInResult drives the flow: GetFormattedDisplayInfo picks the
 * spot's display template, GetReplaceRealValueDisplayText fills its field tokens with values from
 * GetDisplayValue or with markers for editable fields, and DisplayInfoToView turns each line into
 * a label or a label-plus-editor row. The shared _result supplies CurrentEntity, its first user,
 * which the detail methods read. Continue closes the view from the button, from Enter, or when the
 * optional countdown ends.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Communication;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Components.BaseControls;
using SignIn.Components.Properties;
using SignIn.Entity;
using SignIn.Framework;
using static SignIn.Framework.Builtin;
using SignIn.Framework.Constants;
using SignIn.Framework.Extensions;
using SignIn.Framework.Resource;
using SignIn.Presenters;
using SignIn.ViewInterfaces;

// ReSharper disable once CheckNamespace

#endregion

namespace SignIn.Components.UserRegion.SignInRegion
{
    public partial class UcSignInNotAllowView : UcBase
    {
        /// <summary>
        /// Vertical gap in pixels between stacked detail rows. It is also the padding added to the
        /// label column of an editable row.
        /// </summary>
        private const int DefaultSpaceHeight = 10;
        /// <summary>
        /// Position of the first detail row inside a column panel; each later row is placed below
        /// the previous one.
        /// </summary>
        private readonly Point _defaultTopLeftPoint = new Point(3, 0);
        /// <summary>
        /// Editors built for editable fields in the current render. The dictionary is cleared at
        /// the start of each template replacement and filled by CreateEditItem.
        /// </summary>
        private readonly IDictionary<EventJoinEditor, CLEventUserJoinField> _editors = new Dictionary<EventJoinEditor, CLEventUserJoinField>();
        /// <summary>
        /// Countdown length in seconds. Compared against _waitedSeconds on each one-second tick of
        /// timerWaiting.
        /// </summary>
        private int _waitSeconds;
        private SignInWithCodeResult _result;
        private readonly int _signInCount;
        private readonly ISignInView _signInView;
        /// <summary>
        /// Ticks counted since the countdown started; Continue resets it to 0.
        /// </summary>
        private int _waitedSeconds;

        #region 构造函数

        /// <summary>
        /// Leaves _result unset, so Load shows nothing. The caller must call DisplaySignInResult to
        /// fill the view.
        /// </summary>
        public UcSignInNotAllowView(ISignInView signInView)
        {
            if (signInView == null)
            {
                throw new ArgumentNullException("signInView");
            }
            InitializeComponent();
            _signInView = signInView;
        }

        /// <summary>
        /// Throws only when result is null. The stored values are shown when the control's Load
        /// event fires.
        /// </summary>
        public UcSignInNotAllowView(ISignInView signInView, SignInWithCodeResult result, int signInCount, int waittingSeconds = 0)
        {
            if (result == null)
            {
                throw new ArgumentNullException("result");
            }
            InitializeComponent();
            _signInView = signInView;
            _waitSeconds = waittingSeconds;
            _result = result;
            _signInCount = signInCount;
        }

        #endregion

        #region 事件

        /// <summary>
        /// Displays the result only when the second constructor supplied one.
        /// </summary>
        private void UcSignInResult_Load(object sender, EventArgs e)
        {
            if (_result != null)
            {
                DisplaySignInResult(_result, _signInCount, _waitSeconds);
            }
        }

        #endregion

        #region 成员

        /// <summary>
        /// Records the result, fills the title and details, and starts focus polling. It also plays
        /// the failure tone on every call.
        /// </summary>
        public void DisplaySignInResult(SignInWithCodeResult result, int signInCount, int waittingSeconds)
        {
            _result = result;
            lblTitle.Text = string.Format(SR.GetResource("已有{0}人签到"), signInCount);
            // Centers the message horizontally. For example, a container 1024 wide and a label 280
            // wide give x = (1024 - 280) / 2 = 372.
            lblMessage.Location = new Point((panelContainer.Width - lblMessage.Width) / 2, lblMessage.Location.Y);
            pictureBox1.Location = new Point((panelContainer.Width - pictureBox1.Width) / 2, pictureBox1.Location.Y);
            DisplayInfo();
            timerFoucs.Enabled = true;
            // The countdown starts only for a positive value; with 0 or less the view waits for
            // the user to continue.
            if (waittingSeconds > 0)
            {
                _waitSeconds = waittingSeconds;
                timerWaiting.Enabled = true;
            }

            SignInHintToneEngine.DefaultHintToneManager.PlaySignInFailedWarningTone();
        }

        private void DisplayInfo()
        {
            Dictionary<string, CLEventUserJoinField> editItems;
            string displayInfo = GetFormattedDisplayInfo(out editItems);
            // The spot's split character divides the formatted text into a left part and a right
            // part. Only the first two segments are shown; any later segments are ignored.
            if (displayInfo.Contains(KeyChars.SpotDisplaySplitChar))
            {
                ShowRightView();
                string[] firstRightArray = displayInfo.Split(KeyChars.SpotDisplaySplitChar);
                if (firstRightArray.Length >= 1)
                {
                    DisplayInfoToView(firstRightArray[0], panelLeftDetail, editItems);
                    if (firstRightArray.Length > 1)
                    {
                        DisplayInfoToView(firstRightArray[1], panelRightDetail, editItems);
                    }
                }
            }
            else
            {
                HideRightView();
                DisplayInfoToView(displayInfo, panelLeftDetail, editItems);
            }
        }

        /// <summary>
        /// Returns null when there is no result, no user list, or an empty list. The detail methods
        /// use it without a null check, so they need a result with at least one user.
        /// </summary>
        public CLEventUserJoin CurrentEntity
        {
            get
            {
                if (_result == null || _result.UserList == null || !_result.UserList.Any())
                {
                    return null;
                }
                return _result.UserList[0];
            }
        }

        /// <summary>
        /// Gives the outer columns equal 50 percent shares and shows the separator panel.
        /// </summary>
        private void ShowRightView()
        {
            tablePanelDetail.ColumnStyles[0].Width = 50;
            tablePanelDetail.ColumnStyles[2].Width = 50;
            tablePanelDetail.ColumnStyles[2].SizeType = SizeType.Percent;
            panelSplit.Visible = true;
        }

        /// <summary>
        /// Collapses the separator and right columns to zero. The left column, still at 50 percent,
        /// then takes the whole width, because percent columns share space by ratio: 50 / (50 + 0).
        /// </summary>
        private void HideRightView()
        {
            tablePanelDetail.ColumnStyles[1].Width = 0;
            tablePanelDetail.ColumnStyles[2].Width = 0;
            panelSplit.Visible = false;
        }

        /// <summary>
        /// Builds the list of fields available to the template. The category-specific fields come
        /// first, followed by event fields whose names are not already in the list.
        /// </summary>
        private IList<CLEventUserJoinField> GetDisplayFields()
        {
            List<CLEventUserJoinField> between = ApplicationFramework.CurrentEvent.GetCurrentFields(CurrentEntity.JoinCateId, true).ToList();
            List<string> otherFieldNames = between.Select(t => t.FieldName).ToList();
            // Deduplicates by FieldName, so a field name present in both lists keeps the
            // category's definition.
            IList<CLEventUserJoinField> defaultFields = ApplicationFramework.CurrentEvent.Fields.Where(t => !otherFieldNames.Contains(t.FieldName)).ToList();
            between.AddRange(defaultFields);
            return between;
        }

        private string GetFormattedDisplayInfo(out Dictionary<string, CLEventUserJoinField> editItems)
        {
            // The category may be absent; in that case GetDisplayValue falls back to the raw value
            // for category and ticket fields.
            HYJoinCate cate = ApplicationFramework.CurrentEvent.JoinCates.FirstOrDefault(t => t.CateId == CurrentEntity.JoinCateId);
            IList<CLEventUserJoinField> fields = GetDisplayFields();
            // Writes the derived template name back onto the shared spot object, so later calls
            // find it set and skip this step.
            if (string.IsNullOrEmpty(_signInView.CurrentSpot.SignInDisplayFieldName) && !string.IsNullOrEmpty(_signInView.CurrentSpot.SignInDisplay))
            {
                _signInView.CurrentSpot.GetSignInDisplayFieldNameFromSignInDisplay(fields);
            }
            // If no template name can be derived, the spot falls back to the default field name
            // and keeps it.
            if (string.IsNullOrEmpty(_signInView.CurrentSpot.SignInDisplayFieldName))
            {
                _signInView.CurrentSpot.SignInDisplayFieldName = EventConstant.SpotDefaultSignInDisplayFieldName;
            }
            return GetReplaceRealValueDisplayText(_signInView.CurrentSpot.SignInDisplayFieldName, cate, fields, true, out editItems);
        }

        /// <summary>
        /// Starts from the entity's raw value and replaces it for special fields. The special
        /// fields are category name, ticket title and price, paid and signed-in flags, booleans,
        /// and dates or times.
        /// </summary>
        private object GetDisplayValue(CLEventUserJoinField field, HYJoinCate cate)
        {
            object realValue = CurrentEntity.GetEventJoinFieldValue(field, true);
            if (field.FieldName == CLEventUserJoinField.JoinCateNameField.FieldName && cate != null)
            {
                realValue = cate.Name;
            }
            else
            {
                //票种名称
                if (cate != null && (field.FieldName == CLEventUserJoinField.TicketTitleField.FieldName || field.FieldName == CLEventUserJoinField.TicketPriceField.FieldName))
                {
                    // The ticket is looked up by the entity's TicketId within the category. If no
                    // ticket matches, the raw value is kept.
                    HYTicket ticket = cate.Tickets.FirstOrDefault(t => t.TicketId == CurrentEntity.TicketId);
                    if (ticket != null)
                    {
                        if (field.FieldName == CLEventUserJoinField.TicketPriceField.FieldName)
                        {
                            realValue = ticket.Price;
                        }
                        else if (field.FieldName == CLEventUserJoinField.TicketTitleField.FieldName)
                        {
                            realValue = ticket.Title;
                        }
                    }
                }
                else if (field.FieldName == "IsPaid")
                {
                    realValue = CurrentEntity.IsPaid ? SR.GetResource("已支付") : SR.GetResource("未支付");
                }
                else if (field.FieldName == "IsSignIn")
                {
                    realValue = CurrentEntity.IsSignIn ? SR.GetResource("已签到") : SR.GetResource("未签到");
                }
                else if (field.FieldType == HYEnum.EventCustomFieldType.BoolValue)
                {
                    // Casts the raw value to bool, so a boolean field must hold a boxed bool here.
                    realValue = (bool)realValue ? SR.GetResource("是") : SR.GetResource("否");
                }
                else if (field.FieldType == HYEnum.EventCustomFieldType.Date || field.FieldType == HYEnum.EventCustomFieldType.Time)
                {
                    DateTime datetime = CurrentEntity.GetEventJoinFieldValue<DateTime>(field.FieldName);
                    // A date at or below DateTime.MinValue counts as unset and shows as an empty
                    // string.
                    if (datetime <= DateTime.MinValue)
                    {
                        realValue = "";
                    }
                    else
                    {
                        if (field.FieldType == HYEnum.EventCustomFieldType.Date)
                        {
                            realValue = datetime.Date.ToString(DefaultValueConstants.DefaultDateStringFormater);
                        }
                        else
                        {
                            realValue = datetime.ToString(DefaultValueConstants.DefaultTimeStringFormater);
                        }
                    }
                }
            }
            // Applies Security.SpecHandleMobile to Mobile and Mobile2 only. The condition is that
            // the user has InvisibleFullMobile set, or that the spot's hide-middle-four flag is on
            // for a partial client. Appending "" turns a null value into an empty string.
            if (ApplicationFramework.CurrentUser.InvisibleFullMobile || (_signInView.CurrentSpot.SpotUserLoginHideMobileMiddle4 && ApplicationFramework.CurrentParameter.IsPartialClient))
            {
                if (field.FieldName == "Mobile" || field.FieldName == "Mobile2")
                {
                    realValue = Security.SpecHandleMobile(realValue + "");
                }
            }
            return realValue;
        }

        /// <summary>
        /// Template tokens: {Field} becomes a value, prefixed by "DisplayName：" when
        /// showFieldDisplayName is true. [Field] becomes an editable row marker. Fields are
        /// processed in list order, and each token is replaced throughout the text.
        /// </summary>
        private string GetReplaceRealValueDisplayText(string sourceText, HYJoinCate cate, IList<CLEventUserJoinField> fields, bool showFieldDisplayName, out Dictionary<string, CLEventUserJoinField> editItems)
        {
            string projection = sourceText;
            int editIndex = 0;
            editItems = new Dictionary<string, CLEventUserJoinField>();
            _editors.Clear();
            foreach (CLEventUserJoinField field in fields)
            {
                string insert0 = "{" + field.FieldName + "}";
                string insert1 = "[" + field.FieldName + "]";
                // Image fields are never rendered as text, so both token forms are removed before
                // the replacement checks.
                if (field.FieldName == "EventUserJoinImage")
                {
                    projection = projection.Replace(insert0, "").Replace(insert1, "");
                }
                if (projection.Contains(insert0))
                {
                    object realValue = GetDisplayValue(field, cate);
                    if (showFieldDisplayName)
                    {
                        projection = projection.Replace(insert0, string.Format("{0}：{1}", field.DisplayName, realValue));
                    }
                    else
                    {
                        projection = projection.Replace(insert0, string.Format("{0}", realValue));
                    }
                }
                if (projection.Contains(insert1))
                {
                    // A partial client on a spot that disallows editing shows [Field] as read-only
                    // text, like {Field}. The continue skips marker creation for that field.
                    if (ApplicationFramework.CurrentParameter.IsPartialClient && !_signInView.CurrentSpot.IsAllowSpotUserEditJoin)
                    {
                        object realValue = GetDisplayValue(field, cate);
                        if (showFieldDisplayName)
                        {
                            projection = projection.Replace(insert1, string.Format("{0}：{1}", field.DisplayName, realValue));
                        }
                        else
                        {
                            projection = projection.Replace(insert1, string.Format("{0}", realValue));
                        }
                        continue;
                    }
                    // Replaces each occurrence with its own marker, so one field used twice
                    // produces two editor rows.
                    int index = projection.IndexOf(insert1, StringComparison.OrdinalIgnoreCase);
                    while (index > -1)
                    {
                        string startString = index > 0 ? projection.Substring(0, index) : "";
                        string endString = index + insert1.Length < projection.Length
                            ? projection.Substring(index + insert1.Length, projection.Length - index - insert1.Length)
                            : "";
                        editIndex += 1;
                        // editIndex keeps counting across all fields, so every marker is unique
                        // and editItems.Add never sees a duplicate key. The first marker ends in
                        // 1, the second in 2, and so on. The surrounding EnterNewLine puts the
                        // marker on its own line.
                        string editInsert = KeyChars.EnterNewLine + "__~!@_$%^__%&_" + editIndex + KeyChars.EnterNewLine;
                        // Stored under the trimmed marker because DisplayInfoToView trims each
                        // line before looking it up.
                        editItems.Add(editInsert.Trim(), field);
                        projection = startString + editInsert + endString;
                        index = projection.IndexOf(insert1, StringComparison.OrdinalIgnoreCase);
                    }
                }
            }
            return projection;
        }

        /// <summary>
        /// Rebuilds the panel from scratch. Each non-empty line becomes a truncated label, or an
        /// editor row if it matches a marker. Rows leave 20 pixels free on the right.
        /// </summary>
        private void DisplayInfoToView(string text, Panel displayView, Dictionary<string, CLEventUserJoinField> editItems)
        {
            // Splits on each character of EnterNewLine separately and drops empty pieces, so blank
            // lines produce no rows.
            string[] infos = text.Split(KeyChars.EnterNewLine.ToArray(), StringSplitOptions.RemoveEmptyEntries);
            displayView.Controls.Clear();
            int topY = _defaultTopLeftPoint.Y;
            for (int i = 0; i < infos.Length; i++)
            {
                string info = infos[i].Trim();
                Control c = null;
                if (editItems.ContainsKey(info))
                {
                    c = CreateEditItem(editItems[info], displayView.Width - 20);
                }
                else
                {
                    c = CreateDisplayLabel(infos[i], displayView.Width - 20);
                }
                displayView.Controls.Add(c);
                // Stacks rows vertically. A row whose Bottom is 23 places the next row at y = 33.
                c.Location = new Point(_defaultTopLeftPoint.X, topY);
                topY = c.Bottom + DefaultSpaceHeight;
            }
        }

        /// <summary>
        /// Uses a 14-pixel font from the skin's default family and the skin's text color.
        /// </summary>
        private Label CreateDisplayLabel(string text, int maxWidth)
        {
            var lbl = new Label
            {
                Font = new Font(ApplicationFramework.CurrentParameter.CurrentSkin.DefaultFont.FontFamily, 14, FontStyle.Regular, GraphicsUnit.Pixel),
                ForeColor = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultForeColor
            };
            SafeDisplayLabel(lbl, text, maxWidth);
            return lbl;
        }

        /// <summary>
        /// Sets the label to fixed width and measures the text with this control's Graphics. Text
        /// that fits gets its measured width plus 5. Longer text is cut down to maxWidth. The
        /// tooltip always carries the full text.
        /// </summary>
        private void SafeDisplayLabel(Label lbl, string text, int maxWidth)
        {
            using (Graphics grpa = CreateGraphics())
            {
                lbl.Text = text;
                lbl.AutoSize = false;
                Font font = lbl.Font;
                float actualWidth = grpa.MeasureString(text, font).Width;
                if (actualWidth > maxWidth)
                {
                    var changeString = new StringBuilder(text);
                    bool needEllipsis = false;
                    // Removes characters from the end until the measured width fits. A maxWidth of
                    // zero or less empties the text, and the length check stops the loop.
                    while (changeString.Length > 0 && grpa.MeasureString(changeString.ToString(), font).Width > maxWidth)
                    {
                        if (changeString.Length > 0)
                        {
                            changeString.Length--;
                            needEllipsis = true;
                        }
                    }
                    if (needEllipsis)
                    {
                        while (changeString.Length > 0 && grpa.MeasureString(changeString + "...", lbl.Font).Width > maxWidth)
                        {
                            changeString.Length--;
                        }
                        lbl.Text = changeString + "...";
                    }
                    // Line breaks are removed from the shortened text, and the label is set to
                    // exactly maxWidth.
                    lbl.Text = changeString.ToString().Replace(KeyChars.EnterNewLine, "").Replace(KeyChars.NewLine, "");
                    lbl.Width = maxWidth;
                }
                else
                {
                    lbl.Width = (int)actualWidth + 5;
                }
                DefaultToolTip.SetToolTip(lbl, text);
            }
        }

        /// <summary>
        /// Builds a fixed 30-pixel-high, two-column row: the field name with a colon, then a 200 by
        /// 25 editor. The editor column is 250 pixels wide.
        /// </summary>
        private TableLayoutPanel CreateEditItem(CLEventUserJoinField field, int maxWidth)
        {
            var lbl = new Label
            {
                Text = (field.DisplayName + ":").Replace(KeyChars.EnterNewLine, "").Replace(KeyChars.NewLine, ""),
                Font = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultFont,
                ForeColor = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultForeColor,
                Margin = new Padding(0)
            };

            var measure = lbl.Text;
            // The label is capped at maxWidth - 250 so the editor column still fits. For a panel
            // 477 wide, maxWidth is 457 and the label cap is 207.
            SafeDisplayLabel(lbl, measure, maxWidth - 250);
            var tablePanel = new TableLayoutPanel()
            {
                Width = maxWidth,
                Height = 30,
                RowCount = 1,
                Margin = new Padding(0),
                ColumnCount = 2, ColumnStyles = { new ColumnStyle(SizeType.Absolute, lbl.Width + DefaultSpaceHeight), new ColumnStyle(SizeType.Absolute, 250) },
                Controls = { { lbl, 0, 0 } }
            };
            var editor = new EventJoinEditor(field, 200, 25, false, false);
            editor.Editor.Anchor = AnchorStyles.Left;
            // The editor starts with the current guest's value for the field.
            editor.SetValue(CurrentEntity);
            // String and Text fields assume the editor control is a TextBox; the cast throws for
            // any other control type.
            if (field.FieldType == HYEnum.EventCustomFieldType.String || field.FieldType == HYEnum.EventCustomFieldType.Text)
            {
                ((TextBox)editor.Editor).BorderStyle = BorderStyle.Fixed3D;
            }
            tablePanel.Controls.Add(editor.Editor, 1, 0);
            _editors.Add(editor, field);
            return tablePanel;
        }

        #endregion

        #region 事件

        /// <summary>
        /// Sends the GotoSignIn command through ConRemoting only when the countdown is not running.
        /// The message is a resource-resolved prefix plus the event title. When the countdown ends,
        /// the tick calls this with the timer still enabled, so no command is sent. The method then
        /// stops the countdown, resets both counters, and removes and hides the view.
        /// </summary>
        public void Continue()
        {
            if (!timerWaiting.Enabled)
            {
                string cmd = SR.GetResource("^{会议名称}~") + ApplicationFramework.CurrentEvent.Title;
                ConRemoting.SendMsg(ExtScreenCmds.GotoSignIn + cmd);
            }
            timerWaiting.Enabled = false;
            _waitedSeconds = 0;
            _waitSeconds = 0;
            if (Parent != null)
            {
                Parent.Controls.Remove(this);
            }
            Visible = false;
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            Continue();
        }

        private void UcSignInResult_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Continue();
            }
        }

        /// <summary>
        /// Polls every 200 ms until the 1-pixel tbFocus actually holds focus. After that, Enter
        /// presses reach tbFoucs_KeyDown.
        /// </summary>
        private void timerFoucs_Tick(object sender, EventArgs e)
        {
            tbFocus.Focus();
            if (tbFocus.Focused)
            {
                timerFoucs.Enabled = false;
            }
        }

        private void tbFoucs_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Continue();
            }
        }

        /// <summary>
        /// Counts one second per tick. With _waitSeconds = 5, ticks 1 to 4 show 4, 3, 2 and 1
        /// remaining on the button. Tick 5 continues and restores the plain button text.
        /// </summary>
        private void timerWaiting_Tick(object sender, EventArgs e)
        {
            _waitedSeconds += 1;
            if (_waitedSeconds >= _waitSeconds)
            {
                btnContinue_Click(this, new EventArgs());
                btnContinue.Text = SR.GetResource("继续签到");
                return;
            }
            btnContinue.Text = string.Format(SR.GetResource("继续签到({0})"), _waitSeconds - _waitedSeconds);
        }

        private void panelContainer_SizeChanged(object sender, EventArgs e)
        {
            // Skips a zero width, which would push the icon and message to negative x.
            if (panelContainer.Width > 0)
            {
                lblMessage.Location = new Point((panelContainer.Width - lblMessage.Width) / 2, lblMessage.Location.Y);
                pictureBox1.Location = new Point((panelContainer.Width - pictureBox1.Width) / 2, pictureBox1.Location.Y);
            }

        }

        #endregion
    }
}
