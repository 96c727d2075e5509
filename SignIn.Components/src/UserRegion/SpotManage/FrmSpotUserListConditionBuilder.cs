/*
 * Builds a filter on join fields as grid rows, each holding a field, a comparison (Equal or Like)
 * and a value, all combined with And. On Load the old condition is spread into rows. OK rebuilds a
 * new And condition from the rows and stores it in CurrentFilterCondition before closing, while
 * Cancel leaves the old one there. Fields appear in the grid by display name and are mapped to and
 * from field names through the given field list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Entity;
using SignIn.Framework.Resource;

namespace SignIn.Components.UserRegion.SpotManage
{
    /// <summary>
    /// 按条件设置签到点名单：每行一个“字段 包含/等于 值”，所有行同时满足（And）。确定后 CurrentFilterCondition 为新条件。
    /// </summary>
    public class FrmSpotUserListConditionBuilder : Form
    {
        private readonly IList<CLEventUserJoinField> _fields;
        /// <summary>
        /// The new-row line lets the user add conditions and is skipped when building.
        /// </summary>
        private readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = true, RowHeadersVisible = false, BackgroundColor = Color.White };
        private readonly DataGridViewComboBoxColumn _colField = new DataGridViewComboBoxColumn { HeaderText = SR.GetResource("字段"), Width = 160 };
        private readonly DataGridViewComboBoxColumn _colCompare = new DataGridViewComboBoxColumn { HeaderText = SR.GetResource("比较"), Width = 90 };
        private readonly DataGridViewTextBoxColumn _colValue = new DataGridViewTextBoxColumn { HeaderText = SR.GetResource("值"), Width = 200 };

        public FrmSpotUserListConditionBuilder(IList<CLEventUserJoinField> fields, FilterCondition oldCondition)
        {
            _fields = fields ?? new List<CLEventUserJoinField>();
            Text = SR.GetResource("按条件选择名单");
            Size = new Size(500, 360);
            StartPosition = FormStartPosition.CenterParent;
            // The cell holds the shown name (a bound value member is not kept under Mono); the field name is looked up by it.
            _colField.Items.AddRange(_fields.Select(f => (object)f.DisplayName).ToArray());
            // Comparisons are held as enum names, so both reading and writing compare against
            // these strings.
            _colCompare.Items.AddRange(FilterCompareType.Equal.ToString(), FilterCompareType.Like.ToString());
            _grid.Columns.AddRange(_colField, _colCompare, _colValue);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            var btnCancel = new Button { Text = SR.GetResource("取消"), DialogResult = DialogResult.Cancel };
            var btnOk = new Button { Text = SR.GetResource("确定") };
            btnOk.Click += (s, e) => { CurrentFilterCondition = BuildCondition(); DialogResult = DialogResult.OK; };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk });
            Controls.Add(_grid);
            Controls.Add(buttons);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            // Preset so a cancelled dialog still reports the condition it was given.
            CurrentFilterCondition = oldCondition;
            Load += (s, e) => ShowCondition(oldCondition);
        }

        /// <summary>确定后的条件</summary>
        public FilterCondition CurrentFilterCondition { get; private set; }

        private void ShowCondition(FilterCondition condition)
        {
            if (condition == null) return;
            // A condition without sub-conditions is shown as a single row of its own.
            var items = condition.SubFilterConditions != null && condition.SubFilterConditions.Any()
                ? condition.SubFilterConditions : new List<FilterCondition> { condition };
            foreach (var item in items)
            {
                // Conditions on fields not in the list get no row, so they are missing from the
                // result if OK is pressed.
                var field = _fields.FirstOrDefault(f => f.FieldName == item.KeyName);
                // Any compare type other than Like is shown as Equal.
                if (field != null) _grid.Rows.Add(field.DisplayName, item.CompareType == FilterCompareType.Like ? FilterCompareType.Like.ToString() : FilterCompareType.Equal.ToString(), item.Value);
            }
        }

        private FilterCondition BuildCondition()
        {
            var condition = new FilterCondition { LogicType = FilterLogicType.And, SubFilterConditions = new List<FilterCondition>() };
            foreach (DataGridViewRow row in _grid.Rows)
            {
                var field = _fields.FirstOrDefault(f => f.DisplayName == row.Cells[0].Value as string);
                // The new-row line and rows with no field chosen are skipped, together with any
                // value typed in them.
                if (row.IsNewRow || field == null) continue;
                // A blank comparison cell counts as Equal.
                var compare = FilterCompareType.Like.ToString().Equals(row.Cells[1].Value as string) ? FilterCompareType.Like : FilterCompareType.Equal;
                // A blank value becomes an empty string, so the row still yields a condition.
                condition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition(field.FieldName, Convert.ToString(row.Cells[2].Value) ?? "", compare, FilterLogicType.And));
            }
            // With no usable rows this is an And condition with an empty sub-list, not null.
            return condition;
        }
    }
}
