/*
 * One row of a search filter that the user edits and that is turned into a FilterCondition. The
 * row has an and/or picker, a field picker, a comparison picker and a value box. Choosing a field
 * swaps the plain value TextBox for an EventJoinEditor built for that field, and narrows the
 * comparison list to suit the field's type. CurrentCondition reads the chosen field, comparison,
 * logic and value, maps channel name/code, face status and typed values to the stored key and
 * value, and returns null while no real field is chosen. A fixed row shows an add icon and raises
 * AddConditionClick; any other row shows a remove icon and raises RemoveConditionClick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Common.Extensions;
using SignIn.Common.Filters;
using SignIn.Components.Properties;
using SignIn.Components.UserRegion;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Constants;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using HYEnum = SignIn.Common.Enums.HYEnum;
using FilterCompareTypeEx = SignIn.Framework.Constants.FilterCompareTypeEx;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    ///     搜索条件元素
    /// </summary>
    public class UcSearchConditionItem : UcBase
    {
        /// <summary>
        /// Placeholder entry kept at index 0 of the field list; CurrentCondition returns null while
        /// it is selected, and no editor is built for it.
        /// </summary>
        private const string WaittingSelectFieldName = "-1";
        private const string WaittingSelectDisplayName = "--请选择--";

        /// <summary>
        /// Dictionary with string keys, looked up by field name in CurrentCondition to decide the
        /// last argument passed to FilterCondition.CreateFilterCondition.
        /// </summary>
        private readonly IDictionary<string, PropertyInfo> _canSearchPropertys =
            typeof(CLEventUserJoin).GetPublicCanReadWritePropertys();

        private readonly bool _isShowAllCateOptions;
        /// <summary>
        /// Comparison list restored to cbCompareType whenever a selected field needs neither the
        /// value-type list nor the equal/not-equal list.
        /// </summary>
        private IList<string> _compareTypes = FilterCompareTypeEx.GetAllCompareTypeNames();
        /// <summary>
        /// Same location as tbSearchValue, so a field editor sits exactly where the plain text box
        /// is hidden.
        /// </summary>
        private Point _defaultPoint = new Point(380, 1);
        private Font _defaultSeachValueFont = new Font("微软雅黑", 12f, GraphicsUnit.Pixel);
        private EventJoinEditor _editor;
        private IList<CLEventUserJoinField> _fields;
        private bool _isFixed;

        /// <summary>
        ///     初始化
        /// </summary>
        public UcSearchConditionItem()
        {
            // InitializeComponent must run first, because the IsFixed and Fields setters write to
            // the designer-created controls.
            InitializeComponent();
            IsFixed = false;
            // Null is replaced by a new list, so a row built this way starts with only the
            // placeholder entry.
            Fields = null;
            cbCompareType.DataSource = _compareTypes;
        }

        /// <summary>
        ///     初始化
        /// </summary>
        /// <param name="fields">字段</param>
        /// <param name="compareTypes">比较符合</param>
        /// <param name="isFiexed">是否是固定行</param>
        /// <param name="isShowAllCateOptions">是否显示票品类别、票种类型的所有选项</param>
        public UcSearchConditionItem(IList<CLEventUserJoinField> fields, IList<string> compareTypes = null,
            bool isFiexed = false, bool isShowAllCateOptions = false)
        {
            // Null is rejected here; the parameterless constructor is the way to build a row with
            // no fields.
            if (fields == null)
            {
                throw new ArgumentNullException("fields");
            }

            InitializeComponent();
            // Setting Fields selects index 0, the placeholder, so no editor is built before
            // _isShowAllCateOptions is assigned below.
            Fields = fields;
            IsFixed = isFiexed;
            // A null compareTypes falls back to the full list of comparison names.
            _compareTypes = compareTypes ?? FilterCompareTypeEx.GetAllCompareTypeNames();
            cbCompareType.DataSource = _compareTypes;
            _isShowAllCateOptions = isShowAllCateOptions;
        }

        #region 公共属性

        /// <summary>
        ///     是否是固定行
        /// </summary>
        public bool IsFixed
        {
            get { return _isFixed; }
            set
            {
                _isFixed = value;
                // A fixed row disables the logic picker; LogicType still reads the picker and only
                // treats it as And when it is hidden or has index below 1.
                if (IsFixed)
                {
                    lblOperation.Image = Resources.icon_Add;
                    cbLogic.Enabled = false;
                }
                else
                {
                    lblOperation.Image = Resources.icon_remove;
                    cbLogic.Enabled = true;
                }
            }
        }


        /// <summary>
        /// 关键字
        /// </summary>
        [DefaultValue(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IList<CLEventUserJoinField> Fields
        {
            get { return _fields; }
            set
            {
                // The placeholder is inserted into the list that is passed in, so the caller's own
                // list also gains it at index 0.
                _fields = value ?? new List<CLEventUserJoinField>();
                // The check on FieldName keeps a second placeholder out when the same list is
                // assigned again.
                if (_fields.Count(t => t.FieldName == WaittingSelectFieldName) <= 0)
                {
                    _fields.Insert(0,
                        new CLEventUserJoinField
                        {
                            DisplayName = WaittingSelectDisplayName.GetResource(),
                            FieldName = WaittingSelectFieldName
                        });
                }

                cbSearchKeys.DataSource = _fields;
                cbSearchKeys.DisplayMember = "DisplayName";
                cbSearchKeys.ValueMember = "FieldName";
                // Selecting index 0 fires cbSearchKeys_SelectedIndexChanged, which shows the text
                // box and resets the comparison list.
                cbSearchKeys.SelectedIndex = 0;
            }
        }

        /// <summary>
        ///     选择的字段
        /// </summary>
        [DefaultValue(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string Key
        {
            // Returns the selected field's FieldName, or an empty string when nothing is selected.
            get { return cbSearchKeys.SelectedIndex > -1 ? cbSearchKeys.SelectedValue.ToString() : ""; }
            set
            {
                // An empty or unknown key leaves index at -1, which clears the selection.
                int index = -1;
                if (!string.IsNullOrEmpty(value))
                {
                    CLEventUserJoinField cur = _fields.FirstOrDefault(t => t.FieldName == value);
                    if (cur != null)
                    {
                        index = _fields.IndexOf(cur);
                    }
                }
                cbSearchKeys.SelectedIndex = index;
            }
        }

        /// <summary>
        ///     比较符
        /// </summary>
        [DefaultValue(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public FilterCompareType CompareType
        {
            get
            {
                // The comparison is the selected index cast straight to FilterCompareType; with no
                // selection it falls back to the enum value 0.
                int type = cbCompareType.SelectedIndex;
                if (type < 0)
                {
                    type = 0;
                }
                // For example, index 2 in the bound list becomes (FilterCompareType)2, whichever
                // list is bound.
                return (FilterCompareType) type;
            }
            set
            {
                int type = (int) value;
                cbCompareType.SelectedIndex = type;
            }
        }

        /// <summary>
        ///     值
        /// </summary>
        [DefaultValue(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string Value
        {
            get
            {
                // The text box is visible only when no field editor is in use, so its trimmed text
                // is the value.
                if (tbSearchValue.Visible)
                {
                    return tbSearchValue.Text.Trim();
                }

                // No editor, or an editor disposed by a field change, reads as an empty string.
                if (_editor == null || _editor.Editor.IsDisposed)
                {
                    return "";
                }

                return _editor.GetStringValue();
            }
            set
            {
                if (tbSearchValue.Visible)
                {
                    tbSearchValue.Text = value;
                    return;
                }

                if (_editor != null && !_editor.Editor.IsDisposed)
                {
                    _editor.SetValue(value);
                }
            }
        }

        /// <summary>
        ///     逻辑
        /// </summary>
        [DefaultValue(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public FilterLogicType LogicType
        {
            get
            {
                // Index 0 is the first picker item and index 1 the second; a hidden picker or no
                // selection (-1) counts as And.
                return (!cbLogic.Visible || cbLogic.SelectedIndex < 1)
                    ? FilterLogicType.And
                    : FilterLogicType.Or;
            }
            set
            {
                if (value == FilterLogicType.Or)
                {
                    cbLogic.SelectedIndex = 1;
                    cbLogic.SelectedText = "或".GetResource();
                }
                else
                {
                    cbLogic.SelectedIndex = 0;
                    cbLogic.SelectedText = "且".GetResource();
                }
            }
        }

        /// <summary>
        /// 重置状态到初始情况
        /// </summary>
        public void Clear()
        {
            // Going back to the placeholder fires the selection handler, which disposes the field
            // editor and shows the text box again.
            cbSearchKeys.SelectedIndex = 0;
            tbSearchValue.Text = "";
            cbCompareType.SelectedIndex = 0;
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 获取真实列的搜索字段
        /// </summary>
        /// <param name="field">列属性</param>
        /// <returns>真实列搜索的字段</returns>
        private string GetRealSearchKey(CLEventUserJoinField field)
        {
            // Channel name and channel code are both searched through the channel id column;
            // GetRealSearchValue maps the text to that id.
            if (field.FieldName == CLEventUserJoinField.ChannelNameField.FieldName ||
                field.FieldName == CLEventUserJoinField.ChannelCodeField.FieldName)
            {
                return CLEventUserJoinField.ChannelIdField.FieldName;
            }

            return field.FieldName;
        }

        /// <summary>
        /// 获取真实的搜索值
        /// </summary>
        /// <param name="field">列属性</param>
        /// <param name="value">编辑器显示的值</param>
        /// <returns>真实的搜索值</returns>
        private object GetRealSearchValue(CLEventUserJoinField field, string value)
        {
            object reValue;
            // The channel is found by exact name among the current event's market channels; no
            // match gives a null value.
            if (field.FieldName == CLEventUserJoinField.ChannelNameField.FieldName)
            {
                EvtaTraMarketChannel channel =
                    ApplicationFramework.CurrentEvent.MarketChannels.FirstOrDefault(t => t.ChannelName == value);
                return channel == null ? null : channel.MarketChannelId;
            }

            if (field.FieldName == CLEventUserJoinField.ChannelCodeField.FieldName)
            {
                EvtaTraMarketChannel channel =
                    ApplicationFramework.CurrentEvent.MarketChannels.FirstOrDefault(t => t.ChannelCode == value);
                return channel == null ? null : channel.MarketChannelId;
            }

            // The face status text is turned back into its enum value through the enum's
            // descriptions.
            if (field.FieldName == CLEventUserJoinField.FaceStatusField.FieldName)
            {
                return
                    (HYEnum.FaceStatus)
                        EnumHelper.GetEnumValueByDescription(typeof (HYEnum.FaceStatus),
                            value);
            }

            // The branches below parse the text by the field's FieldType; failed parses fall back
            // to defaults, except for date types, which throw.
            reValue = null;
            if (field.FieldType == HYEnum.EventCustomFieldType.Bool)
            {
                bool tempBool;
                if (string.IsNullOrEmpty(value) || !bool.TryParse(value, out tempBool))
                {
                    // Empty or unparsable text for a Bool field searches for false rather than
                    // failing.
                    reValue = false;
                }
                else
                {
                    reValue = tempBool;
                }
            }
            else if (field.FieldType == HYEnum.EventCustomFieldType.Date ||
                     field.FieldType == HYEnum.EventCustomFieldType.DateTime ||
                     field.FieldType == HYEnum.EventCustomFieldType.Timespan)
            {
                DateTime temp;
                // Unlike the numeric branches, a bad date focuses the editor and throws, so
                // reading CurrentCondition fails with a message naming the field.
                if (string.IsNullOrEmpty(value) || !DateTime.TryParse(value, out temp))
                {
                    _editor.Editor.Focus();
                    throw new Exception(string.Format("字段【{0}】是一个时间类型的值，请输入一个有效的时间！".GetResource(),
                        field.DisplayName));
                }
                // System fields keep the DateTime; other fields get it formatted by
                // GetFormatedDateTimeExtraFieldValue for that field.
                if (field.IsSystemField())
                {
                    reValue = temp;
                }
                else
                {
                    reValue = temp.GetFormatedDateTimeExtraFieldValue(field);
                }
            }
            else if (field.FieldType == HYEnum.EventCustomFieldType.Money)
            {
                decimal temp;
                if (string.IsNullOrEmpty(value) || !decimal.TryParse(value, out temp))
                {
                    // Bad Money or Number text falls back to an int 0; a good parse gives a
                    // decimal or long.
                    reValue = 0;
                }
                else
                {
                    reValue = temp;
                }
            }
            else if (field.FieldType == HYEnum.EventCustomFieldType.Number)
            {
                long temp;
                if (string.IsNullOrEmpty(value) || !long.TryParse(value, out temp))
                {
                    reValue = 0;
                }
                else
                {
                    reValue = temp;
                }
            }
            else
            {
                reValue = value;
            }

            // Extra fields always get a string, so a null value becomes "" and, for example, a
            // parsed 12 becomes "12".
            if (field.IsExtraField())
            {
                reValue = reValue == null ? "" : reValue.ToString();
            }

            return reValue;
        }

        /// <summary>
        /// 获取当前的筛选条件
        /// </summary>
        public FilterCondition CurrentCondition
        {
            get
            {
                // No selection, an item that is not a CLEventUserJoinField, or the placeholder all
                // mean no condition.
                if (cbSearchKeys.SelectedIndex < 0 || !(cbSearchKeys.SelectedItem is CLEventUserJoinField) ||
                    ((CLEventUserJoinField)cbSearchKeys.SelectedItem).FieldName == WaittingSelectFieldName) return null;

                CLEventUserJoinField selectField = (CLEventUserJoinField) cbSearchKeys.SelectedItem;
                string key = GetRealSearchKey(selectField);
                object value = GetRealSearchValue(selectField, Value);
                // The last argument is true when the field name is not a key of
                // _canSearchPropertys.
                return FilterCondition.CreateFilterCondition(key, value, CompareType, LogicType, !_canSearchPropertys.ContainsKey(selectField.FieldName));
            }
        }
        #endregion

        #region 添加条件和移除条件

        /// <summary>
        /// 添加行
        /// </summary>
        public event EventHandler AddConditionClick;

        /// <summary>
        /// 移除行
        /// </summary>
        public event EventHandler RemoveConditionClick;

        /// <summary>
        /// 添加或者删除行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblOperation_Click(object sender, EventArgs e)
        {
            // The same icon click adds a row on the fixed row and removes this row otherwise,
            // matching the icon set in IsFixed.
            if (IsFixed)
            {
                if (AddConditionClick != null)
                {
                    AddConditionClick.Invoke(this, new EventArgs());
                }
            }
            else
            {
                if (RemoveConditionClick != null)
                {
                    RemoveConditionClick.Invoke(this, new EventArgs());
                }
            }
        }

        #endregion

        /// <summary>
        ///     当显示时
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // A non-fixed row defaults its logic picker to the first item and puts focus in the
            // text box when loaded.
            if (!IsFixed)
            {
                if (cbLogic.SelectedIndex == -1)
                {
                    cbLogic.SelectedIndex = 0;
                }

                tbSearchValue.Focus();
            }
        }

        /// <summary>
        /// 搜索字段选择改变时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbSearchKeys_SelectedIndexChanged(object sender, EventArgs e)
        {
            CLEventUserJoinField field = cbSearchKeys.SelectedItem as CLEventUserJoinField;
            // The previous field editor is disposed before a new one is made, so only the current
            // field's editor remains in use.
            if (_editor != null)
            {
                _editor.Editor.Dispose();
            }
            // The placeholder and the two image columns keep the plain text box instead of a field
            // editor.
            if (field != null && field.FieldName != WaittingSelectFieldName &&
                field.FieldName != "EventUserJoinImage" &&
                field.FieldName != "CardImagePath")
            {
                tbSearchValue.Visible = false;
                // The editor is 180 by 23, the same size as tbSearchValue, and is placed at
                // _defaultPoint with the row's font.
                _editor = new EventJoinEditor(field, 180, 23, true, _isShowAllCateOptions);
                _editor.Editor.Location = _defaultPoint;
                _editor.Editor.Font = _defaultSeachValueFont;
                Controls.Add(_editor.Editor);
                // For single and multi select fields the editor is cast to TextBox, given a 3D
                // border and made editable, so that text can be typed.
                if (field.FieldType == HYEnum.EventCustomFieldType.SingleSelect ||
                    field.FieldType == HYEnum.EventCustomFieldType.MultiSelect)
                {
                    ((TextBox) _editor.Editor).BorderStyle = BorderStyle.Fixed3D;
                    ((TextBox) _editor.Editor).ReadOnly = false;
                }
            }
            else
            {
                tbSearchValue.Visible = true;
            }
            if (field != null)
            {
                // Money, Number and Date fields and the join category, ticket id and ticket price
                // columns get the value-type comparison list; DateTime and Timespan fields fall
                // through.
                if (field.FieldType == HYEnum.EventCustomFieldType.Money ||
                    field.FieldType == HYEnum.EventCustomFieldType.Number ||
                    field.FieldType == HYEnum.EventCustomFieldType.Date ||
                    field.FieldName == CLEventUserJoinField.JoinCateIdField.FieldName ||
                    field.FieldName == CLEventUserJoinField.TicketIdField.FieldName ||
                    field.FieldName == CLEventUserJoinField.TicketPriceField.FieldName)
                {
                    cbCompareType.DataSource = FilterCompareTypeEx.GetValueTypesCompareTypeNames();
                    return;
                }
            }
            // Face status allows only equal and not equal.
            if (field != null && field.FieldName == CLEventUserJoinField.FaceStatusField.FieldName)
            {
                cbCompareType.DataSource = FilterCompareTypeEx.GetEqualNotEqualTypeNames();
                return;
            }
            // Other fields, and no selection, get back the comparison list chosen in the
            // constructor.
            cbCompareType.DataSource = _compareTypes;
        }

        /// <summary>
        /// 逻辑选择改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbLogic_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Disposes the designer container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 设计器生成的代码

        private System.ComponentModel.IContainer components;
        private ComboBoxEx cbSearchKeys;
        private ComboBoxEx cbCompareType;
        private TextBox tbSearchValue;
        private Label lblOperation;
        private ComboBoxEx cbLogic;

        /// <summary>
        ///     设计器支持所需的方法 - 不要修改
        ///     使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            tbSearchValue = new TextBox();
            lblOperation = new Label();
            cbLogic = new ComboBoxEx();
            cbCompareType = new ComboBoxEx();
            cbSearchKeys = new ComboBoxEx();
            SuspendLayout();
            // 
            // tbSearchValue
            // 
            tbSearchValue.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            tbSearchValue.ForeColor = Color.FromArgb(75, 96, 107);
            tbSearchValue.Location = new Point(380, 1);
            tbSearchValue.Margin = new Padding(0);
            tbSearchValue.Name = "tbSearchValue";
            tbSearchValue.Size = new Size(180, 23);
            tbSearchValue.TabIndex = 27;
            // 
            // lblOperation
            // 
            lblOperation.Cursor = Cursors.Hand;
            lblOperation.Font = new Font("华文细黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblOperation.ForeColor = Color.White;
            lblOperation.Image = Resources.icon_Add;
            lblOperation.Location = new Point(577, 2);
            lblOperation.Name = "lblOperation";
            lblOperation.Size = new Size(20, 20);
            lblOperation.TabIndex = 28;
            lblOperation.TextAlign = ContentAlignment.MiddleRight;
            lblOperation.Click += new System.EventHandler(lblOperation_Click);
            // 
            // cbLogic
            // 
            cbLogic.BackColor = Color.White;
            cbLogic.BorderColor = Color.FromArgb(216, 216, 216);
            cbLogic.Cursor = Cursors.Hand;
            cbLogic.DownButtonColor = Color.Black;
            cbLogic.DrawMode = DrawMode.OwnerDrawFixed;
            cbLogic.DropDownButtonBackColor = Color.White;
            cbLogic.DropDownStyle = ComboBoxStyle.DropDownList;
            cbLogic.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            cbLogic.ForeColor = Color.FromArgb(75, 96, 107);
            cbLogic.FormattingEnabled = true;
            cbLogic.ItemHeight = 17;
            cbLogic.Items.AddRange(new object[] {"且".GetResource(), "或".GetResource()});
            cbLogic.Location = new Point(0, 1);
            cbLogic.Margin = new Padding(0);
            cbLogic.Name = "cbLogic";
            cbLogic.Size = new Size(40, 23);
            cbLogic.TabIndex = 29;
            cbLogic.SelectedIndexChanged += new System.EventHandler(cbLogic_SelectedIndexChanged);
            // 
            // cbCompareType
            // 
            cbCompareType.BorderColor = Color.FromArgb(216, 216, 216);
            cbCompareType.Cursor = Cursors.Hand;
            cbCompareType.DownButtonColor = Color.Black;
            cbCompareType.DrawMode = DrawMode.OwnerDrawFixed;
            cbCompareType.DropDownButtonBackColor = Color.White;
            cbCompareType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbCompareType.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            cbCompareType.ForeColor = Color.FromArgb(75, 96, 107);
            cbCompareType.FormattingEnabled = true;
            cbCompareType.ItemHeight = 17;
            cbCompareType.Items.AddRange(new object[] {"通道1".GetResource(), "通道2".GetResource()});
            cbCompareType.Location = new Point(220, 1);
            cbCompareType.Margin = new Padding(0);
            cbCompareType.Name = "cbCompareType";
            cbCompareType.Size = new Size(140, 23);
            cbCompareType.TabIndex = 26;
            // 
            // cbSearchKeys
            // 
            cbSearchKeys.BorderColor = Color.FromArgb(216, 216, 216);
            cbSearchKeys.Cursor = Cursors.Hand;
            cbSearchKeys.DownButtonColor = Color.Black;
            cbSearchKeys.DrawMode = DrawMode.OwnerDrawFixed;
            cbSearchKeys.DropDownButtonBackColor = Color.White;
            cbSearchKeys.DropDownStyle = ComboBoxStyle.DropDownList;
            cbSearchKeys.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            cbSearchKeys.ForeColor = Color.FromArgb(75, 96, 107);
            cbSearchKeys.FormattingEnabled = true;
            cbSearchKeys.ItemHeight = 17;
            cbSearchKeys.Items.AddRange(new object[] {"通道1".GetResource(), "通道2".GetResource()});
            cbSearchKeys.Location = new Point(60, 1);
            cbSearchKeys.Margin = new Padding(0);
            cbSearchKeys.Name = "cbSearchKeys";
            cbSearchKeys.Size = new Size(140, 23);
            cbSearchKeys.TabIndex = 25;
            cbSearchKeys.SelectedIndexChanged += new System.EventHandler(cbSearchKeys_SelectedIndexChanged);
            // 
            // UcSearchConditionItem
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.Transparent;
            Controls.Add(cbLogic);
            Controls.Add(lblOperation);
            Controls.Add(tbSearchValue);
            Controls.Add(cbCompareType);
            Controls.Add(cbSearchKeys);
            Margin = new Padding(0);
            Name = "UcSearchConditionItem";
            Size = new Size(600, 25);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
