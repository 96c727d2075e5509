/*
 * A user control that lists sign-in spots from a caller-supplied list, narrows them by a type
 * drop-down and a search text, and reports a row click as a selection change or an edit-column
 * click as an edit request. OnLoad sets the drop-down to its first item, which raises
 * SelectedIndexChanged and so performs the first bind. Every refresh runs RefreshDisplaySpots,
 * which filters by type, then by search text, then rebuilds the rows in BindData. Each row's Tag
 * holds its CLSpot, which the click handler reads back.
 */
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.EventAuth;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Resource;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ScanSpotType = SignIn.Common.Enums.HYEnum.ScanSpotType;

namespace SignIn.Components.UserRegion.SignInRegion
{
    /// <summary>
    /// 签到点选择列表DataGridView视图
    /// </summary>
    public partial class UcSelectSpotView : UcBase
    {
        /// <summary>
        /// Unfiltered source list, kept by reference and never modified here. Every refresh filters
        /// from it.
        /// </summary>
        private readonly List<CLSpot> _spots;
        /// <summary>
        /// Controls two things: whether BindData adds an edit image cell, and whether CellClick
        /// treats column index 2 as the edit button. When false, OnLoad removes that column.
        /// </summary>
        private readonly bool _supportEdit;
        /// <summary>
        /// The constructor writes this field directly, so the last selected spot raises no
        /// SelectedSpotChanged. BindData uses it only to preselect the row with the same SpotId.
        /// </summary>
        private CLSpot _selectedSpot;
        private CLSpot _editSpot;

        /// <summary>
        /// Selected Spot
        /// </summary>
        public CLSpot SelectedSpot
        {
            get { return _selectedSpot; }
            private set
            {
                // No equality check. Reselecting the same spot still raises the event; only null
                // to null stays silent.
                var oldSpot = _selectedSpot;
                _selectedSpot = value;
                if (oldSpot != null || value != null)
                    OnSelectedSpotChanged(new SelectedSpotChangedEventArgs(oldSpot, value));
            }
        }

        public event EventHandler<SelectedSpotChangedEventArgs> SelectedSpotChanged;

        protected virtual void OnSelectedSpotChanged(SelectedSpotChangedEventArgs e)
        {
            EventHandler<SelectedSpotChangedEventArgs> handler = SelectedSpotChanged;
            if (handler != null) handler(this, e);
        }

        public event EventHandler EditingSpotChanged;

        public CLSpot EditSpot
        {
            get { return _editSpot; }
            private set
            {
                // Raises the event on every non-null assignment, including the same spot again, so
                // each edit click notifies listeners. Assigning null is silent.
                _editSpot = value;
                if (value != null)
                    OnEditingSpotChanged(new EventArgs());
            }
        }

        protected virtual void OnEditingSpotChanged(EventArgs e)
        {
            EventHandler handler = EditingSpotChanged;
            if (handler != null) handler(this, e);
        }

        public UcSelectSpotView(List<CLSpot> allSpots, bool supportEdit = false, CLSpot lastSelectSpot = null)
        {
            // A null list is rejected. An empty list is allowed and simply shows no rows.
            if (allSpots == null)
                throw new ArgumentNullException(nameof(allSpots));
            _spots = allSpots;
            _selectedSpot = lastSelectSpot;
            _supportEdit = supportEdit;

            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!_supportEdit)
            {
                // Drops the third column, Edit, and gives its space to the name column. BindData
                // resizes the last column anyway.
                dataGridViewSpotList.Columns.RemoveAt(2);
                dataGridViewSpotList.Columns[1].Width += 50;
            }

            // The drop-down starts with no selection, so this assignment fires
            // SelectedIndexChanged and the first bind. It must come after the column removal so
            // that rows match the column count.
            cbSpotType.SelectedIndex = 0; //默认选择全部类型；
        }

        private void BindData(List<CLSpot> spots)
        {
            dataGridViewSpotList.Rows.Clear();
            // Stays -1 when no bound spot matches the current selection, and then no row is
            // preselected.
            int selectedIndex = -1;
            for (int i = 0; i < spots.Count; i++)
            {
                if (SelectedSpot != null && spots[i].SpotId == SelectedSpot.SpotId)
                    selectedIndex = i;
                var row = new List<object>();
                row.Add(GetSpotIcon(spots[i]));
                row.Add(spots[i].Title);
                if (_supportEdit)
                {
                    row.Add(Properties.Resources.SignIn_SpotList_EditSpot);
                }

                dataGridViewSpotList.Rows.Add(row.ToArray());
                // Rows[i] is the row just added, because the grid was cleared, rows are appended
                // in order and AllowUserToAddRows is false.
                dataGridViewSpotList.Rows[i].Tag = spots[i];
            }
            if (selectedIndex > -1)
            {
                dataGridViewSpotList.Rows[selectedIndex].Selected = true;
            }

            // Makes the last column fill the remaining width. Example at the designer size, with
            // edit: 496 - (80 + 350) = 66 px for Edit. Without edit, SpotName gets 496 - 80 = 416.
            int lastColIndex = dataGridViewSpotList.Columns.Count - 1;
            int widthExceptLastCol = 0;
            for (int i = 0; i < lastColIndex; i++)
            {
                widthExceptLastCol += dataGridViewSpotList.Columns[i].Width;
            }
            
            // With 48 px rows in a 176 px grid, three rows (144 px) fit, but a fourth (192 px)
            // brings the vertical scrollbar. Its width is taken from the last column.
            if (dataGridViewSpotList.Rows.Count > 3)
            {
                dataGridViewSpotList.Columns[lastColIndex].Width = dataGridViewSpotList.Width - widthExceptLastCol - SystemInformation.HorizontalScrollBarArrowWidth;
            }
            else
            {
                dataGridViewSpotList.Columns[lastColIndex].Width = dataGridViewSpotList.Width - widthExceptLastCol;
            }
        }

