/*
 * Shows the sign-in spots in a check-box grid, narrowed by the group picked in an embedded spot
 * group view, and returns the ticked ones. The constructor copies the given spots sorted by id.
 * Each group change, and the form's Load, rebuilds the grid rows and stores each spot in its row's
 * Tag. Confirming reads column 0 of every row; if at least one is ticked, the spots go into
 * SelectedSpots and the dialog closes with OK, while both cancel buttons close with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Components.BaseControls;
using SignIn.Components.UserRegion.SpotGroup;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Framework.Resource;

namespace SignIn.Components.ChestCardDesigner
{
    public partial class FrmSelectApplySpots : RoundForm
    {
        public FrmSelectApplySpots(IList<CLSpot> allSpots)
        {
            // Null is rejected before any control is created.
            if (allSpots == null) throw new ArgumentNullException(nameof(allSpots));
            InitializeComponent();
            // Cell clicks also go to the commit handler, for the reason given there.
            tableSpotList.CellContentClick += tableSpotList_CurrentCellDirtyStateChanged;
            // Sorting once here fixes the row order for every rebuild.
            _allSpots.AddRange(allSpots.OrderBy(t => t.SpotId));
            _spotGroupView = new UcSpotGroupView(null, true)
            {
                Dock = DockStyle.Fill,
                BackColor = System.Drawing.Color.FromArgb(249, 249, 249),
                DisplaySpotType = HYEnum.ScanSpotType.SignInSpot
            };
            _spotGroupView.SelectedSpotGroupChanged += _spotGroupView_SelectedSpotGroupChanged;
            panelSpotGroup.Controls.Add(_spotGroupView);
        }

        /// <summary>
        /// Stays null unless the user confirms with at least one spot ticked.
        /// </summary>
        public List<CLSpot> SelectedSpots { get; private set; }

        private readonly UcSpotGroupView _spotGroupView;
        private readonly List<CLSpot> _allSpots = new List<CLSpot>();

        private void FrmConfigSpotSignInDisplay_Load(object sender, EventArgs e)
        {
            // A null group lists every sign-in spot, since the group filter below applies only to
            // a group that has ids.
            _spotGroupView_SelectedSpotGroupChanged(null, new SignIn.Framework.EventArgs.SelectedSpotGroupChangedEventArgs(null, null));
        }

        private void _spotGroupView_SelectedSpotGroupChanged(object sender, SignIn.Framework.EventArgs.SelectedSpotGroupChangedEventArgs e)
        {
            var allSpots = _allSpots.Where(t => t.SpotType == _spotGroupView.DisplaySpotType).ToList();
            // A group with a null or empty id list counts as no group, so all spots of the type
            // stay listed; ids {3, 5} keep only spots 3 and 5.
            if (e.NewSpotGroup != null && (e.NewSpotGroup.SpotIdList != null && e.NewSpotGroup.SpotIdList.Any()))
            {
                allSpots = allSpots.Where(t => e.NewSpotGroup.SpotIdList.Contains(t.SpotId)).ToList();
            }
            tableSpotList.Rows.Clear();
            // If the box was ticked, its handler now runs on an empty grid, so no row is touched.
            cbSelectAll.Checked = false;
            foreach (var item in allSpots)
            {
                var values = new object[] { false, item.Title, item.GetSpotActionDescription() };
                tableSpotList.Rows.Add(values);
                // The Tag links the row back to its spot, which confirming reads instead of
                // matching titles.
                tableSpotList.Rows[tableSpotList.Rows.Count - 1].Tag = item;
            }
        }
        private void cbSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < tableSpotList.Rows.Count; i++)
            {
                // Column 0 is the check-box column; this overwrites any single ticks.
                tableSpotList[0, i].Value = cbSelectAll.Checked;
            }
        }
        private void tableSpotList_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commit the checkbox edit as soon as it is toggled. Otherwise the cell's Value only
            // updates when focus leaves the cell, and confirming could read the old state. Mono's
            // check box cell raises no dirty state when ticked, only CellContentClick (joined above).
            tableSpotList.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
        private void btnEnter_Click(object sender, EventArgs e)
        {
            var selectedSpots = new List<CLSpot>();
            for (int i = 0; i < tableSpotList.Rows.Count; i++)
            {
                // Every first cell holds a bool, because rows are added with false and are only
                // ever set to bools.
                var isSelect = (bool)tableSpotList[0, i].Value;
                if (!isSelect)
                {
                    continue;
                }
                var spot = tableSpotList.Rows[i].Tag as CLSpot;
                if (spot != null)
                {
                    selectedSpots.Add(spot);
                }
            }
            // An empty choice shows an error and keeps the dialog open, leaving SelectedSpots
            // unchanged.
            if (selectedSpots.Count <= 0)
            {
                ShowError(SR.GetResource("请先选择要应用的目标签到点！"), "错误");
                return;
            }
            SelectedSpots = selectedSpots;
            DialogResult = DialogResult.OK;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Used by both the cancel button and the title-bar close button.
            DialogResult = DialogResult.Cancel;
        }
    }
}
