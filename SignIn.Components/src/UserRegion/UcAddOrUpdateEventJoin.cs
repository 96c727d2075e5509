/*
 * Backs an add-or-edit form for one event participant. It builds a two-column grid of field
 * editors from the selected join category's field list, loads the participant's values into them,
 * and reads them back through CurrentEntity when saving. An empty uuid means adding. A non-empty
 * one means editing, which hides non-editable fields, disables the category and ticket pickers and
 * applies per-field rights. The presenter drives loading and saving, and SaveSuccessed then
 * decides whether to reset for another entry, stay on a list set by SetCanEditJoins, sign the
 * participant in on SignInView, or close the control.
 */
using SignIn.Common.Enums;
using SignIn.Components.BaseControls;
using SignIn.Entity;
using SignIn.Presenters;
using SignIn.Framework;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Helper;
using SignIn.Framework.Constants;
using SignIn.Framework.Resource.EventImages;
using SignIn.ViewInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SignIn.Framework.Extensions;
using SignIn.Framework.EventAuth;
using System.Collections.ObjectModel;
using SignIn.Common.Extensions;
using SignIn.Components.Properties;
using Resource = SignIn.Framework.Resource;
using EventCustomFieldType = SignIn.Common.Enums.HYEnum.EventCustomFieldType;
using JoinStatus = SignIn.Common.Enums.HYEnum.JoinStatus;

namespace SignIn.Components.UserRegion
{
    public partial class UcAddOrUpdateEventJoin : UcTempAddOrUpdateEventJoin
    {
        #region 字段
        /// <summary>
        /// Uuid of the participant being edited. Empty or null means the form adds a new
        /// participant, and most branches below test this.
        /// </summary>
        string _currentJoinUuid;
        private readonly AddOrUpdateEventJoinPresenter _presenter;
        /// <summary>
        /// Entity shown in the editor. CurrentEntity's setter assigns it and its getter fills it
        /// from the editors.
        /// </summary>
        private CLEventUserJoin _currentJoin;
        /// <summary>
        /// Contact the participant belongs to, or null. When set, the getter copies its
        /// JoinContactId onto the entity.
        /// </summary>
        private readonly CLJoinContact _ownerJoinContact;
        private readonly BackgroundWorker _backgroundWorker;
        /// <summary>
        /// Set by the save buttons and read in SaveSuccessed to decide whether to sign the saved
        /// participant in.
        /// </summary>
        private bool _needSignIn;

        /// <summary>
        /// Category whose JoinFields drive GetJoinFields. SetJoinCateEditor or the category combo
        /// handler must set it before the editor is built.
        /// </summary>
        private HYJoinCate _selectedCate;
        /// <summary>
        /// Maps each shown FieldName to its outer cell panel from CreateControl. SetDataToEditor
        /// and GetDataFromEditor search inside that panel for the editor.
        /// </summary>
        private IDictionary<string, Control> _editorControls;
        /// <summary>
        /// Zero margin reused for the spacer panels so they add no spacing of their own.
        /// </summary>
        private readonly Padding _paddingFill = new Padding(0);
        /// <summary>
        /// 左侧字段名称标签宽度
        /// </summary>
        private float _maxLeftFieldLabelWidth;
        /// <summary>
        /// 右侧字段名称标签宽度
        /// </summary>
        private float _maxRightLableWidth;
        /// <summary>
        /// 已添加的字段个数
        /// </summary>
        private int _fieldCount;

        /// <summary>
        /// Pixel sizes of one field cell: a 286-wide input column holding a 280x20 input.
        /// </summary>
        private const int InputContainerWidth = 286;//文本框外框，文本框外.Width
        private const int InputWidth = 280;//文本框宽度
        private const int InputHeight = 20;//文本框高度

        /// <summary>
        /// 445 is both the width of every field cell and the divisor for fields per row. With the
        /// 924-pixel edit region from InitializeComponent, 924 / 445 gives 2 columns.
        /// </summary>
        private const int InputPanelMaxWidth = 445;//用户输入控件外最大的Panel宽度==两个输入控件+间隔+Margin
        private const int InputPanelHeight = 50;//用户输入控件外最大的Panel高度==输入控件高度+上下边距+Margin
        /// <summary>
        /// Name pattern for the panel holding each editor, e.g. innerPanel_Mobile for field Mobile.
        /// </summary>
        private const string InnerPanelNameFormater = "innerPanel_{0}";
        #endregion

        #region 属性
        /// <summary>
        /// When set and the continue/sign-in buttons are not suppressed, the form shows Save and
        /// Sign In instead of Save and Continue. SaveSuccessed can then hand the saved participant
        /// to this view.
        /// </summary>
        public ISignInView SignInView { get; set; }
        /// <summary>
        /// When true, DisplayEditor shows the ID-card quick-add checkbox.
        /// </summary>
        public bool IsAddCardUserInfo { get; set; }
        public bool NotShowContinueAndSignInButton { get; set; }
        #endregion

        #region 构造函数
        /// <summary>
        /// 添加到主界面时使用
        /// 编辑参会人来自参会人列表
        /// </summary>
        /// <param name="uuid">参会人uuid,本属性为空或null则表示添加参会人到参会人列表，参会列表中的选项为“选择一个参会人”</param>
        public UcAddOrUpdateEventJoin(string uuid = "")
        {
            // -99 marks that no navigation list has been given, and ProcessEditButton hides the
            // previous/next links for it. This differs from -1, which SetCanEditJoins uses for a
            // uuid missing from the list.
            _currentJoinIndex = -99;
            this._currentJoinUuid = uuid;
            InitializeComponent();
            _presenter = new AddOrUpdateEventJoinPresenter(this);
            _ownerJoinContact = null;
            // The worker only reports whether the record version can still be edited. Its
            // completion handler closes the form when it cannot.
            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.DoWork += _backgroundWorker_DoWork;
            _backgroundWorker.RunWorkerCompleted += _backgroundWorker_RunWorkerCompleted;
        }

