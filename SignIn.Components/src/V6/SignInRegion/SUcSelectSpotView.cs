/*
 * Shows the spot list handed to the constructor, filtered by one of four type tabs and by the
 * search box text, and lets the user pick a spot or, when editing is enabled, ask to edit one. A
 * tab label click or a change to the search text runs RefreshDisplaySpots, which filters by the
 * Selected flag of the round panels, then by search key, then sorts and rebuilds the grid in
 * BindData. Clicking a row sets SelectedSpot and raises SelectedSpotChanged. Clicking the third
 * column in edit mode sets EditSpot and raises EditingSpotChanged. OnLoad picks the first tab from
 * the type of the previously selected spot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Components.BaseControls;
using SignIn.Components.Properties;
using SignIn.Entity;
using ApplicationFramework = SignIn.Framework.ApplicationFramework;
using SignIn.Framework.EventArgs;
using SignIn.Framework.EventAuth;
using SignIn.Framework.Resource;
using ScanSpotType = SignIn.Common.Enums.HYEnum.ScanSpotType;

namespace SignIn.Components.V6.SignInRegion
{
    public partial class SUcSelectSpotView : UserRegion.UcBase
    {
        /// <summary>
        /// The full list given to the constructor; every refresh filters from it and nothing here
        /// adds to or removes from it.
        /// </summary>
        private readonly List<CLSpot> _spots;
        /// <summary>
        /// Decides what the third column holds: the edit icon when true, or a placeholder that
        /// turns into a check mark on the clicked row when false.
        /// </summary>
        private readonly bool _supportEdit;

        /// <summary>
        /// Created on first use and then shared by every cell that needs a blank image.
        /// </summary>
        private Bitmap _emptyImage;
        /// <summary>
        /// May be set from the constructor without raising SelectedSpotChanged, and it is not
        /// cleared when filtering hides that spot.
        /// </summary>
        private CLSpot _selectedSpot;
        private CLSpot _editSpot;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="allSpots">全部机器列表</param>
        /// <param name="supportEdit">是否支持编辑</param>
        /// <param name="lastSelectSpot">上次选择的签到点</param>
        public SUcSelectSpotView(List<CLSpot> allSpots, bool supportEdit = false, CLSpot lastSelectSpot = null)
        {
            // An empty list is accepted and simply gives an empty grid.
            if (allSpots == null) throw new ArgumentNullException("allSpots");
            _spots = allSpots;
            _selectedSpot = lastSelectSpot;
            _supportEdit = supportEdit;

            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The registration tab is the default; types not matched below, such as NormalSign or
            // VIPCount, keep it.
            var tag = this.lblReg;
            if (_selectedSpot != null)
            {
                switch (_selectedSpot.SpotType)
                {
                    case ScanSpotType.CountEvent:
                        tag = this.lblCount;
                        break;
                    case ScanSpotType.HotelAdministration:
                        tag = this.lblRoom;
                        break;
                    case ScanSpotType.Pickup:
                        tag = this.lblPickup;
                        break;
                }
            }
            // Reuses the label click handler so the first tab selection, its styling and the first
            // BindData follow the same path as a user click.
            this.lblReg_Click(tag, e);
        }

        /// <summary>
        /// 绑定数据到列表
        /// </summary>
        /// <param name="spots"></param>
        private void BindData(List<CLSpot> spots)
        {
            // Rows are rebuilt on every call. index records the displayed row whose SpotId matches
            // SelectedSpot; with duplicate ids the last match wins.
            dataGridViewSpotList.Rows.Clear();
            var index = -1;
            for (var i = 0; i < spots.Count; i++)
            {
                if (SelectedSpot != null &&
                    spots[i].SpotId == SelectedSpot.SpotId) { index = i; }
                // Values follow the column order icon, title, third column. Rebuilding resets any
                // check mark from an earlier click.
                var newRow = new List<object>();
                newRow.Add(GetSpotIcon(spots[i]));
                newRow.Add(spots[i].Title);
                if (_supportEdit)
                {
                    newRow.Add(Resources.SignIn_SpotList_EditSpot);
                }
                else
                {
                    newRow.Add(GetEmptyImage());
                }
                dataGridViewSpotList.Rows.Add(newRow.ToArray());
                // CellClick reads the spot back from Tag. Rows[i] lines up with spots[i] because
                // the grid was cleared and filled in order.
                dataGridViewSpotList.Rows[i].Tag = spots[i];
            }
            //调整名称列的宽度以适应滚动条的显示状态
            int otherColumnsWidth = 0;
            // At designed sizes this sums the icon and edit columns, 40 + 50 = 90.
            for (int i = 0; i < dataGridViewSpotList.Columns.Count; i++)
            {
                if (i != SpotName.Index)
                {
                    otherColumnsWidth += dataGridViewSpotList.Columns[i].Width;
                }
            }
            // Eight rows of 41 px need 328 px, more than the designed 323 px grid height, so a
            // vertical scroll bar appears. In that case the name column gives up that much width,
            // e.g. 578 - 90 - arrow width.
            if (dataGridViewSpotList.Rows.Count > 7)
            {
                SpotName.Width = dataGridViewSpotList.Width - otherColumnsWidth - SystemInformation.HorizontalScrollBarArrowWidth;
            }
            else
            {
                SpotName.Width = dataGridViewSpotList.Width - otherColumnsWidth;
            }

            // Prevents the grid's default first-row selection from looking like a choice; only the
            // row matching SelectedSpot is highlighted.
            dataGridViewSpotList.ClearSelection();
            if (index > -1)
            {
                dataGridViewSpotList.Rows[index].Selected = true;
                // Setting CurrentCell also scrolls the preselected row into view.
                dataGridViewSpotList.CurrentCell = dataGridViewSpotList.Rows[index].Cells[0];
            }
        }

        /// <summary>
        /// 获取用于占位的空白图片
        /// </summary>
        /// <returns></returns>
        private Bitmap GetEmptyImage()
        {
            if (_emptyImage == null)
            {
                // At designed sizes this is a blank 40 × 41 bitmap. It keeps image cells from
                // being left without an image.
                _emptyImage = new Bitmap(dataGridViewSpotList.Columns[0].Width, dataGridViewSpotList.RowTemplate.Height);
            }
            return _emptyImage;
        }

        /// <summary>
        /// 获取签到点图标
        /// </summary>
        /// <param name="spot"></param>
        /// <returns></returns>
        private Bitmap GetSpotIcon(CLSpot spot)
        {
            // Only NormalSign spots with SpotAction of 3 or more get the print icon; all other
            // spots get the placeholder.
            if (spot.SpotType == ScanSpotType.NormalSign && spot.SpotAction >= 3)
            {
                return Resources.SpotList_print;
            }
            return GetEmptyImage();
        }

        private void lblSearch_Click(object sender, EventArgs e)
        {
            this.RefreshDisplaySpots();
        }

        /// <summary>
        /// 根据签到点类型进行筛选
        /// </summary>
        /// <param name="spots"></param>
        /// <returns></returns>
        private List<CLSpot> FilterBySpotType(List<CLSpot> spots)
        {
            // Exactly one panel is selected after lblReg_Click. If none is selected, the
            // NormalSign branch is used. The count tab covers both CountEvent and VIPCount.
            if (roundPanelCount.Selected)
            {
                return spots.Where(t => t.SpotType == ScanSpotType.CountEvent ||
                                        t.SpotType == ScanSpotType.VIPCount).ToList();
            }
            else if (roundPanelRoom.Selected)
            {
                return spots.Where(t => t.SpotType == ScanSpotType.HotelAdministration).ToList();
            }
            else if (roundPanelPickup.Selected)
            {
                return spots.Where(t => t.SpotType == ScanSpotType.Pickup).ToList();
            }
            else
            {
                return spots.Where(t => t.SpotType == ScanSpotType.NormalSign).ToList();
            }
        }

        /// <summary>
        /// 根据搜索关键字进行筛选
        /// </summary>
        /// <param name="spots"></param>
        /// <returns></returns>
        private List<CLSpot> FilterBySearchKey(List<CLSpot> spots)
        {
            // Empty text means no search filter. Otherwise a case-sensitive substring match on
            // Title, Names or Address is used, and null or empty fields never match.
            if (!string.IsNullOrEmpty(this.tbSearchInput.Text))
            {
                var key = this.tbSearchInput.Text;
                return spots.Where(t => (!string.IsNullOrEmpty(t.Title) && t.Title.Contains(key))
                                        || (!string.IsNullOrEmpty(t.Names) && t.Names.Contains(key))
                                        || (!string.IsNullOrEmpty(t.Address) && t.Address.Contains(key)))
                                        .ToList();
            }
            // A copy is returned here too, so callers always get a new list.
            return spots.ToList();
        }

        /// <summary>
        /// 刷新
        /// </summary>
        private void RefreshDisplaySpots()
        {
            // Sorting by SpotId gives a stable display order whatever order the input list has.
            var spots = FilterBySpotType(_spots);

            spots = FilterBySearchKey(spots);

            BindData(spots.OrderBy(t => t.SpotId).ToList());
        }

        /// <summary>
        /// 表格行的选择发生变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewSpotList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 is the header row and is ignored.
            if (e.RowIndex > -1)
            {
                var rowSelectSpot = (CLSpot)dataGridViewSpotList.Rows[e.RowIndex].Tag;
                // Column 2 is the Edit column. In edit mode a click there goes to editing only and
                // leaves the selection unchanged. EditSpot is assigned only after the
                // authorization check returns.
                if (_supportEdit && e.ColumnIndex == 2)
                {
                    UserAuthorizeChecker.CheckUserAction(OtherAdminRole.Default.ToString(),
                                                        SR.GetResource("设置签到点"));
                    this.EditSpot = rowSelectSpot;
                }
                else
                {
                    // Every row is visited, so exactly one row stays selected. Without edit mode
                    // the third column works as a check mark, set on the clicked row and blanked
                    // on all others.
                    for (int i = 0; i < dataGridViewSpotList.Rows.Count; i++)
                    {
                        if (i == e.RowIndex)
                        {
                            dataGridViewSpotList.Rows[i].Selected = true;
                            if (!_supportEdit)
                            {
                                dataGridViewSpotList.Rows[i].Cells[2].Value = Resources.icon_ok_20x20;
                            }
                            var curSpot = (CLSpot)dataGridViewSpotList.Rows[i].Tag;
                            // Assigned even when the same spot is clicked again, which raises
                            // SelectedSpotChanged again.
                            SelectedSpot = curSpot;
                        }
                        else
                        {
                            dataGridViewSpotList.Rows[i].Selected = false;
                            if (!_supportEdit)
                            {
                                dataGridViewSpotList.Rows[i].Cells[2].Value = GetEmptyImage();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 被选择的签到点(只读，通过表格操作修改)
        /// </summary>
        [Browsable(false)]
        public CLSpot SelectedSpot
        {
            get { return _selectedSpot; }
            private set
            {
                var oldValue = _selectedSpot;
                _selectedSpot = value;
                // The event is skipped only when both values are null. Re-setting the same spot
                // still raises it, e.g. old A and new A.
                if (!(oldValue == null && value == null))
                {
                    OnSelectedSpotChanged(new SelectedSpotChangedEventArgs(oldValue, value));
                }
            }
        }

        /// <summary>
        /// 被选择的签到点发生改变
        /// </summary>
        public event EventHandler<SelectedSpotChangedEventArgs> SelectedSpotChanged;
        /// <summary>
        /// 被选择的签到点发生改变事件
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnSelectedSpotChanged(SelectedSpotChangedEventArgs e)
        {
            if (SelectedSpotChanged != null)
            {
                this.SelectedSpotChanged(this, e);
            }
        }

        /// <summary>
        /// 正在编辑的签到点变更事件
        /// </summary>
        public event EventHandler EditingSpotChanged;
        /// <summary>
        /// 正在编辑的签到点(只读，设置签到点时触发)
        /// </summary>
        [Browsable(false)]
        public CLSpot EditSpot
        {
            get { return _editSpot; }
            private set
            {
                _editSpot = value;
                // Any non-null assignment raises the event, including the same spot twice. Null
                // never does.
                if (value != null)
                {
                    OnEditingSpotChanged(new EventArgs());
                }
            }
        }
        /// <summary>
        /// 正在编辑的签到点变更事件
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnEditingSpotChanged(EventArgs e)
        {
            if (EditingSpotChanged != null)
            {
                this.EditingSpotChanged(this, e);
            }
        }
        private void dataGridViewSpotList_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Negative indices mean header cells. Hover tints the row gray, and leaving restores
            // white.
            if (e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                dataGridViewSpotList.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(238, 238, 238);
            }
        }

        private void dataGridViewSpotList_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                dataGridViewSpotList.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
            }
        }

        /// <summary>
        /// 选择签到点类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblReg_Click(object sender, EventArgs e)
        {
            // All four tab labels share this handler. The parent RoundPanel of the sender becomes
            // the only selected panel, and each selection raises SelectStateChanged for styling
            // before the list is refreshed.
            if (sender!=null && sender is Label)
            {
                this.roundPanelCount.Selected = false;
                this.roundPanelPickup.Selected = false;
                this.roundPanelReg.Selected = false;
                this.roundPanelRoom.Selected = false;
                var panel = ((Label)sender).Parent as RoundPanel;
                if (panel != null)
                {
                    panel.Selected = true;
                }
                this.RefreshDisplaySpots();
            }
        }

        private void roundPanelReg_SelectStateChanged(object sender, SelectStateChangedEventArgs e)
        {
            // All four panels share this handler and react only when a panel becomes selected.
            // Every tab is reset to the plain colors, then the sender is painted red. Controls[0]
            // is the panel's single label.
            if (e.Selected)
            {
                var selectedPanel = sender as RoundPanel;
                if (selectedPanel != null)
                {
                    this.roundPanelReg.BackColor = SystemColors.Window;
                    this.roundPanelRoom.BackColor = SystemColors.Window;
                    this.roundPanelCount.BackColor = SystemColors.Window;
                    this.roundPanelPickup.BackColor = SystemColors.Window;
                    this.lblReg.ForeColor = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultForeColor;
                    this.lblRoom.ForeColor = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultForeColor;
                    this.lblCount.ForeColor = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultForeColor;
                    this.lblPickup.ForeColor = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultForeColor;
                    selectedPanel.BackColor = Color.FromArgb(255, 63, 63);
                    var labelForeColorControl = selectedPanel.Controls[0] as Label;
                    if (labelForeColorControl != null)
                    {
                        labelForeColorControl.ForeColor = Color.White;
                    }
                }
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Focus moves to the grid only when its rows overflow it, e.g. 8 × 41 = 328 > 323.
            // Then the wheel scrolls the list even while the search box has focus.
            if (dataGridViewSpotList.Rows.Count * dataGridViewSpotList.RowTemplate.Height > dataGridViewSpotList.Height
                && !dataGridViewSpotList.Focused)
            {
                dataGridViewSpotList.Focus();
            }
        }

        private void tbSearchInput_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke filters and rebinds the whole list again.
            this.RefreshDisplaySpots();
        }
    }
}
