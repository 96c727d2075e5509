/*
 * Builds a row of up to four drop-down lists that walk a tree of CascadingMenuNode items, where
 * choosing a node with children fills and reveals the next list. Every list starts with a shared
 * placeholder node whose Level is 0, and selecting it hides all deeper lists. The Value setter
 * splits a path string and selects the matching nodes level by level through SetValueToCombox. The
 * getter joins the selected Values back with SplitKey. DisplayLevel alone decides how many columns
 * are shown and how wide they are.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using SignIn.Entity;
using SignIn.Framework.Resource;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    ///功能：级联菜单
    /// </summary>
    public class CascadingComboBox : UserControl
    {
        /// <summary>
        /// Reading rebuilds the path from the combo boxes on every call. Writing reselects the
        /// lists from the string, so nodes with Values A and B round-trip as "A - B".
        /// </summary>
        public string Value
        {
            get { return GetValue(); }
            set { _value = value; SetValue(value); }
        }

        /// <summary>
        /// A null list becomes an empty one, leaving only the placeholder. SetValue with an empty
        /// string then shows just the first list with the placeholder selected.
        /// </summary>
        public CascadingComboBox(List<CascadingMenuNode> nodes)
        {
            this._nodes = nodes ?? new List<CascadingMenuNode>();
            Size = new Size(100, 30);
            BuildLayout();
            SetValue(string.Empty);
        }

        /// <summary>
        /// 构造子控件
        /// </summary>
        void BuildLayout()
        {
            var control = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                Margin = new Padding(0),
                ColumnCount = 4,
                RowCount = 1
            };
            // Percent columns share space in proportion to their widths, so 100/0/0/0 gives the
            // whole row to the first list until DisplayLevel resizes them.
            control.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            control.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 0));
            control.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 0));
            control.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 0));
            control.BorderStyle = BorderStyle.FixedSingle;

            // Only the first list is bound to the root nodes; the others hold just the placeholder
            // until a parent selection fills them. Tag holds the 1-based level.
            _firstComboBox = BuildComboBox(_nodes);
            _firstComboBox.Tag = 1;
            control.Controls.Add(_firstComboBox, 0, 0);
            _secondComboBox = BuildComboBox(null);
            _secondComboBox.Visible = false;
            _secondComboBox.Tag = 2;
            control.Controls.Add(_secondComboBox, 1, 0);
            _thirdComboBox = BuildComboBox(null);
            _thirdComboBox.Visible = false;
            _thirdComboBox.Tag = 3;
            control.Controls.Add(_thirdComboBox, 2, 0);
            _fourthComboBox = BuildComboBox(null);
            _fourthComboBox.Visible = false;
            _fourthComboBox.Tag = 4;
            control.Controls.Add(_fourthComboBox, 3, 0);
            _tableLayoutPanel = control;
            this.Controls.Add(_tableLayoutPanel);
        }

        /// <summary>
        /// 创建comboBox
        /// </summary>
        /// <returns>控件实例</returns>
        ComboBox BuildComboBox(List<CascadingMenuNode> nodes)
        {
            var control = new ComboBox
            {
                Margin = new Padding(0),
                DropDownStyle = ComboBoxStyle.DropDownList,
                FlatStyle = FlatStyle.Flat
            };
            // The copy lets the placeholder be inserted at index 0 without changing the caller's
            // list.
            List<CascadingMenuNode> list = new List<CascadingMenuNode>(nodes ?? new List<CascadingMenuNode>());
            list.Insert(0, _unselectNode);
            control.DisplayMember = "Value";
            control.ValueMember = "Name";
            control.DataSource = list;
            control.Dock = DockStyle.Fill;
            control.DropDown += cb_DropDown;
            control.SelectedIndexChanged -= cb_SelectedIndexChanged;
            // The handler is attached only after DataSource is set, so the initial binding never
            // runs the cascade logic before Tag and _tableLayoutPanel are assigned.
            control.SelectedIndexChanged += cb_SelectedIndexChanged;
            return control;
        }

        void cb_DropDown(object sender, EventArgs e)
        {
            ComboBox control = (ComboBox)sender;
            SetComboBoxDropDownWidth(control, control.DataSource as List<CascadingMenuNode>);
        }

        /// <summary>
        /// Widens the drop-down to the widest measured item text. It only grows, never shrinks, and
        /// does nothing for a null or empty list.
        /// </summary>
        void SetComboBoxDropDownWidth(ComboBox cb, List<CascadingMenuNode> list)
        {
            if (list != null && list.Any() && cb != null)
            {
                int width = cb.DropDownWidth;
                foreach (CascadingMenuNode node in list)
                {
                    int textWidth = TextRenderer.MeasureText(node.Value, cb.Font).Width;
                    width = textWidth > width ? textWidth : width;
                }
                if (width > cb.DropDownWidth)
                {
                    cb.DropDownWidth = width;
                }
            }
        }

        /// <summary>
        /// 选择事件
        /// </summary>
        void cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            var node = cb.SelectedItem as CascadingMenuNode;
            // The 1-based level equals the zero-based column of the next list.
            var level = (int)cb.Tag;
            // The placeholder has Level 0, so choosing it, or a node without children, falls
            // through to DisplayLevel(level) and hides every deeper list.
            if (node != null && node.Level > 0)
            {
                _toolTip.SetToolTip(cb, SR.GetResource(node.Value));
                if (node.Children != null)
                {
                    // For the fourth list there is no column 4, so this lookup returns null and
                    // DisplayLevel(5) is ignored by its range check.
                    var combox = _tableLayoutPanel.GetControlFromPosition(level, 0) as ComboBox;
                    if (combox != null)
                    {
                        // The next list gets a fresh copy of the children with the placeholder at
                        // index 0.
                        var children = new List<CascadingMenuNode>(node.Children);
                        children.Insert(0, _unselectNode);
                        combox.DataSource = children;
                    }
                    DisplayLevel(level + 1);
                    return;
                }
            }
            DisplayLevel(level);
        }

        private void SetValue(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                // Splitting on the trimmed key "-" leaves spaces around the segments: "A - B"
                // gives "A " and " B", and SetValueToCombox trims both sides before comparing.
                // More than four segments makes DisplayLevel return without changing the layout.
                string[] segments = value.Split(new string[] { SplitKey.Trim() }, StringSplitOptions.None);

                if (segments.Length > 0)
                {
                    var queue = new Queue<string>(segments);
                    var level = 0;
                    SetValueToCombox(_nodes, queue, ref level);
                    DisplayLevel(segments.Length);
                    return;
                }
            }
            // Null or empty input shows only the first list and selects its placeholder.
            DisplayLevel(1);
            _firstComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Null, empty and whitespace-only strings all become empty, so they compare equal.
        /// </summary>
        private String GetSafeTrimStringValue(string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                return value.Trim();
            }
            return string.Empty;
        }

        /// <summary>
        /// Rebinds the list in column level to the nodes plus the placeholder. It then selects the
        /// node whose trimmed Value matches the next queued segment and recurses into that node's
        /// children at the next column. The walk stops when the queue is empty, the column does not
        /// exist, no node matches (the placeholder is selected), or the match has no children.
        /// </summary>
        private void SetValueToCombox(List<CascadingMenuNode> nodes, Queue<string> queue, ref int level)
        {
            var comboBox = _tableLayoutPanel.GetControlFromPosition(level, 0) as ComboBox;
            if (comboBox != null && queue.Any())
            {
                // The handler is detached so these programmatic selections do not rebind the next
                // list or change visibility mid-walk. It is reattached below even when nothing
                // matched.
                comboBox.SelectedIndexChanged -= cb_SelectedIndexChanged;

                List<CascadingMenuNode> list = new List<CascadingMenuNode>(nodes);
                list.Insert(0, _unselectNode);
                comboBox.DataSource = list;

                var firstValue = queue.Dequeue();
                var firstNode = nodes.FirstOrDefault(t => GetSafeTrimStringValue(t.Value) == GetSafeTrimStringValue(firstValue));
                if (firstNode != null)
                {
                    comboBox.SelectedItem = firstNode;
                    _toolTip.SetToolTip(comboBox, SR.GetResource(firstNode.Value));
                    level++;
                    if (firstNode.Children != null && firstNode.Children.Any())
                    {
                        SetValueToCombox(firstNode.Children, queue, ref level);
                    }
                }
                else
                {
                    comboBox.SelectedIndex = 0;
                }
                comboBox.SelectedIndexChanged += cb_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Walks the lists from left to right, joining the selected Values with " - ". It stops at
        /// the first list that is hidden, has no selection, or shows the placeholder: A, then B,
        /// then the placeholder gives "A - B".
        /// </summary>
        String GetValue()
        {
            var builder = new StringBuilder();
            if (_firstComboBox.SelectedIndex > -1)
            {
                var node = _firstComboBox.SelectedItem as CascadingMenuNode;
                if (node != null && node.Name != _unselectNode.Name)
                {
                    builder.Append(node.Value);
                    if (_secondComboBox.Visible && _secondComboBox.SelectedIndex > -1)
                    {
                        var node1 = _secondComboBox.SelectedItem as CascadingMenuNode;
                        if (node1 != null && node1.Name != _unselectNode.Name)
                        {
                            builder.Append(SplitKey + node1.Value);
                            if (_thirdComboBox.Visible && _thirdComboBox.SelectedIndex > -1)
                            {
                                var node2 = _thirdComboBox.SelectedItem as CascadingMenuNode;
                                if (node2 != null && node2.Name != _unselectNode.Name)
                                {
                                    builder.Append(SplitKey + node2.Value);
                                    if (_fourthComboBox.Visible && _firstComboBox.SelectedIndex > -1)
                                    {
                                        var node3 = _fourthComboBox.SelectedItem as CascadingMenuNode;
                                        if (node3 != null && node3.Name != _unselectNode.Name)
                                        {
                                            builder.Append(SplitKey + node3.Value);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Shows the first level columns and hides the rest. Values outside 1 to 4 are ignored.
        /// </summary>
        void DisplayLevel(int level)
        {
            if (level < 1 || level > 4)
            {
                return;
            }
            foreach (Control item in _tableLayoutPanel.Controls)
            {
                item.Visible = true;
            }
            // Hidden columns get width 0 so they take no space.
            for (int i = _tableLayoutPanel.ColumnCount - 1; i >= level; i--)
            {
                _tableLayoutPanel.GetControlFromPosition(i, 0).Visible = false;
                _tableLayoutPanel.ColumnStyles[i].Width = 0;
                _tableLayoutPanel.ColumnStyles[i].SizeType = SizeType.Percent;
            }
            // Controls.Count is 4, so level 1 gives 100/3 = 33, level 2 gives 50 and level 3 gives
            // 100. Level 4 would divide by zero and uses 4 instead, giving 25. Every visible
            // column gets the same percentage, so they share the row equally.
            var divisor = _tableLayoutPanel.Controls.Count - level;
            divisor = divisor == 0 ? 4 : divisor;
            var width = 100 / divisor;
            for (int i = 0; i < level; i++)
            {
                _tableLayoutPanel.ColumnStyles[i].Width = width;
                _tableLayoutPanel.ColumnStyles[i].SizeType = SizeType.Percent;
            }
        }

        /// <summary>
        /// 嵌套菜单的节点列表
        /// </summary>
        private readonly List<CascadingMenuNode> _nodes;

        /// <summary>
        /// 未选择列表项的值
        /// </summary>
        const string UnselectedValue = "__!@##$%^&*()*&^%$##@!__";

        #region 子控件

        /// <summary>
        /// 一级菜单
        /// </summary>
        ComboBox _firstComboBox;

        /// <summary>
        /// 二级菜单
        /// </summary>
        ComboBox _secondComboBox;

        /// <summary>
        /// 三级菜单
        /// </summary>
        ComboBox _thirdComboBox;

        /// <summary>
        /// 四级菜单
        /// </summary>
        ComboBox _fourthComboBox;

        /// <summary>
        /// 布局容器
        /// </summary>
        TableLayoutPanel _tableLayoutPanel;

        /// <summary>
        /// 提示
        /// </summary>
        readonly ToolTip _toolTip = new ToolTip();

        /// <summary>
        /// 未选择的节点
        /// </summary>
        readonly CascadingMenuNode _unselectNode = new CascadingMenuNode()
        {
            Level = 0,
            Name = UnselectedValue,
            Value = SR.GetResource(" 请选择 ")
        };

        #endregion

        #region 值管理

        /// <summary>
        /// 级联菜单的值
        /// </summary>
        string _value;

        /// <summary>
        /// 菜单分隔符
        /// </summary>
        const string SplitKey = " - ";

        #endregion
    }
}