        /// <summary>
        /// 添加到主界面时使用
        /// 添加来自联系人中的参会人
        /// 编辑参会人来自联系人详情
        /// </summary>
        /// <param name="ownerJoinContact">关联的联系人</param>
        /// <param name="uuid">参会人uuid</param>
        public UcAddOrUpdateEventJoin(CLJoinContact ownerJoinContact, string uuid = "")
            : this(uuid)
        {
            // The chained constructor runs first, so this overwrites the null it assigned.
            _ownerJoinContact = ownerJoinContact;
        }
        #endregion

        #region 界面事件
        private void UcAddOrUpdateEventJoin_Load(object sender, System.EventArgs e)
        {
            // Loads the data for the uuid first. The title and permission changes below only apply
            // when editing.
            _presenter.InitView(_currentJoinUuid);
            if (!string.IsNullOrEmpty(_currentJoinUuid))
            {
                lblTitle.Text = Resource.SR.GetResource("编辑来宾");
                if (ApplicationFramework.UserEventAuthorzier != null)
                {
                    // Without the JoinEdit right the fields stay visible but the whole edit region
                    // is disabled. The bottom buttons are not affected.
                    if (!ApplicationFramework.UserEventAuthorzier.CanDoAction("JoinEdit"))
                    {
                        flowLayoutPanelEditRegion.Enabled = false;
                    }
                }
            }

            // Bottom row columns: 1 is Save, 3 Save and Continue, 5 Save and Sign In, 7 Cancel.
            // Columns 2, 4 and 6 are 20-pixel gaps, and the two 50% end columns centre the
            // buttons. A button is hidden by zeroing its own and its gap's widths as well as
            // clearing Visible.
            if (NotShowContinueAndSignInButton)
            {
                tableLayoutPanelBottom.ColumnStyles[3].Width = 0;
                tableLayoutPanelBottom.ColumnStyles[4].Width = 0;
                btnSaveAndContinue.Visible = false;
                tableLayoutPanelBottom.ColumnStyles[5].Width = 0;
                tableLayoutPanelBottom.ColumnStyles[6].Width = 0;
                btnSaveAndSignIn.Visible = false;
            }
            else
            {
                // At most one of Continue and Sign In is shown: Sign In when a sign-in view is
                // attached, otherwise Continue.
                if (SignInView != null)
                {
                    tableLayoutPanelBottom.ColumnStyles[5].SizeType = SizeType.Absolute;
                    tableLayoutPanelBottom.ColumnStyles[5].Width = 130;
                    tableLayoutPanelBottom.ColumnStyles[6].SizeType = SizeType.Absolute;
                    tableLayoutPanelBottom.ColumnStyles[6].Width = 20;
                    btnSaveAndSignIn.Visible = true;
                    // InitializeComponent gives this button width 1 and zero-width columns, so
                    // both the column and the button must be widened here.
                    btnSaveAndSignIn.Width = 130;
                    tableLayoutPanelBottom.ColumnStyles[3].Width = 0;
                    tableLayoutPanelBottom.ColumnStyles[4].Width = 0;
                    btnSaveAndContinue.Visible = false;
                }
                else
                {
                    tableLayoutPanelBottom.ColumnStyles[5].Width = 0;
                    tableLayoutPanelBottom.ColumnStyles[6].Width = 0;
                    btnSaveAndSignIn.Visible = false;
                    tableLayoutPanelBottom.ColumnStyles[3].SizeType = SizeType.Absolute;
                    tableLayoutPanelBottom.ColumnStyles[3].Width = 130;
                    tableLayoutPanelBottom.ColumnStyles[4].SizeType = SizeType.Absolute;
                    tableLayoutPanelBottom.ColumnStyles[4].Width = 20;
                    btnSaveAndContinue.Visible = true;
                    btnSaveAndContinue.Width = 130;
                }
            }
        }

        private void panelTitle_Paint(object sender, PaintEventArgs e)
        {
            // Draws a 1-pixel separator under the title bar in the current skin's split-line
            // colour.
            UIHelper.DrawBottomBorder(panelTitle, ApplicationFramework.CurrentParameter.CurrentSkin.DefaultSplitLineColor, 1, ButtonBorderStyle.Solid);
        }

        private void tableLayoutPanelBottom_Paint(object sender, PaintEventArgs e)
        {
            // Same separator, drawn above the button bar.
            UIHelper.DrawTopBorder(tableLayoutPanelBottom, ApplicationFramework.CurrentParameter.CurrentSkin.DefaultSplitLineColor, 1, ButtonBorderStyle.Solid);
        }
        #endregion

