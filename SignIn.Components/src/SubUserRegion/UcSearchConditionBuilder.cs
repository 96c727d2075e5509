/*
 * Lets the user build a guest filter and hands it back through an event. The constructor trims the
 * field list, removing hidden and radio-button fields and adding face and contact fields, then
 * puts the first condition row in panelContainer. On Load, FillConditionToEditor copies an earlier
 * FilterCondition into the radio buttons, date pickers and rows. On save, GetSearchCondition
 * builds a new tree rooted on Status, SearchConditionChanged reports both the old and the new
 * condition, and the control disposes itself. Go back and Cancel dispose it without raising the
 * event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Common.Filters;

using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using UcSearchConditionItem = SignIn.Components.BaseControls.UcSearchConditionItem;

namespace SignIn.Components.SubUserRegion
{
    public partial class UcSearchConditionBuilder : Components.UserRegion.UcBase
    {
        /// <summary>
        /// Fields set through the radio buttons and date pickers instead of condition rows. They
        /// are removed from the row field list, and when restoring a filter any condition using
        /// them is skipped for rows.
        /// </summary>
        private static readonly string[] SpecFields = new[] { "IsSignIn", "IsPaid", "SignInTime", "SendCodeTimes" };
        private static readonly CLEventUserJoinField[] ContactFields = { CLEventUserJoinField.ContactRealNameField, CLEventUserJoinField.ContactMobilePhoneField, CLEventUserJoinField.ContactEmailField };
        /// <summary>
        /// Fields never offered in rows. GetSearchCondition always writes Status as the root
        /// condition, so restoring also skips any condition keyed on these.
        /// </summary>
        private static readonly string[] HideFields = { "EventId", "Status" };

        private readonly IList<CLEventUserJoinField> _sourceFields;
        private readonly bool _isSelectedCate;
        private readonly bool _isShowContactFields;

        private readonly UcSearchConditionItem _ucSearchConditionItemMain;
        /// <summary>
        /// Vertical gap in pixels between stacked condition rows, used both when placing a row and
        /// when closing the gap after one is removed.
        /// </summary>
        private const int SplitHeigth = 14;
        public UcSearchConditionBuilder(IList<CLEventUserJoinField> fields, FilterCondition oldCondition, bool selectedCate = false, bool showContactFields = false)
        {
            // fields is a required argument: a null list throws ArgumentNullException.
            if (fields == null) throw new ArgumentNullException("fields");

            InitializeComponent();
            _sourceFields = fields;

            // Runs on the caller's list before the hidden-field removal below, so that list is
            // changed in place.
            HandleFaceFields(_sourceFields);
            _isShowContactFields = showContactFields;
            rbSignInYes.CheckedChanged += rbSignInYes_CheckedChanged;

            // Walks the list by index. After RemoveAt, i is decremented so the item that shifted
            // into slot i is still checked. For example, in [Name, EventId, Status] EventId is
            // removed at i = 1, i drops to 0, and the next pass removes Status, which is now at
            // index 1.
            for (var i = 0; i < _sourceFields.Count; i++)
            {
                if (HideFields.Contains(_sourceFields[i].FieldName) || SpecFields.Contains(_sourceFields[i].FieldName))
                {
                    _sourceFields.RemoveAt(i);
                    i--;
                }
            }

            // Must run after _isShowContactFields is assigned above; otherwise the flag is still
            // false and no contact fields are added. It also runs after the removal loop, so the
            // fields it adds are never filtered out.
            AppendOtherFields();
            // Set here so the Load handler can copy it into the editors. Passing null gives an
            // empty condition, so nothing is restored.
            CurrentFilterCondition = oldCondition ?? new FilterCondition();
            _isSelectedCate = selectedCate;
            // _isSelectedCate must be assigned before this line because its negation is passed to
            // the row. This is the only row built with true as the third argument, and only it
            // raises AddConditionClick.
            _ucSearchConditionItemMain = new UcSearchConditionItem(_sourceFields, null, true, !_isSelectedCate)
            {
                Size = new Size(600, 25),
                Location = new Point(22, 0),
                BackColor = Color.Transparent
            };
            _ucSearchConditionItemMain.AddConditionClick += ucSearchConditionItemMain_AddConditionClick;
            panelContainer.Controls.Add(_ucSearchConditionItemMain);
        }

        /// <summary>
        /// Adds each contact field whose FieldName is not already in the list, so a field is never
        /// listed twice.
        /// </summary>
        private void AppendOtherFields()
        {
            if (_isShowContactFields)
            {
                foreach (var field in ContactFields)
                {
                    if (_sourceFields.All(t => t.FieldName != field.FieldName))
                    {
                        _sourceFields.Add(field);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the face-status field when face authorization is enabled and it is missing, and
        /// removes it when face authorization is disabled and a field with that name is present.
        /// </summary>
        private void HandleFaceFields(IList<CLEventUserJoinField> fields)
        {
            if (fields != null)
            {
                if (ApplicationFramework.EventFaceAuthorzier.IsEnabledFace())
                {
                    if (!fields.Any(t => t.FieldName == CLEventUserJoinField.FaceStatusField.FieldName))
                    {
                        _sourceFields.Add(CLEventUserJoinField.FaceStatusField);
                    }
                }
                else if (fields.Any(t => t.FieldName == CLEventUserJoinField.FaceStatusField.FieldName))
                {
                    _sourceFields.Remove(CLEventUserJoinField.FaceStatusField);
                }
            }
        }

        public FilterCondition CurrentFilterCondition { get; private set; }

        private void tableLayoutPanelBottom_Paint(object sender, PaintEventArgs e)
        {
            UIHelper.DrawTopBorder(tableLayoutPanelBottom, ApplicationFramework.CurrentParameter.CurrentSkin.DefaultSplitLineColor, 1, ButtonBorderStyle.Solid);
        }

        private void UcBuildSearchCondition_Load(object sender, EventArgs e)
        {
            // The pickers default to today 00:00 and tomorrow 00:00. This happens before
            // FillConditionToEditor, so restored SignInTime bounds replace the defaults.
            lblNavInfo.Text = string.Format(SR.GetResource("主页 > {0} > 筛选来宾"), ApplicationFramework.CurrentEvent.Title);
            dtpSignInStartTime.Value = DateTime.Now.Date;
            dtpSignInEndTime.Value = DateTime.Now.Date.AddDays(1);
            FillConditionToEditor();
        }

        /// <summary>
        /// Writes the first editable condition into the main row and creates an extra row for each
        /// later one. Fields shown by radio buttons or listed in HideFields are skipped. A root
        /// keyed on Status is hidden, so the main row takes its values from the first editable
        /// sub-condition.
        /// </summary>
        private void FillConditionToEditor()
        {
            if (CurrentFilterCondition != null)
            {
                var fieldNamesWithOutEditor = FillSpecSubConditionToEditor(CurrentFilterCondition);

                var hasSetFirstValue = !string.IsNullOrEmpty(CurrentFilterCondition.KeyName) && !fieldNamesWithOutEditor.Contains(CurrentFilterCondition.KeyName) && !HideFields.Contains(CurrentFilterCondition.KeyName);
                if (hasSetFirstValue)
                {
                    _ucSearchConditionItemMain.Key = CurrentFilterCondition.KeyName;
                    _ucSearchConditionItemMain.Value = CurrentFilterCondition.Value != null ? CurrentFilterCondition.Value.ToString() : "";
                    _ucSearchConditionItemMain.CompareType = CurrentFilterCondition.CompareType;
                    _ucSearchConditionItemMain.LogicType = CurrentFilterCondition.LogicType;
                }

                if (CurrentFilterCondition.SubFilterConditions.Any())
                {
                    foreach (var itemCondition in CurrentFilterCondition.SubFilterConditions)
                    {
                        if (!fieldNamesWithOutEditor.Contains(itemCondition.KeyName) && !HideFields.Contains(itemCondition.KeyName))
                        {
                            if (!hasSetFirstValue)
                            {
                                hasSetFirstValue = true;
                                _ucSearchConditionItemMain.Key = itemCondition.KeyName;
                                _ucSearchConditionItemMain.Value = itemCondition.Value != null ? itemCondition.Value.ToString() : "";
                                _ucSearchConditionItemMain.CompareType = itemCondition.CompareType;
                                _ucSearchConditionItemMain.LogicType = itemCondition.LogicType;
                            }
                            else
                            {
                                var ucConItem = CreateConditionItem(itemCondition);
                                ucConItem.Location = GetNextItemLocation();
                                panelContainer.Controls.Add(ucConItem);

                                ucConItem.RemoveConditionClick += ucItem_RemoveConditionClick;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the whole condition tree recursively and sets the radio buttons and pickers for
        /// every SpecFields key it meets. It returns the names it found so the caller skips them
        /// for rows. Setting a radio button here also runs the CheckedChanged handlers below.
        /// </summary>
        private IList<string> FillSpecSubConditionToEditor(FilterCondition condition)
        {
            var fieldNamesWithOutEditor = new List<string>();
            if (condition != null && !condition.IsEmpty)
            {
                if (!string.IsNullOrEmpty(condition.KeyName) && SpecFields.Contains(condition.KeyName))
                {
                    fieldNamesWithOutEditor.Add(condition.KeyName);
                    if (condition.KeyName == "IsSignIn")
                    {
                        // A Value of true selects Yes. A Value of false, or a non-bool Value,
                        // selects No.
                        rbSignInYes.Checked = condition.Value is bool && (bool)condition.Value;
                        if (!rbSignInYes.Checked) rbSignInNo.Checked = true;
                    }
                    else if (condition.KeyName == "IsPaid")
                    {
                        rbPayYes.Checked = condition.Value is bool && (bool)condition.Value;
                        if (!rbPayYes.Checked) rbPayNo.Checked = true;
                    }
                    else if (condition.KeyName == "SignInTime")
                    {
                        // Checking this unchecks rbSignInTimeAll, so its handler enables both
                        // pickers and forces rbSignInYes on. Value must be a DateTime, because the
                        // cast throws otherwise. GreaterOrEqual fills the start picker and any
                        // other compare type fills the end picker.
                        rbSignInTimeSelect.Checked = true;
                        if (condition.CompareType == FilterCompareType.GreaterOrEqual)
                        {
                            dtpSignInStartTime.Value = (DateTime)condition.Value;
                        }
                        else
                        {
                            dtpSignInEndTime.Value = (DateTime)condition.Value;
                        }
                    }
                    else if (condition.KeyName == "SendCodeTimes")
                    {
                        // Restores the ticket choice from the compare type GetSearchCondition
                        // writes: GreaterThan for rbSend, Equal for rbNotSend (NotEquals in older
                        // saved filters).
                        if (condition.CompareType == FilterCompareType.GreaterThan)
                        {
                            rbSend.Checked = true;
                        }
                        else if (condition.CompareType == FilterCompareType.NotEquals || condition.CompareType == FilterCompareType.Equal)
                        {
                            rbNotSend.Checked = true;
                        }
                        else
                        {
                            rbSendAll.Checked = true;
                        }
                    }
                }

                if (condition.SubFilterConditions.Any())
                {
                    foreach (var filterCondition in condition.SubFilterConditions)
                    {
                        var names = FillSpecSubConditionToEditor(filterCondition);
                        if (names.Any()) fieldNamesWithOutEditor.AddRange(names);
                    }
                }
            }
            return fieldNamesWithOutEditor;
        }
        private UcSearchConditionItem CreateConditionItem(FilterCondition filter)
        {
            return new UcSearchConditionItem(_sourceFields, null, false, !_isSelectedCate)
            {
                Key = filter.KeyName,
                Value = filter.Value != null ? filter.Value.ToString() : "",
                CompareType = filter.CompareType,
                LogicType = filter.LogicType
            };
        }

        private void tableLayoutPanelStatus_Paint(object sender, PaintEventArgs e)
        {
            UIHelper.DrawBottomBorder(tableLayoutPanelStatus, ApplicationFramework.CurrentParameter.CurrentSkin.DefaultSplitLineColor, 1, ButtonBorderStyle.Solid);
        }

        private void panelTitle_Paint(object sender, PaintEventArgs e)
        {
            UIHelper.DrawBottomBorder(panelTitle, ApplicationFramework.CurrentParameter.CurrentSkin.DefaultSplitLineColor, 1, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Together with the handler below, this keeps one rule: a chosen time range implies
        /// signed-in. Leaving Yes resets the time choice to All.
        /// </summary>
        private void rbSignInYes_CheckedChanged(object sender, EventArgs e)
        {
            if (!rbSignInYes.Checked)
            {
                rbSignInTimeAll.Checked = true;
            }
        }

        /// <summary>
        /// The designer wires only the All button to this handler. It still runs when Select is
        /// toggled, because checking Select unchecks All in the same panel.
        /// </summary>
        private void rbSignInTimeAll_CheckedChanged(object sender, EventArgs e)
        {
            dtpSignInStartTime.Enabled = rbSignInTimeSelect.Checked;
            dtpSignInEndTime.Enabled = rbSignInTimeSelect.Checked;
            if (rbSignInTimeSelect.Checked) rbSignInYes.Checked = true;
        }

        private void btnGoBack_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        /// <summary>
        /// Places the next row below the lowest existing control. With the main row at Top 0 and
        /// Height 25, the next row lands at 25 + 14 = 39.
        /// </summary>
        private Point GetNextItemLocation()
        {
            int height = 0;
            foreach (Control control in panelContainer.Controls)
            {
                if (control.Bottom > height) height = control.Bottom;
            }
            return new Point(_ucSearchConditionItemMain.Left, height + SplitHeigth);
        }

        private void ucSearchConditionItemMain_AddConditionClick(object sender, EventArgs e)
        {
            UcSearchConditionItem conditionItem = new UcSearchConditionItem(_sourceFields, null, false, !_isSelectedCate);
            conditionItem.RemoveConditionClick += ucItem_RemoveConditionClick;
            panelContainer.Controls.Add(conditionItem);
            conditionItem.Location = GetNextItemLocation();
        }

        /// <summary>
        /// Moves every control after the removed one up by its height plus the gap: 25 + 14 = 39
        /// for a 25-pixel row. This relies on the order of panelContainer.Controls matching
        /// top-to-bottom order.
        /// </summary>
        private void ucItem_RemoveConditionClick(object sender, EventArgs e)
        {
            UcSearchConditionItem item = (UcSearchConditionItem)sender;
            for (int index = panelContainer.Controls.IndexOf(item) + 1; index < panelContainer.Controls.Count; index++)
            {
                panelContainer.Controls[index].Top -= item.Height + SplitHeigth;
            }
            panelContainer.Controls.Remove(item);
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Only the date parts are compared, so a start later in the day than the end on the
            // same date passes. The warning returns early without raising the event or disposing.
            if (!rbSignInTimeAll.Checked)
            {
                if (dtpSignInStartTime.Value.Date > dtpSignInEndTime.Value.Date)
                {
                    ShowWarning(SR.GetResource("签到开始时间不能大于结束时间！"), "警告");
                    dtpSignInStartTime.Focus();
                    return;
                }
            }
            var filter = GetSearchCondition();
            // Passes both the condition this editor was opened with and the new one, then disposes
            // the editor.
            OnSearchConditionChanged(new SearchConditionChangedEventArgs(CurrentFilterCondition, filter));
            this.Dispose();
        }
        private FilterCondition GetSearchCondition()
        {
            // Every filter is rooted on Status equal to Allow with And. Each choice below is added
            // as an AndAlso sub-condition, and an All choice adds nothing.
            var filter = FilterCondition.CreateFilterCondition("Status", HYEnum.JoinStatus.Allow.ToString(), FilterCompareType.Equal, FilterLogicType.And);
            if (!rbSignInAll.Checked)
            {
                filter.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("IsSignIn", rbSignInYes.Checked, FilterCompareType.Equal, FilterLogicType.AndAlso));
            }
            if (!rbPayAll.Checked)
            {
                filter.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("IsPaid", rbPayYes.Checked, FilterCompareType.Equal, FilterLogicType.AndAlso));
            }
            if (!rbSignInTimeAll.Checked)
            {
                // The two bounds form a half-open range: start <= SignInTime < end. With the Load
                // defaults this covers exactly today.
                filter.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("SignInTime", dtpSignInStartTime.Value, FilterCompareType.GreaterOrEqual, FilterLogicType.AndAlso));
                filter.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("SignInTime", dtpSignInEndTime.Value, FilterCompareType.LessThan, FilterLogicType.AndAlso));
            }
            if (!rbSendAll.Checked)
            {
                if (rbSend.Checked)
                {
                    filter.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("SendCodeTimes", 0, FilterCompareType.GreaterThan, FilterLogicType.AndAlso));
                }
                else
                {
                    filter.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("SendCodeTimes", 0, FilterCompareType.Equal, FilterLogicType.AndAlso));
                }
            }
            // Includes the main row. Rows whose condition is null or has no KeyName are left out,
            // so an untouched row adds nothing.
            foreach (Control control in panelContainer.Controls)
            {
                if (control is UcSearchConditionItem)
                {
                    UcSearchConditionItem item = (UcSearchConditionItem)control;
                    var itemCondition = item.CurrentCondition;
                    if (itemCondition != null && !string.IsNullOrEmpty(itemCondition.KeyName)) filter.SubFilterConditions.Add(itemCondition);
                }
            }
            return filter;
        }

        protected virtual void OnSearchConditionChanged(SearchConditionChangedEventArgs args)
        {
            if (SearchConditionChanged != null) SearchConditionChanged(this, args);
        }

        public event EventHandler<SearchConditionChangedEventArgs> SearchConditionChanged;

    }
}
