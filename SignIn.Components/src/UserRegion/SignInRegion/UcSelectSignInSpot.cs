/*
 * Shows a prompt for choosing a sign-in spot, with an optional shortcut to the last active spot
 * and a spot list view that stays hidden until the select label is clicked. Both ways of choosing
 * end in SelectSpot, which makes the spot active, tells the owner container to start sign-in and
 * then disposes this control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using SignIn.Common;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.EventArgs;

namespace SignIn.Components.UserRegion.SignInRegion
{
    public partial class UcSelectSignInSpot : UcBase
    {
        /// <summary>
        /// 子界面类型
        /// </summary>
        public override Common.Enums.UserControlType UserControlType
        {
            get
            {
                return Common.Enums.UserControlType.LeftTop;
            }
        }

        private readonly IList<CLSpot> _sourceSpots;
        private readonly CLSpot _lastActivedSpot;
        private readonly UcSelectSpotView _selectSpotView; 

        public UcSelectSignInSpot(IList<CLSpot> sourceSpots, CLSpot lastActivedSpot = null)
        {
            // A null list and an empty list both throw ArgumentNullException, so the control
            // always has at least one spot to offer.
            if (sourceSpots == null || sourceSpots.Count <= 0)
            {
                throw new ArgumentNullException("sourceSpots");
            }

            _sourceSpots = sourceSpots;
            _lastActivedSpot = lastActivedSpot;
            InitializeComponent();

            // ToList hands the view a new list built from the source spots, and the last active
            // spot is forwarded as given.
            _selectSpotView = new UcSelectSpotView(_sourceSpots.ToList(), false, lastActivedSpot);
            _selectSpotView.SelectedSpotChanged += _selectSpotView_SelectedSpotChanged;
            _selectSpotView.Visible = false;
            this.Controls.Add(_selectSpotView);
            // The x of 262 matches the select label, whose bottom edge is 220 + 32 = 252, so the
            // list opens three pixels below it.
            _selectSpotView.Location = new Point(262, 255);
        }

        private void UcSelectSignInSpot_Load(object sender, EventArgs e)
        {
            // With no last spot, the title and the shortcut stay hidden and Tag is null, so a
            // click on the shortcut does nothing.
            bool visible = _lastActivedSpot != null;
            lblTitle.Visible = visible;
            lblLastActivedSpot.Visible = visible;
            if (visible) lblLastActivedSpot.Text = _lastActivedSpot.Title;
            lblLastActivedSpot.Tag = _lastActivedSpot;
        }

        private void lblLastActivedSpot_Click(object sender, EventArgs e)
        {
            if (lblLastActivedSpot.Tag != null && lblLastActivedSpot.Tag is CLSpot)
            {
                SelectSpot((CLSpot)lblLastActivedSpot.Tag);
            }
        }

        /// <summary>
        /// 选择活动场所事件
        /// </summary>
        private void _selectSpotView_SelectedSpotChanged(object sender, SelectedSpotChangedEventArgs e)
        {
            if (e.NewSpot != null)
            {
                SelectSpot(e.NewSpot);
            }
        }

        /// <summary>
        /// 选择活动场所
        /// </summary>
        private void SelectSpot(CLSpot spot)
        {
            ApplicationFramework.ChangeActivedSpot(spot);
            // The active spot is changed before sign-in starts, and this control is disposed only
            // after that.
            this.OwnerContainer.StartSignIn();
            this.Dispose();
        }

        private void lblSelectSpot_Click(object sender, EventArgs e)
        {
            // Each click toggles the list, and BringToFront keeps it above the sibling labels.
            if (!_selectSpotView.Visible)
            {
                _selectSpotView.Visible = true;
                _selectSpotView.BringToFront();
            }
            else
            {
                _selectSpotView.Visible = false;
            }
        }

        private void UcSelectSignInSpot_MouseDown(object sender, MouseEventArgs e)
        {
            // A mouse down on the background also toggles the list, so it closes an open list but
            // also opens a closed one.
            lblSelectSpot_Click(null, null);
        }
    }
}