        #region 界面数据
        /// <summary>
        /// 当前所编辑或添加的参会人对象
        /// </summary>
        public override CLEventUserJoin CurrentEntity
        {
            get
            {
                // Reading this property performs the save preparation: editor values are written
                // into _currentJoin. It can throw SignInBaseException for an empty required field,
                // and fields read before that point stay written.
                IList<CLEventUserJoinField> fields = GetJoinFields();
                GetDataFromEditor(_currentJoin, fields, _editorControls);
                _currentJoin.EventId = ApplicationFramework.CurrentEvent.EventId;
                if (_ownerJoinContact != null)
                {
                    _currentJoin.JoinContactId = _ownerJoinContact.JoinContactId;
                }
                // Keeps sign-in and pay times consistent with their flags. A signed-in participant
                // without a time gets the current time, while unsigned or unpaid ones have their
                // time cleared.
                if (_currentJoin.IsSignIn)
                {
                    if (!_currentJoin.SignInTime.HasValue)
                    {
                        _currentJoin.SignInTime = DateTime.Now;
                    }
                }
                else
                {
                    _currentJoin.SignInTime = null;
                }
                if (!_currentJoin.IsPaid)
                {
                    _currentJoin.PayTime = null;
                }
                // Timestamps the IsNull extension reports as unset are filled with the current
                // time, so the entity is not returned without them.
                if (_currentJoin.CreateTime.IsNull())
                {
                    _currentJoin.CreateTime = DateTime.Now;
                }
                if (_currentJoin.AddTime.IsNull())
                {
                    _currentJoin.AddTime = DateTime.Now;
                }
                if (_currentJoin.UpdateTime.IsNull())
                {
                    _currentJoin.UpdateTime = DateTime.Now;
                }
                if (_currentJoin.LastPrintTime.IsNull())
                {
                    _currentJoin.LastPrintTime = null;
                }
                // Only when adding do missing owner ids (0 or below) default to the logged-in
                // user. Edited records keep their own.
                if (string.IsNullOrEmpty(_currentJoinUuid))
                {
                    if (_currentJoin.UserId <= 0)
                    {
                        _currentJoin.UserId = ApplicationFramework.CurrentUser.UserId;
                    }
                    if (_currentJoin.BelongsUserId <= 0)
                    {
                        _currentJoin.BelongsUserId = ApplicationFramework.CurrentUser.UserId;
                    }
                }

                return _currentJoin;
            }
            set
            {
                // Setting the entity rebuilds the whole editor from it.
                _currentJoin = value;
                // A new record (LocalId 0 or below) with no sign-in code gets one from the
                // generator. Existing records keep whatever code they have, even an empty one.
                if (_currentJoin.LocalId <= 0 && String.IsNullOrEmpty(_currentJoin.SignInCode))
                {
                    _currentJoin.SignInCode = SignInCodeGenerator.Default.GenerateNew();
                }
                DisplayEditor();
            }
        }

        private void DisplayEditor()
        {
            // The categories the user may use decide the layout. Exactly one hides the category
            // and ticket pickers.
            List<HYJoinCate> userCates = ApplicationFramework.UserEventDataAuthorzier.GetUserEventAuthorziedJoinCates();
            SetJoinCateEditor(userCates, _currentJoin);
            // With several categories the editor is not built here.
            // comboBoxJoinCate_SelectedIndexChanged builds it for the chosen category.
            if (userCates.Count <= 1)
            {
                IList<CLEventUserJoinField> fields = GetJoinFields();
                _editorControls = BuildEditor(fields);
                SetDataToEditor(_currentJoin, fields, _editorControls);
            }

            // The checkbox starts from the sign-in view's current setting, and its handler writes
            // changes back there.
            if (IsAddCardUserInfo)
            {
                cbQuickAddUser.Visible = true;
                if (SignInView != null)
                {
                    cbQuickAddUser.Checked = SignInView.NeedAutoAndCardInfo;
                }
            }
        }
        #endregion
        #region 参会人字段编辑

        private IList<CLEventUserJoinField> GetJoinFields()
        {
            // Label-type fields carry no value, so they are dropped. The rest are ordered by
            // SortId, which sets the order of cells in the flow panel.
            return _selectedCate.JoinFields.Where(t => t.FieldType != EventCustomFieldType.Label).OrderBy(t => t.SortId).ToList();
        }

