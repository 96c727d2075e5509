/*
 * Shows a list of check-in points and lets the operator confirm one before check-in starts. The
 * constructor rejects an empty list and builds a selection view seeded with the last active spot.
 * The view and the title are centred horizontally on Load and again on every resize. Confirming
 * hands the chosen spot to the framework, asks the owner container to start check-in, and then
 * disposes this screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Resource;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Components.BaseControls;
using SignIn.Components.UserRegion;

namespace SignIn.Components.V6.SignInRegion
{
    public class UcSelectSignInSpot : UcBase
    {
        private readonly IList<CLSpot> _sourceSpots;
        private readonly CLSpot _lastActivedSpot;
        private readonly SUcSelectSpotView _selectSpotView;

        private System.ComponentModel.IContainer components;
        private Label lblTitle;
        private TableLayoutPanel tableLayoutPanelBottom;
        private MouseEnterStyleExButton btnSelectComplated;

        /// <summary>
        /// Reports this screen's kind to whatever hosts it.
        /// </summary>
        public override UserControlType UserControlType
        {
            get { return UserControlType.SelectSignInSpot; }
        }

        public UcSelectSignInSpot(IList<CLSpot> sourceSpots, CLSpot lastActivedSpot = null)
        {
            // A null list and an empty list both throw, since the operator needs at least one
            // check-in point to pick.
            if (sourceSpots == null || sourceSpots.Count <= 0) { throw new ArgumentNullException("sourceSpots"); }
            _sourceSpots = sourceSpots;
            _lastActivedSpot = lastActivedSpot;
            InitializeComponent();
            // ToList gives the view its own copy of the list.
            _selectSpotView = new SUcSelectSpotView(_sourceSpots.ToList(), false, lastActivedSpot)
            {
                Anchor = AnchorStyles.None
            };
            Controls.Add(_selectSpotView);
            // Recentre on resize as well as on Load.
            SizeChanged += UcSelectSignInSpot_SizeChanged;
        }

        private void UcSelectSignInSpot_SizeChanged(object sender, EventArgs e)
        {
            this.SetDisplayLocation();
        }

        private void UcSelectSignInSpot_Load(object sender, EventArgs e)
        {
            this.SetDisplayLocation();
        }

        private void SetDisplayLocation()
        {
            // Centres horizontally at a fixed top of 98; for example, a width of 1024 with a
            // 600-wide view gives x = 212.
            this._selectSpotView.Location = new System.Drawing.Point((this.Width - this._selectSpotView.Width) / 2, 98);
            // Only X is recomputed, so the title keeps its designer Y of 30. Because the label
            // auto-sizes, its width follows the localized text.
            this.lblTitle.Location = new System.Drawing.Point((this.Width - this.lblTitle.Width) / 2, this.lblTitle.Location.Y);
        }

        private void SelectSpot(CLSpot spot)
        {
            // The active spot is changed before check-in starts, and this screen is disposed only
            // after the handoff to the owner container.
            ApplicationFramework.ChangeActivedSpot(spot);
            // OwnerContainer comes from UcBase and is assumed to be set by the time the button is
            // clicked.
            this.OwnerContainer.StartSignIn();
            this.Dispose();
        }

        private void btnSelectComplated_Click(object sender, EventArgs e)
        {
            // With nothing selected, the click is ignored.
            if (this._selectSpotView.SelectedSpot != null)
            {
                SelectSpot(this._selectSpotView.SelectedSpot);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a fixed 1024x604 layout. The bottom strip sits at y 534, and its two 50% columns
        /// around a 130-pixel middle column keep the 130-wide confirm button centred as the strip
        /// stretches with its Left and Right anchors.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelBottom = new TableLayoutPanel();
            this.btnSelectComplated = new MouseEnterStyleExButton();
            this.lblTitle = new Label();
            this.tableLayoutPanelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelBottom
            // 
            this.tableLayoutPanelBottom.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanelBottom.ColumnCount = 3;
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelBottom.Controls.Add(this.btnSelectComplated, 1, 0);
            this.tableLayoutPanelBottom.Location = new System.Drawing.Point(0, 534);
            this.tableLayoutPanelBottom.Margin = new Padding(0);
            this.tableLayoutPanelBottom.Name = "tableLayoutPanelBottom";
            this.tableLayoutPanelBottom.RowCount = 2;
            this.tableLayoutPanelBottom.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanelBottom.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelBottom.Size = new System.Drawing.Size(1024, 70);
            this.tableLayoutPanelBottom.TabIndex = 2;
            // 
            // btnSelectComplated
            // 
            this.btnSelectComplated.ActionDescription = SR.GetResource("执行签到");
            this.btnSelectComplated.ActionName = "IsSignIn";
            this.btnSelectComplated.BackgroundImage = Properties.Resources.bg_btn2;
            this.btnSelectComplated.BackgroundImageLayout = ImageLayout.Center;
            this.btnSelectComplated.Cursor = Cursors.Hand;
            this.btnSelectComplated.FlatAppearance.BorderSize = 0;
            this.btnSelectComplated.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSelectComplated.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSelectComplated.FlatStyle = FlatStyle.Flat;
            this.btnSelectComplated.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSelectComplated.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnSelectComplated.Location = new System.Drawing.Point(447, 0);
            this.btnSelectComplated.Margin = new Padding(0);
            this.btnSelectComplated.MouseEnterBackgroundImage = Properties.Resources.bg_btn2_mouseover;
            this.btnSelectComplated.MouseEnterFont = null;
            this.btnSelectComplated.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnSelectComplated.Name = "btnSelectComplated";
            this.btnSelectComplated.NotSupportBackgroundImage = null;
            this.btnSelectComplated.NotSupportFont = null;
            this.btnSelectComplated.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnSelectComplated.NotSupportLanClientModel = false;
            this.btnSelectComplated.NotSupportOfflineModel = false;
            this.btnSelectComplated.NotSupportPartialClientModel = true;
            this.btnSelectComplated.Selectable = false;
            this.btnSelectComplated.Size = new System.Drawing.Size(130, 28);
            this.btnSelectComplated.TabIndex = 1;
            this.btnSelectComplated.Text = SR.GetResource("确认选择");
            this.btnSelectComplated.AccessibleName = "确认选择";
            this.btnSelectComplated.ToolTipText = null;
            this.btnSelectComplated.UseVisualStyleBackColor = true;
            this.btnSelectComplated.Click += new EventHandler(this.btnSelectComplated_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblTitle.Location = new System.Drawing.Point(433, 30);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(158, 31);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = SR.GetResource("请选择签到点");
            this.lblTitle.AccessibleName = "请选择签到点";
            // 
            // UcSelectSignInSpot
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanelBottom);
            this.Controls.Add(this.lblTitle);
            this.Margin = new Padding(0);
            this.Name = "UcSelectSignInSpot";
            this.Size = new System.Drawing.Size(1024, 604);
            this.Load += new EventHandler(this.UcSelectSignInSpot_Load);
            this.tableLayoutPanelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