        /// <summary>
        /// ChildSpot and ChildSpotZone share one icon. RegisterSpot and any other type fall through
        /// to the default icon.
        /// </summary>
        private System.Drawing.Bitmap GetSpotIcon(CLSpot spot)
        {
            if (spot.SpotType == ScanSpotType.ChildSpot || spot.SpotType == ScanSpotType.ChildSpotZone)
                return Properties.Resources.SignIn_NumSpot;
            if (spot.SpotType == ScanSpotType.StayRoom)
                return Properties.Resources.Spot_DistributeRoom;
            if (spot.SpotType == ScanSpotType.PickUpSpot)
                return Properties.Resources.Spot_Pickup;

            return Properties.Resources.SignIn_Spot;
        }

        #region search input & spot type
        // spot Type Changed
        private void cbSpotType_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshDisplaySpots();
        }

        // Input Search KEY
        private void tbSearchInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Deferred so the filter reads the text after the key has been applied.
            BeginInvoke((MethodInvoker)RefreshDisplaySpots);
        }

        private void lblSearch_Click(object sender, EventArgs e)
        {
            RefreshDisplaySpots();
        }

        /// <summary>
        /// The case numbers follow the order of the five items added to cbSpotType, so reordering
        /// those items needs the same change here. Index 0, or -1 with no selection, returns an
        /// unfiltered copy.
        /// </summary>
        private List<CLSpot> FilterBySpotType(List<CLSpot> spots)
        {
            switch (cbSpotType.SelectedIndex)
            {
                case 1:
                    return spots.Where(t => t.SpotType == ScanSpotType.RegisterSpot).ToList();
                case 2:
                    return spots.Where(t => t.SpotType == ScanSpotType.ChildSpot || t.SpotType == ScanSpotType.ChildSpotZone).ToList();
                case 3:
                    return spots.Where(t => t.SpotType == ScanSpotType.StayRoom).ToList();
                case 4:
                    return spots.Where(t => t.SpotType == ScanSpotType.PickUpSpot).ToList();
                default :
                    return spots.ToList();
            }
        }

        /// <summary>
        /// Uses a plain case-sensitive substring match against Title, Names or Address, skipping
        /// null or empty fields. Empty search text returns a copy of the input.
        /// </summary>
        private List<CLSpot> FilterBySearchKey(List<CLSpot> spots)
        {
            if (!string.IsNullOrEmpty(tbSearchInput.Text))
            {
                var key = tbSearchInput.Text;
                return spots.Where(t => 
                    (!string.IsNullOrEmpty(t.Title) && t.Title.Contains(key)) ||
                    (!string.IsNullOrEmpty(t.Names) && t.Names.Contains(key)) ||
                    (!string.IsNullOrEmpty(t.Address) && t.Address.Contains(key))).ToList();
            }
            return spots.ToList();
        }

        private void RefreshDisplaySpots()
        {
            var spots = FilterBySpotType(_spots);
            spots = FilterBySearchKey(spots);
            BindData(spots);
        }

        #endregion

        #region Cell Click

        private void dataGridViewSpotList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the hidden column-header row arrive as index -1 and are ignored.
            if (e.RowIndex <= -1) return;

            CLSpot clickedSpot = (CLSpot)dataGridViewSpotList.Rows[e.RowIndex].Tag;

            var currentSelectSpot = SelectedSpot;

            // 被点击了编辑按钮
            if (_supportEdit && e.ColumnIndex == 2)
            {
                // The permission check runs before any selection state is touched.
                UserAuthorizeChecker.CheckUserAction(OtherAdminRole.SetSpot.ToString(), SR.GetResource("设置签到点"));
                // 判断当前编辑的签到点是否是正选中的签到点，如果不是直接在列表表格中将正在编辑的行标为选中状态
                if (currentSelectSpot == null || clickedSpot.SpotId != currentSelectSpot.SpotId)
                {
                    dataGridViewSpotList.Rows[e.RowIndex].Selected = false;
                    for (int i = 0; currentSelectSpot != null && i < dataGridViewSpotList.Rows.Count; i++)
                    {
                        if (i != e.RowIndex)
                        {
                            if (((CLSpot)dataGridViewSpotList.Rows[i].Tag).SpotId == currentSelectSpot.SpotId)
                            {
                                dataGridViewSpotList.Rows[i].Selected = true;
                                break;
                            }
                        }
                    }
                }
                EditSpot = clickedSpot;

                // Returns so that an edit click never falls through to the selection path below.
                return;
            }

            // 被点击了行
            if (clickedSpot.SpotType == ScanSpotType.StayRoom)
            {
                // Room-assignment spots need this extra permission check before the common sign-in
                // check.
                UserAuthorizeChecker.CheckUserAction("RoomAssignments", SR.GetResource("分配房间"));
            }
            UserAuthorizeChecker.CheckUserAction(OtherAdminRole.ExecSignIn.ToString(), SR.GetResource("执行签到"));
            // Assigned last, after both permission checks.
            SelectedSpot = clickedSpot;
        }

        #endregion

        private void dataGridViewSpotList_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                // Hover highlight. Header or row-header cells report -1 and are skipped.
                this.dataGridViewSpotList.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            }
        }

        private void dataGridViewSpotList_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                // Restores White, the same back color the row template uses.
                this.dataGridViewSpotList.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.White;
            }
        }
    }
}