        private IDictionary<string, Control> BuildEditor(IList<CLEventUserJoinField> fields)
        {
            // Rebuilds from scratch: old cells are removed and the width and count trackers reset,
            // because CreateControl accumulates into them.
            Dictionary<string, Control> results = new Dictionary<string, Control>();
            flowLayoutPanelEditRegion.Controls.Clear();
            _maxLeftFieldLabelWidth = 0;
            _maxRightLableWidth = 0;
            _fieldCount = 0;

            // Image fields are held back here so they can be placed after all ordinary fields.
            Dictionary<string, Control> imageControls = new Dictionary<string, Control>();
            foreach (var @field in fields)
            {
                // Category, ticket and creation times are never edited through this grid. Category
                // and ticket have their own pickers in the title bar.
                if (@field.FieldName == "_CateId" || @field.FieldName == "_TicketId" || @field.FieldName == "CreateTime" || @field.FieldName == "AddTime")
                {
                    continue;
                }
                    // Adding shows every field. Editing shows only fields outside
                    // NotSupportEditFieldNames that the field authorizer lets the user see.
                    if (string.IsNullOrEmpty(_currentJoinUuid) || (!EventConstant.NotSupportEditFieldNames.Contains(@field.FieldName) && ApplicationFramework.EventFieldAuthorizer.FieldCanShow(@field)))
                    {
                        // Only the first field with a given FieldName gets a cell. Later ones are
                        // reported and skipped.
                        if (results.ContainsKey(@field.FieldName))
                        {
                            ShowWarning(string.Format(Resource.SR.GetResource("字段[{0}]重复，已被排除！"), @field.DisplayName), "警告");
                            continue;
                        }

                        // Photo and card image fields are forced to the uploader type whatever
                        // their configured type. GetControlValue therefore reads them as image
                        // paths.
                        if (@field.FieldName == "EventUserJoinImage" || @field.FieldName == "CardImagePath")
                        {
                            @field.FieldType = EventCustomFieldType.ImageUploader;
                            Control containerControl = CreateControl(@field);
                            imageControls.Add(@field.FieldName, containerControl);
                            // Editable when adding, otherwise only if the authorizer allows
                            // editing the field. The same rule applies to ordinary fields below.
                            containerControl.Enabled = string.IsNullOrEmpty(_currentJoinUuid) || ApplicationFramework.EventFieldAuthorizer.FieldCanEdit(field);
                        }//签名照：只能显示不能编辑
                        else if (@field.FieldName == "SignImagePath")
                        {
                            // The signature image is forced to a display-only type.
                            // GetDataFromEditor skips that type, so the field is never written
                            // back.
                            @field.FieldType = EventCustomFieldType.SignImageShow;
                            Control containerControl = CreateControl(@field);
                            imageControls.Add(@field.FieldName, containerControl);
                        }
                        else
                        {
                            // Counted before CreateControl, so the count is odd for the first cell
                            // of a row. CreateControl uses that parity to choose which label-width
                            // tracker to update.
                            _fieldCount++;
                            Control containerControl = CreateControl(@field);
                            flowLayoutPanelEditRegion.Controls.Add(containerControl);
                            results.Add(@field.FieldName, containerControl);
                            containerControl.Enabled = string.IsNullOrEmpty(_currentJoinUuid) || ApplicationFramework.EventFieldAuthorizer.FieldCanEdit(field);
                            // When editing, a join-times field is locked once the participant has
                            // any linked orders.
                            if (!string.IsNullOrEmpty(_currentJoinUuid) && @field.FieldType == EventCustomFieldType.JoinTimes)
                            {
                                if (_currentJoin.OrderIdList != null && _currentJoin.OrderIdList.Any())
                                {
                                    containerControl.Enabled = false;
                                }
                            }
                        }
                    }
            }
            if (imageControls.Any())
            {
                // An odd number of ordinary fields leaves the right slot of the last row open. A
                // blank cell of the same size fills it so the images start a new row. For example,
                // 5 fields put the filler at position 5 and two images at 6 and 7.
                if (_fieldCount % 2 > 0)
                {
                    flowLayoutPanelEditRegion.Controls.Add(new Panel() { Height = InputPanelHeight, Width = InputPanelMaxWidth });
                }
                foreach (string key in imageControls.Keys)
                {
                    _fieldCount++;
                    flowLayoutPanelEditRegion.Controls.Add(imageControls[key]);
                    results.Add(key, imageControls[key]);
                }
            }
            // Cells per row from the panel width: 924 / 445 = 2 with the initial sizes.
            int rowFieldCount = flowLayoutPanelEditRegion.Width / InputPanelMaxWidth;  //每行显示字段数
            foreach (var keyValue in results)
            {
                // A cell is in the first column when its 1-based flow position leaves remainder 1,
                // e.g. positions 1, 3 and 5 in a two-column row. Image cells and the filler count
                // here too.
                var isLeftField = ((flowLayoutPanelEditRegion.Controls.IndexOf(keyValue.Value) + 1) % rowFieldCount) == 1;//第一列字段
                // && binds tighter than ||, so this reads: the widest label of this cell's column
                // is under 159 pixels.
                if (isLeftField && _maxLeftFieldLabelWidth < 159 || !isLeftField && _maxRightLableWidth < 159)
                {
                    var labelWidth = isLeftField ? _maxLeftFieldLabelWidth : _maxRightLableWidth;
                    // Width of a spacer that pads narrow labels so inputs line up: 159, minus the
                    // widest label in the column, minus 12. A widest label of 60 pixels gives 87.
                    // A negative result becomes a zero-width column style.
                    var leftWidth = 159 - labelWidth - 12;
                    // Finds the cell's inner table by the table_ name CreateControl gave it. Cells
                    // without one, such as the filler panel, are left alone.
                    var innerTable = keyValue.Value.Controls.Find(GetInnerTableName(keyValue.Key), true);

                    if (innerTable.Length == 0)
                    {
                        continue;
                    }
                    if (innerTable.First() is TableLayoutPanel)
                    {
                        var tabletable = innerTable.First() as TableLayoutPanel;
                        tabletable.ColumnCount = 3;
                        ColumnStyle columnStyle =
                            new ColumnStyle(SizeType.Absolute, leftWidth < 0 ? 0 : leftWidth);
                        // Left-column cells get the spacer after the existing columns.
                        // Right-column cells get it at the front, which pushes label and input one
                        // column right.
                        var columnIndex = isLeftField ? 2 : 0;
                        if (isLeftField)
                        {
                            tabletable.ColumnStyles.Add(columnStyle);
                        }
                        else
                        {
                            tabletable.ColumnStyles.Insert(0, columnStyle);
                            // The label and input move one column along, leaving cell 0 free: Mono puts a
                            // control added to a taken cell in the next free one, after the input, which
                            // then kept the narrow percent column.
                            foreach (Control cell in tabletable.Controls)
                            {
                                tabletable.SetColumn(cell, tabletable.GetColumn(cell) + 1);
                            }
                        }
                        // Fills the spacer column with an empty panel as tall as the table so the
                        // column keeps its width.
                        tabletable.Controls.Add(new Panel()
                        {
                            Height = tabletable.Height,
                            Width = (int)leftWidth,
                            Margin = this._paddingFill
                        }, columnIndex, 0);
                    }

                    continue;
                }
            }
            return results;
        }

        private string GetInnerPanelName(CLEventUserJoinField field)
        {
            // Name of the inner panel wrapping a field's editor, built from
            // InnerPanelNameFormater.
            return String.Format(InnerPanelNameFormater, field.FieldName);
        }

        private string GetInnerTableName(string key)
        {
            // Name of each cell's inner table. BuildEditor searches for it to add the spacer
            // column.
            return String.Format("table_{0}", key);
        }

        private Control CreateControl(CLEventUserJoinField field)
        {
            // Image fields get a 200x100 editor in a 100-high cell. Every other field gets a
            // 280x20 input in a 50-high cell.
            var cellHeight = field.FieldName == "EventUserJoinImage" || field.FieldName == "CardImagePath"||field.FieldName=="SignImagePath"
                ? 100
                : InputPanelHeight;
            var inputWidth = field.FieldName == "EventUserJoinImage" || field.FieldName == "CardImagePath" || field.FieldName == "SignImagePath"
                ? 200
                : InputWidth;
            var inputHeight = field.FieldName == "EventUserJoinImage" || field.FieldName == "CardImagePath" || field.FieldName == "SignImagePath"
                ? 100
                : InputHeight;
            // Outer cell, always InputPanelMaxWidth wide, so the flow panel fits as many cells per
            // row as its width divided by 445.
            Panel control = new Panel()
            {
                Name = "panel_" + field.FieldName,
                Size = new Size(InputPanelMaxWidth, cellHeight)
            };
            Padding padding = new Padding(0);
            control.Margin = padding;

            // One row with a stretching label column, a 286-pixel input column and a 20-pixel gap.
            // BuildEditor may add a spacer column later.
            TableLayoutPanel tableControl = new TableLayoutPanel() { Name = GetInnerTableName(field.FieldName) };
            tableControl.RowCount = 1;
            tableControl.Margin = padding;
            tableControl.ColumnCount = 3;
            tableControl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            tableControl.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, InputContainerWidth));
            tableControl.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20));
            tableControl.Dock = DockStyle.Fill;
            control.Controls.Add(tableControl);

            System.Windows.Forms.Label labelField = new System.Windows.Forms.Label() { Name = "lbl_" + field.FieldName };
            labelField.Text = field.DisplayName;
            // Required fields get a leading asterisk, which is also counted in the measured width.
            if (field.IsNeeded) labelField.Text = "*" + labelField.Text;
            labelField.TextAlign = ContentAlignment.MiddleLeft;
            labelField.Font = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultFont;
            labelField.ForeColor = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultForeColor;
            // Measured pixel width of the label text, used to line up the inputs of each column.
            var lablePx = labelField.CreateGraphics().MeasureString(labelField.Text, labelField.Font).Width;
            // An odd _fieldCount means the cell opens a row (left column), an even one means the
            // right column. Image fields are created before BuildEditor counts them, so they use
            // the count of ordinary fields at that moment.
            if (_fieldCount % 2 != 0)//第一列字段
            {
                _maxLeftFieldLabelWidth = lablePx > _maxLeftFieldLabelWidth ? lablePx : _maxLeftFieldLabelWidth;
            }
            else if (_fieldCount % 2 == 0)//第二列字段
            {
                _maxRightLableWidth = lablePx > _maxRightLableWidth ? lablePx : _maxRightLableWidth;
            }
            labelField.Dock = DockStyle.Fill;
            tableControl.Controls.Add(labelField, 0, 0);

            Panel inputPanel = new Panel() { Name = GetInnerPanelName(field), Size = new Size(InputContainerWidth, cellHeight) };
            inputPanel.Margin = padding;
            inputPanel.Dock = DockStyle.Fill;
            tableControl.Controls.Add(inputPanel, 1, 0);

            // EventJoinEditor builds the actual input for the field type at the given size.
            EventJoinEditor editor = new EventJoinEditor(field, inputWidth, inputHeight, false, false);
            Control editorControl = editor.Editor;
            // Image controls fill their cell from the corner. Other editors sit 4 pixels in and 15
            // down, which centres a 20-high input in the 50-high cell.
            if (editorControl is ImageUpload || editorControl is PictureBox)
            {
                editorControl.Location = new Point(0, 0);
            }
            else
            {
                editorControl.Location = new Point(4, 15);
            }
            // Text boxes sit on an input-frame background image drawn by the inner panel.
            if (editorControl is TextBox)
            {
                inputPanel.BackgroundImageLayout = ImageLayout.Center;
                inputPanel.BackgroundImage = Properties.Resources.CreateEvent_Input;
                // When adding, the mobile fields are forced writable even if the editor made them
                // read-only, because GetDataFromEditor skips read-only text boxes.
                if (String.IsNullOrEmpty(_currentJoinUuid))
                {
                    if (field.FieldName == "Mobile" || field.FieldName == "Mobile2")
                    {
                        ((TextBox) editorControl).ReadOnly = false;
                    }
                }
            }
            if (editorControl is NumberTextBox)
            {
                ((NumberTextBox)editorControl).BorderStyle = BorderStyle.None;
            }
            inputPanel.Controls.Add(editorControl);
            return control;
        }

        private void SetDataToEditor(CLEventUserJoin join,
            IList<CLEventUserJoinField> fields, IDictionary<string, Control> editors)
        {
            foreach (var field in fields)
            {
                // Fields without a cell, because BuildEditor skipped or hid them, are left
                // untouched.
                if (editors.ContainsKey(field.FieldName))
                {
                    Control ctrlEditorContainer = editors[field.FieldName];
                    // Expects a descendant named exactly FieldName. The wrappers built by
                    // CreateControl all carry prefixes, so the match is the editor itself, and a
                    // missing one throws on the [0] index.
                    Control ctrlEditor = ctrlEditorContainer.Controls.Find(field.FieldName, true)[0];

                    SetControlValue(join, field, ctrlEditor);

                    // Once a code or SMS has been sent to the participant, the sign-in code cannot
                    // be changed here.
                    if (field.FieldName == "SignInCode")
                    {
                        if (join.SendCodeTimes > 0 || join.SendSMSTimes > 0)
                        {
                            ctrlEditor.Enabled = false;
                        }
                    }
                }
            }
        }

        #region 通道票种类别编辑器
        private void SetJoinCateEditor(List<HYJoinCate> cates, CLEventUserJoin join)
        {
            // With one category there are no pickers and that category is selected directly. With
            // several, they are bound to the combo and the participant's category is chosen,
            // falling back to the first when the participant's id matches none.
            if (cates.Count == 1)
            {
                panelCate.Visible = false;
                panelTicket.Visible = false;
                _selectedCate = cates[0];
            }
            else
            {
                panelCate.Visible = true;
                panelTicket.Visible = true;
                comboBoxJoinCate.DisplayMember = "Name";
                comboBoxJoinCate.ValueMember = "CateId";
                comboBoxJoinCate.DataSource = cates;
                if (join != null)
                {
                    _selectedCate = cates.FirstOrDefault(t => t.CateId == join.JoinCateId);
                    if (_selectedCate == null)
                    {
                        _selectedCate = cates[0];
                    }
                    comboBoxJoinCate.SelectedItem = _selectedCate;
                }
            }
            // The chosen category's tickets fill the ticket combo. The participant's current
            // ticket is selected when found; otherwise the combo keeps its default selection.
            if (_selectedCate != null)
            {
                List<HYTicket> tickets = _selectedCate.Tickets.ToList();
                cbTicket.DisplayMember = "Title";
                cbTicket.ValueMember = "TicketId";
                cbTicket.DataSource = tickets;
                if (join != null)
                {
                    var joinTicket =
                        _selectedCate.Tickets.FirstOrDefault(t => t.TicketId == join.TicketId);
                    if (joinTicket != null)
                    {
                        cbTicket.SelectedItem = joinTicket;
                    }
                }
                // With one category, the ticket picker shows only when there is more than one
                // ticket. With several categories it was already made visible above.
                if (tickets.Count > 1)
                {
                    panelTicket.Visible = true;
                }
            }

            // Category and ticket can only be chosen when adding. An edited participant keeps
            // them.
            cbTicket.Enabled = String.IsNullOrEmpty(_currentJoinUuid);
            comboBoxJoinCate.Enabled = String.IsNullOrEmpty(_currentJoinUuid);
        }

        private void comboBoxJoinCate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores items that are not categories or have a CateId of 0 or below.
            var cate = comboBoxJoinCate.SelectedItem as HYJoinCate;
            if (cate != null && cate.CateId > 0)
            {
                _selectedCate = cate;
                List<HYTicket> tickets = cate.Tickets.ToList();
                cbTicket.DisplayMember = "Title";
                cbTicket.ValueMember = "TicketId";
                cbTicket.DataSource = tickets;
                // Unlike SetJoinCateEditor, this shows the ticket picker even for a single ticket.
                panelTicket.Visible = true;

                // The editor is rebuilt for the new category's fields and refilled from
                // _currentJoin, so values typed but not yet read back are replaced.
                IList<CLEventUserJoinField> fields = GetJoinFields();
                _editorControls = BuildEditor(fields);
                SetDataToEditor(_currentJoin, fields, _editorControls);
            }
        }
        #endregion

        private void SetControlValue(CLEventUserJoin join, CLEventUserJoinField field, Control ctrl)
        {
            // Loading goes through the same EventJoinEditor logic that created the control.
            EventJoinEditor.SetControlValue(join, field, ctrl);
        }

        private void GetDataFromEditor(CLEventUserJoin join,
            IList<CLEventUserJoinField> fields, IDictionary<string, Control> editors)
        {

            foreach (var field in fields)
            {
                // When editing, fields the user may not see or may not edit are not read, so their
                // stored values survive.
                if (!string.IsNullOrEmpty(_currentJoinUuid) && (!ApplicationFramework.EventFieldAuthorizer.FieldCanShow(field) || !ApplicationFramework.EventFieldAuthorizer.FieldCanEdit(field)))
                {
                    continue;
                }
                if (editors.ContainsKey(field.FieldName))
                {
                    Control ctrl = editors[field.FieldName].Controls.Find(field.FieldName, true)[0];
                    // Tested after the lookup, so the signature field still needs its editor to
                    // exist, but its value is never written back.
                    if (field.FieldType==EventCustomFieldType.SignImageShow)//签名照跳过
                    {
                        continue;                        
                    }
                    // Read-only text boxes are display-only, and their fields keep the entity's
                    // value.
                    if (ctrl is TextBox && ((TextBox)ctrl).ReadOnly == true)
                    {
                        continue;
                    }
                    object value = GetControlValue(join, field, ctrl);
                    if (field.IsNeeded)
                    {
                        // Both null and an empty string count as missing. The editor gets focus so
                        // the user lands on it after the error.
                        if (value == null || String.IsNullOrEmpty(value.ToString()))
                        {
                            ctrl.Focus();
                            throw new SignInBaseException(string.Format(Resource.SR.GetResource("字段【{0}】内容必填！"), field.DisplayName), null);
                        }
                    }
                    // Values are written field by field, so a failure part-way leaves earlier
                    // fields already set.
                    join.SetEventJoinFieldValue(field, value);
                }
            }
            // Every save marks the participant as joined and stamps the current event and its
            // company.
            join.Status = JoinStatus.Joined;
            join.EventId = ApplicationFramework.CurrentEvent.EventId;
            join.ScrmCompanyId = ApplicationFramework.CurrentEvent.ScrmCompanyId;

            List<HYJoinCate> cates = ApplicationFramework.UserEventDataAuthorzier.GetUserEventAuthorziedJoinCates();
            HYJoinCate cate = null;
            // A hidden category picker means one category, so the first authorized one is used;
            // otherwise the combo's selection is used.
            if (!panelCate.Visible)
            {
                cate = cates.FirstOrDefault();
            }
            else
            {
                cate = (HYJoinCate)comboBoxJoinCate.SelectedItem;
            }
            if (cate != null)
            {
                join.JoinCateId = cate.CateId;
                join.JoinCateName = cate.Name;
                HYTicket ticket = null;
                // A hidden ticket picker means the category's first ticket is taken. Price and
                // title are copied along with the id.
                if (panelTicket.Visible)
                {
                    ticket = (HYTicket)cbTicket.SelectedItem;
                }
                else
                {
                    ticket = cate.Tickets[0];
                }
                if (ticket != null)
                {
                    join.TicketId = ticket.TicketId;
                    join.TicketPrice = ticket.Price;
                    join.TicketTitle = ticket.Title;
                }
            }
        }

        private object GetControlValue(CLEventUserJoin join, CLEventUserJoinField field, Control ctrl)
        {
            object value = null;
            // Converts each editor's content to the value stored for its field type. A control of
            // an unexpected type leaves null, except the cascading combo, which is cast directly.
            switch (field.FieldType)
            {
                case EventCustomFieldType.ComboBox:
                case EventCustomFieldType.Radio:
                    if (ctrl is ComboBoxEx)
                    {
                        value = EventJoinEditor.GetComboBoxExValue((ComboBoxEx)ctrl, field);
                    }
                    break;
                case EventCustomFieldType.CheckBoxComboBox:
                    CheckBoxComboBox ctrlCheckBoxComboBox = ctrl as CheckBoxComboBox;
                    if (ctrlCheckBoxComboBox != null)
                    {
                        value = EventJoinEditor.GetCheckBoxComboBoxValue(ctrlCheckBoxComboBox, field);
                    }
                    break;

                case EventCustomFieldType.DateAndTime:
                case EventCustomFieldType.Date:
                case EventCustomFieldType.Time:
                    CanClearDateTimePicker ctrlCanClearDateTimePicker = ctrl as CanClearDateTimePicker;
                    // A cleared picker gives null. Date keeps only the date part. Time keeps only
                    // the clock time on day 1 of year 1, so 14:30:05 on any day becomes 0001-01-01
                    // 14:30:05. DateAndTime keeps the full value.
                    if (ctrlCanClearDateTimePicker != null && !ctrlCanClearDateTimePicker.Value.IsNull())
                    {
                        if (field.FieldType == EventCustomFieldType.Date)
                        {
                            value = ((DateTime)ctrlCanClearDateTimePicker.Value).Date;
                        }
                        else if (field.FieldType == EventCustomFieldType.Time)
                        {
                            var dateTime = (DateTime)ctrlCanClearDateTimePicker.Value;
                            value = new DateTime(1, 1, 1, dateTime.Hour, dateTime.Minute, dateTime.Second);
                        }
                        else
                        {
                            value = ctrlCanClearDateTimePicker.Value;
                        }
                    }
                    break;
                case EventCustomFieldType.Int:
                case EventCustomFieldType.Decimal:
                case EventCustomFieldType.JoinTimes:
                    if (ctrl is NumberTextBox)
                    {
                        value = ((NumberTextBox)ctrl).Value;
                    }
                    else if (ctrl is NumericUpDown)
                    {
                        value = ((NumericUpDown)ctrl).Value;
                    }
                    break;
                case EventCustomFieldType.Boolean:
                    CheckBox ctrlCheckBox = ctrl as CheckBox;
                    if (ctrlCheckBox != null)
                    {
                        value = ctrlCheckBox.Checked;
                    }
                    break;
                case EventCustomFieldType.ImageUploader:
                    ImageUpload ctrlImageUpload = ctrl as ImageUpload;
                    if (ctrlImageUpload != null)
                    {
                        // When adding, only the file name of the chosen image is stored.
                        if (!string.IsNullOrEmpty(_currentJoinUuid))
                        {
                            var visitor = EventImageVisitorFactory.GetEventImageVisitor(ApplicationFramework.CurrentEvent.EventId);
                            string imagePath = ctrlImageUpload.FilePath;
                            // An unchanged path keeps the stored value as is.
                            if ((field.FieldName == "CardImagePath" && imagePath == join.CardImagePath) || (field.FieldName == "EventUserJoinImage" && imagePath == join.EventUserJoinImage))
                            {
                                value = field.FieldName == "CardImagePath" ? join.CardImagePath : join.EventUserJoinImage;
                            }
                            else
                            {
                                // A path under the event image base folder's remote-image
                                // subfolder is stored relative to that folder. Taking from index
                                // BasePath.Length - 1 keeps the base path's last character, so the
                                // stored value starts with it.
                                var imageBasePath = visitor.BasePath;
                                var remoteImageFileHeader = Path.Combine(imageBasePath, DefaultConstant.RemoteImageFileHeader.Replace("/", ""));
                                if (imagePath.StartsWith(remoteImageFileHeader, StringComparison.OrdinalIgnoreCase))
                                {
                                    value = imagePath.Substring(imageBasePath.Length - 1);
                                }
                                else
                                {
                                    // Any other path, such as a newly picked local file, is
                                    // reduced to its file name.
                                    value = Path.GetFileName(ctrlImageUpload.FilePath);
                                }
                            }
                        }
                        else
                        {
                            value = Path.GetFileName(ctrlImageUpload.FilePath);
                        }
                    }
                    break;
                case EventCustomFieldType.CascadingComboBox:
                    value = ((CascadingComboBox)ctrl).Value;
                    break;
                case EventCustomFieldType.Label:
                default:
                    // Text-like and unlisted field types are read as plain text from a TextBox, or
                    // stay null for any other control.
                    TextBox ctrlTextBox = ctrl as TextBox;
                    if (ctrlTextBox != null)
                    {
                        value = ctrlTextBox.Text;
                    }
                    break;
            }
            return value;
        }
        #endregion

        #region 公共方法
        public override void SaveSuccessed()
        {
            // The base class's handling runs before the follow-up steps here.
            base.SaveSuccessed();
            // After adding, listeners are told the participant count changed. With Continue set,
            // the form reloads empty and stays open.
            if (string.IsNullOrEmpty(_currentJoinUuid))
            {
                ApplicationFramework.Notify("EventJoinNumChanged", new EventArgs());
                if (_continue)
                {
                    _presenter.InitView(_currentJoinUuid);
                    return;
                }
            }
            else
            {
                // After editing, listeners get the changed entity. With a navigation list and
                // _continue set, the same record reloads and the form stays open.
                ApplicationFramework.Notify("SingleEventJoinChanged", new AddOrUpdateSuccessedEventArgs(_currentJoin));
                if (_canEditJoins != null && _canEditJoins.Any() && _continue)
                {
                    _presenter.InitView(_currentJoinUuid);
                    return;
                }
            }
            // For Sign In, the saved participant is reloaded by uuid to get its stored sign-in
            // code. External data is then enabled on the sign-in view and the participant is
            // signed in there.
            if (_needSignIn && SignInView != null)
            {
                CLEventUserJoin join = _presenter.GetEventJoinByUuid(_currentJoin.uuid);
                if (join != null)
                {
                    SignInView.CanReciveExternalData = true;
                    SignInView.DoSignIn(join.SignInCode, false, Resource.SR.GetResource("添加来宾并立即签到"));
                }
            }

            // Every path that reaches here closes the control. DoEvents processes pending window
            // messages before returning.
            base.Dispose();
            Application.DoEvents();

        }
        #endregion

        #region 联系人外的添加/编辑
        private void CheckUserEventAuthorzier()
        {
            // Asks for JoinEdit when editing and JoinAdd when adding. The result is not used here,
            // so only the authorizer's own handling of the request has any effect.
            if (ApplicationFramework.UserEventAuthorzier != null)
            {
                if (!string.IsNullOrEmpty(_currentJoinUuid))
                {
                    ApplicationFramework.UserEventAuthorzier.CanDoAction(new SimpleUserAction() { ActionName = "JoinEdit", ActionDescription = Resource.SR.GetResource("编辑参会者") });
                }
                else
                {
                    ApplicationFramework.UserEventAuthorzier.CanDoAction(new SimpleUserAction() { ActionName = "JoinAdd", ActionDescription = Resource.SR.GetResource("添加参会者") });
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            CheckUserEventAuthorzier();
            // Plain save, with neither continue nor sign-in afterwards. SaveSuccessed reads both
            // flags.
            _needSignIn = false;
            _continue = false;
            _presenter.Save();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel disposes the control without saving.
            base.Dispose();
        }

        private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs off the UI thread and only asks the presenter whether the record being edited
            // is still at the version loaded.
            e.Result = this._presenter.CheckJoinVersionCanEdit(_currentJoinUuid);
        }

        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A stale record shows an error and closes the form, so the user reloads before
            // editing.
            if (!(bool)e.Result)
            {
                ShowError(Resource.SR.GetResource("您正在编辑的数据已被修改，请重新加载数据后重试！"), "错误");
                Dispose();
            }
        }

        private void btnSaveAndSignIn_Click(object sender, EventArgs e)
        {
            CheckUserEventAuthorzier();
            // Saves, then signs the participant in once SaveSuccessed runs.
            _needSignIn = true;
            _continue = false;
            _presenter.Save();
        }

        private void cbQuickAddUser_CheckedChanged(object sender, EventArgs e)
        {
            if (SignInView != null)
            {
                // Writes the choice back to the sign-in view, which DisplayEditor read it from.
                SignInView.NeedAutoAndCardInfo = cbQuickAddUser.Checked;
            }
        }
        #endregion

        /// <summary>
        /// Participants the user can step through with the previous/next links. It stays null until
        /// SetCanEditJoins is called.
        /// </summary>
        private ReadOnlyCollection<CLEventUserJoin> _canEditJoins;
        /// <summary>
        /// Position of _currentJoinUuid in _canEditJoins. -99 means no list, and -1 means the uuid
        /// was not in it.
        /// </summary>
        private int _currentJoinIndex;
        private bool _continue;//是否在点击保存之后继续添加
        public void SetCanEditJoins(IList<CLEventUserJoin> joins)
        {
            // An empty list is rejected, so later index checks against Count always have at least
            // one item.
            if (joins == null || joins.Count <= 0)
            {
                throw new ArgumentException(Resource.SR.GetResource("等待编辑的参会者列表不能为空"));
            }
            _canEditJoins = new ReadOnlyCollection<CLEventUserJoin>(joins);
            // Locates the uuid being edited. If it is absent, index -1 keeps Prev disabled and a
            // Next click moves to the first item.
            var item = _canEditJoins.FirstOrDefault(t => t.uuid == this._currentJoinUuid);
            if (item != null)
            {
                _currentJoinIndex = _canEditJoins.IndexOf(item);
            }
            else
            {
                _currentJoinIndex = -1;
            }
            this.ProcessEditButton();
        }

        private void ProcessEditButton()
        {
            // With no list, both links are hidden. Otherwise both are shown and enabled, then Prev
            // is disabled at index 0 or below, or else Next at the last index. For a one-item list
            // at index 0, only Prev is disabled here; the Next handler disables Next when it is
            // clicked.
            if (_currentJoinIndex == -99)
            {
                lblEditNext.Visible = false;
                lblEditPrev.Visible = false;
            }
            else
            {
                lblEditNext.Visible = true;
                lblEditPrev.Visible = true;
                DefaultToolTip.SetToolTip(lblEditPrev, Resource.SR.GetResource("点击编辑上一条"));
                DefaultToolTip.SetToolTip(lblEditNext, Resource.SR.GetResource("点击编辑下一条"));
                lblEditNext.Enabled = true;
                lblEditPrev.Enabled = true;
                if (_currentJoinIndex <= 0)
                {
                    lblEditPrev.Enabled = false;
                }
                else if (_currentJoinIndex == _canEditJoins.Count - 1)
                {
                    lblEditNext.Enabled = false;
                }
            }
        }

        private void lblEditPrev_Click(object sender, EventArgs e)
        {
            // Stops before the first item and disables the link instead of moving.
            if (_currentJoinIndex <= 0)
            {
                lblEditPrev.Enabled = false;
                return;
            }
            // Steps back, loads that participant through the presenter and refreshes the links.
            _currentJoinIndex--;
            _currentJoinUuid = _canEditJoins[_currentJoinIndex].uuid;
            _presenter.InitView(_currentJoinUuid);
            this.ProcessEditButton();
        }

        private void lblEditNext_Click(object sender, EventArgs e)
        {
            // Stops at the last item and disables the link instead of moving.
            if (_currentJoinIndex >= _canEditJoins.Count - 1)
            {
                lblEditNext.Enabled = false;
                return;
            }
            _currentJoinIndex++;
            _currentJoinUuid = _canEditJoins[_currentJoinIndex].uuid;
            _presenter.InitView(_currentJoinUuid);
            this.ProcessEditButton();
        }

        private void btnSaveAndContinue_Click(object sender, EventArgs e)
        {
            CheckUserEventAuthorzier();
            // Save and Continue: after saving, SaveSuccessed reloads the form instead of closing
            // it.
            _continue = true;
            _needSignIn = false;
            _presenter.Save();
        }
    }
}
