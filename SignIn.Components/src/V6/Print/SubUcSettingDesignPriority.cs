/*
 * Shows the badge designs that have a join condition as draggable cells in a flow panel, where the
 * order of the panel's children is the working priority order. Checking rbOpen shows the panel and
 * calls the presenter's GetAll; entities handed to DoBindEntites become one cell per design, each
 * tagged with its design object. Static cover-generator events match cells by that tag to update
 * thumbnails and titles. Drag handlers move cells within the panel, and RefreshPriority renumbers
 * them. Saving writes each cell's position into its design and passes the list to the presenter
 * with the on/off flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using SignIn.Common.Extensions;
using SignIn.Components.BaseControls;
using SignIn.Components.ChestCardDesigner;
using SignIn.Entity.ChestCardDesign;
using SignIn.Framework;
using static SignIn.Framework.ChestCardCoverGenerator;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Resource;
using SignIn.Presenters;
using SignIn.ViewInterfaces;

namespace SignIn.Components.V6.Print
{
    /// <summary>
    /// Priority editor for badge designs. Only designs with a non-empty join condition are shown. A
    /// cell's position in the flow panel is its priority, 1-based, so the first cell is the one
    /// printed automatically.
    /// </summary>
    public class SubUcSettingDesignPriority : TempUcChestCardDesignList
    {
        /// <summary>
        /// Built with this control as its view; GetAll loads designs and SaveDesignPriority
        /// receives the edited order.
        /// </summary>
        private readonly ChestCardDesignListPresenter _presenter;

        private System.ComponentModel.IContainer components;
        private Label lblTitle;
        private ToolTip toolTip1;
        private Label lbl1;
        private RadioButton rbClose;
        private RadioButton rbOpen;
        /// <summary>
        /// Hidden until rbOpen is checked; AllowDrop is set in InitializeComponent so the drag
        /// events reach it.
        /// </summary>
        private FlowLayoutPanel flowLayoutPanelPriorityEditor;
        private MouseEnterStyleExButton btnSaveSpot;

        /// <summary>
        /// InitializeComponent runs first because the presenter and the Paint subscription use
        /// fields it creates.
        /// </summary>
        public SubUcSettingDesignPriority()
        {
            this.InitializeComponent();

            this._presenter = new ChestCardDesignListPresenter(this);

            this.flowLayoutPanelPriorityEditor.Paint +=
                this.FlowLayoutPanelPriorityEditor_Paint;

            // These are static events, so they can fire for any design. Handlers act only on the
            // cell whose Tag is that same design instance.
            DefaultGenerator.GenerateSuccessed += this.DefaultGenerator_GenerateSuccessed;
            // Subscriptions to static events keep this instance reachable from them, so Dispose
            // removes all three.
            DefaultGenerator.Generating += this.DefaultGenerator_Generating;
            DefaultGenerator.GenerateFailed += this.DefaultGenerator_GenerateFailed;
        }

        /// <summary>
        /// Replaces the thumbnail with the no-photo image and puts the plain design title back over
        /// any progress text.
        /// </summary>
        private void DefaultGenerator_GenerateFailed(
            object sender,
            GenerateCoverImageFailedEventArgs e)
        {
            this.SafeRunMethod(() =>
                {
                    foreach (Control control in this.flowLayoutPanelPriorityEditor.Controls)
                    {
                        // Tag == Design compares references, so only the exact object passed to
                        // GenerateCoverImage is matched. Only the first matching cell is updated.
                        if ((control is SubUcSupportMoveDesignCell) &&
                            control.Tag == e.Design)
                        {
                            var cell = (SubUcSupportMoveDesignCell)control;

                            cell.Thumb = Properties.Resources.SignIn_NotPhoto;
                            cell.Title = e.Design.Title;

                            break;
                        }
                    }
                });
        }

        /// <summary>
        /// Shows the loading image and the progress in the title, for example Progress 40 yields
        /// the resource text formatted with 40. The success or failure handler later restores the
        /// plain title.
        /// </summary>
        private void DefaultGenerator_Generating(
            object sender,
            GeneratingCoverImageEventArgs e)
        {
            this.SafeRunMethod(() =>
                {
                    foreach (Control control in this.flowLayoutPanelPriorityEditor.Controls)
                    {
                        if ((control is SubUcSupportMoveDesignCell) &&
                            control.Tag == e.Design)
                        {
                            var cell = (SubUcSupportMoveDesignCell)control;

                            cell.Thumb = Properties.Resources.loading;
                            cell.Title = string.Format(
                                            SR.GetResource("正在生成...{0}%"),
                                            e.Progress);

                            break;
                        }
                    }
                });
        }

        /// <summary>
        /// Puts the generated cover on the matching cell and restores the plain title.
        /// </summary>
        private void DefaultGenerator_GenerateSuccessed(
            object sender,
            GenerateCoverImageSuccessedEventArgs e)
        {
            this.SafeRunMethod(() =>
                {
                    foreach (Control control in this.flowLayoutPanelPriorityEditor.Controls)
                    {
                        if ((control is SubUcSupportMoveDesignCell) &&
                            control.Tag == e.Design)
                        {
                            var cell = (SubUcSupportMoveDesignCell)control;

                            cell.Thumb = e.CoverImage;
                            cell.Title = e.Design.Title;

                            break;
                        }
                    }
                });
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The designer leaves rbOpen unchecked, so CheckedChanged (and loading) fires only
            // when the saved setting is on. Otherwise the editor stays hidden.
            this.rbOpen.Checked = ApplicationFramework.CurrentEvent.EnableAutoPrintMaxPriorityDesign;
        }

        /// <summary>
        /// Also fires when rbClose is checked, because rbOpen then becomes unchecked, and that
        /// hides the panel. Each new check of rbOpen calls GetAll again.
        /// </summary>
        private void rbOpen_CheckedChanged(object sender, EventArgs e)
        {
            this.flowLayoutPanelPriorityEditor.Visible = this.rbOpen.Checked;

            if (this.rbOpen.Checked)
            {
                // Set before GetAll so the load uses it. The editor has no paging controls, so the
                // page size is raised.
                this.PageSize = 1000;

                this._presenter.GetAll();
            }
        }

        protected override void DoBindEntites(IList<ChestCardDesign> entites)
        {
            // Cells are rebuilt on every bind. With null or empty input the panel stays empty and
            // Paint draws the placeholder text.
            this.flowLayoutPanelPriorityEditor.Controls.Clear();

            if (entites != null && 
                entites.Any())
            {
                // Ascending ApplyJoinPriority, so the stored priority 1 comes first. OrderBy is
                // stable, so equal priorities keep the order they were loaded in.
                var triggers = entites
                                .Where(t => t.ApplyJoinCondition != null &&
                                            !t.ApplyJoinCondition.IsEmpty)
                                .OrderBy(t => t.ApplyJoinPriority);

                // Example: designs with ApplyJoinPriority 2, 1 and 1 produce cells in the order 1,
                // 1, 2 before renumbering.
                foreach (var t in triggers)
                {
                    // The front and side styles take the design's EventId before the cover is
                    // generated from the design.
                    if (t.FrontStyle != null &&
                        t.FrontStyle.EventId != t.EventId)
                    {
                        t.FrontStyle.EventId = t.EventId;
                    }

                    if (t.SideStyle != null &&
                        t.SideStyle.EventId != t.EventId)
                    {
                        t.SideStyle.EventId = t.EventId;
                    }

                    // Tag keeps a reference to the design itself; the generator handlers compare
                    // it by reference and btnSaveSpot_Click writes the new priority back through
                    // it.
                    var ucCell = new SubUcSupportMoveDesignCell
                    {
                        Margin = new Padding(10),
                        Title = t.Title,
                        Tag = t,
                        TextAlign = ContentAlignment.MiddleCenter
                    };

                    // The cell must be in the panel before GenerateCoverImage. Otherwise progress
                    // or result events raised during that call find no cell to update.
                    this.flowLayoutPanelPriorityEditor.Controls.Add(ucCell);
                    // Wired per cell because the drag starts from the cell, while drop and hover
                    // are handled on the panel.
                    ucCell.MouseDown += this.UcCell_MouseDown;
                    
                    // Called once per listed design, in the same order as the cells.
                    DefaultGenerator.GenerateCoverImage(t);
                }

                // Numbering runs once after all cells exist, so it reflects their final positions.
                this.RefreshPriority();
            }
        }

        /// <summary>
        /// Runs on every repaint of the panel, including the ones RefreshPriority triggers through
        /// Invalidate.
        /// </summary>
        private void FlowLayoutPanelPriorityEditor_Paint(object sender, PaintEventArgs e)
        {
            // The placeholder shows only while the editor is visible and empty. Loaded designs
            // with no join condition pick the first message; no designs at all picks the second.
            if (this.flowLayoutPanelPriorityEditor.Visible &&
                this.flowLayoutPanelPriorityEditor.Controls.Count <= 0)
            {
                using (Graphics g = this.flowLayoutPanelPriorityEditor.CreateGraphics())
                {
                    Font font = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultFont;
                    string text = this.Entites != null && this.Entites.Any()
                                    ? SR.GetResource("您当前没有设置过应用条件的胸卡~")
                                    : SR.GetResource("您还没有创建胸卡哟，快去新建一个吧~");

                    // The measured size is used only to centre the text in the panel.
                    SizeF size = g.MeasureString(text, font);

                    // Centres the text. Example: panel width 720, text width 200 gives x = (720 -
                    // 1 - 200) / 2 = 259.5.
                    var x = (this.flowLayoutPanelPriorityEditor.Width - 1 - size.Width) / 2;
                    // Example: panel height 240, text height 20 gives y = (240 - 1 - 20) / 2 =
                    // 109.5.
                    var y = (this.flowLayoutPanelPriorityEditor.Height - 1 - size.Height) / 2;

                    g.DrawString(
                        text,
                        font,
                        new SolidBrush(ApplicationFramework.CurrentParameter.CurrentSkin.DefaultForeColor),
                        new PointF(x, y));
                }
            }
        }

        /// <summary>
        /// The cell object itself is the drag data, which DragOver and DragDrop read back by its
        /// type.
        /// </summary>
        private void UcCell_MouseDown(object sender, MouseEventArgs e)
        {
            var cell = sender as SubUcSupportMoveDesignCell;

            // Only a single left click starts a drag, so a double click does not.
            if (cell != null && 
                e.Button == MouseButtons.Left && 
                e.Clicks == 1)
            {
                // DoDragDrop does not return until the drag ends, so the drop handler has already
                // run when it returns.
                cell.DoDragDrop(cell, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Accepts any drag as a move; DragDrop and DragOver then read the data as a cell.
        /// </summary>
        private void flowLayoutPanelPriorityEditor_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        private void flowLayoutPanelPriorityEditor_DragDrop(object sender, DragEventArgs e)
        {
            var data = (SubUcSupportMoveDesignCell)e.Data.GetData(typeof(SubUcSupportMoveDesignCell));
            // Drag event coordinates are in screen space, so they are converted to panel client
            // coordinates before hit testing.
            var mousePosition = this.flowLayoutPanelPriorityEditor.PointToClient(new Point(e.X, e.Y));
            // Dropping on empty space, with no cell under the cursor, leaves the order unchanged.
            var activeControl = this.flowLayoutPanelPriorityEditor.GetChildAtPoint(mousePosition);

            if (activeControl != null)
            {
                // Dropping a cell on itself changes nothing and skips renumbering.
                if (data != activeControl)
                {
                    // SetChildIndex shifts the other cells. Example: dropping the cell at index 3
                    // onto index 0 makes it first and moves the old 0 to 2 down by one.
                    var librayIndex = this.flowLayoutPanelPriorityEditor.Controls.GetChildIndex(activeControl, false);
                    this.flowLayoutPanelPriorityEditor.Controls.SetChildIndex(data, librayIndex);
                    // Renumbers all cells and clears the hover border left by DragOver.
                    this.RefreshPriority();
                }
            }
        }

        /// <summary>
        /// Hovering another cell gives it a border. Hovering empty space or the dragged cell itself
        /// clears all borders through RefreshPriority.
        /// </summary>
        private void flowLayoutPanelPriorityEditor_DragOver(object sender, DragEventArgs e)
        {
            // Same hit test as DragDrop, so the highlighted cell is the one a drop would target.
            var data = (SubUcSupportMoveDesignCell)e.Data.GetData(typeof(SubUcSupportMoveDesignCell));
            var mousePosition = this.flowLayoutPanelPriorityEditor.PointToClient(new Point(e.X, e.Y));
            var activeControl = this.flowLayoutPanelPriorityEditor.GetChildAtPoint(mousePosition)
                                    as SubUcSupportMoveDesignCell;

            if (activeControl != null)
            {
                if (data != activeControl)
                {
                    activeControl.BorderStyle = BorderStyle.FixedSingle;
                    // Returns without RefreshPriority, so a border set on a cell hovered earlier
                    // stays until the cursor passes empty space or the dragged cell, or the drop
                    // renumbers.
                    return;
                }
            }

            this.RefreshPriority();
        }

        /// <summary>
        /// Resets drag-highlight borders and renumbers every cell as child index + 1. Only index 0
        /// shows the top-priority marker.
        /// </summary>
        private void RefreshPriority()
        {
            // Example: three cells get Priority "1", "2" and "3", and only the first gets
            // ShowMaxPriorityInfo.
            foreach (Control control in this.flowLayoutPanelPriorityEditor.Controls)
            {
                if (control is SubUcSupportMoveDesignCell)
                {
                    var cell = (SubUcSupportMoveDesignCell)control;
                    cell.BorderStyle = BorderStyle.None;

                    // Every cell comes from the panel's own collection, so GetChildIndex finds it.
                    var priority = this.flowLayoutPanelPriorityEditor.Controls.GetChildIndex(cell) + 1;
                    cell.Priority = priority.ToString();
                    cell.ShowMaxPriorityInfo = priority == 1;
                }
            }

            // Repaints the panel so Paint can redraw the placeholder or clear it.
            this.flowLayoutPanelPriorityEditor.Invalidate();
        }

        /// <summary>
        /// When switched off, an empty list is sent with false. When on, each design's
        /// ApplyJoinPriority is overwritten in place with its 1-based panel position before saving.
        /// </summary>
        private void btnSaveSpot_Click(object sender, EventArgs e)
        {
            // Stays empty when the feature is off, so only the flag carries information in that
            // case.
            var triggers = new List<ChestCardDesign>();
            
            if (this.rbOpen.Checked)
            {
                foreach (Control control in this.flowLayoutPanelPriorityEditor.Controls)
                {
                    if (control is SubUcSupportMoveDesignCell &&
                        control.Tag != null && 
                        control.Tag is ChestCardDesign)
                    {
                        var trigger = (ChestCardDesign)control.Tag;
                        // Modifies the same design objects that were bound, so the new priorities
                        // are in memory before the presenter saves. Example: cells A, B, C in
                        // panel order get 1, 2 and 3.
                        trigger.ApplyJoinPriority = this.flowLayoutPanelPriorityEditor.Controls.GetChildIndex(control) + 1;
                        triggers.Add(trigger);
                    }
                }
            }

            // Uses rbOpen.Checked read again, which matches the branch above since nothing between
            // them changes it.
            this._presenter.SaveDesignPriority(rbOpen.Checked, triggers);
        }

        private void flowLayoutPanelPriorityEditor_Click(object sender, EventArgs e)
        {
            this.flowLayoutPanelPriorityEditor.Focus();
        }

        /// <summary>
        /// Removes the static-event handlers first so no generator event reaches the control while
        /// or after it is torn down.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DefaultGenerator.GenerateSuccessed -= this.DefaultGenerator_GenerateSuccessed;
                DefaultGenerator.Generating -= this.DefaultGenerator_Generating;
                DefaultGenerator.GenerateFailed -= this.DefaultGenerator_GenerateFailed;
            }

            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// rbClose starts checked and rbOpen unchecked; both sit directly in this control, so they
        /// form one radio group. rbOpen.CheckedChanged is wired here, which is why the assignment
        /// in OnLoad can raise it. The panel starts hidden with AllowDrop on, and btnSaveSpot is
        /// anchored to the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTitle = new Label();
            this.toolTip1 = new ToolTip(this.components);
            this.lbl1 = new Label();
            this.rbClose = new RadioButton();
            this.rbOpen = new RadioButton();
            this.flowLayoutPanelPriorityEditor = new FlowLayoutPanel();
            this.btnSaveSpot = new MouseEnterStyleExButton();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("微软雅黑", 16F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = Color.FromArgb(75, 96, 107);
            this.lblTitle.Location = new Point(15, 15);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(122, 22);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = SR.GetResource("模板优先级设置");
            this.lblTitle.AccessibleName = "模板优先级设置";
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.BackColor = Color.Transparent;
            this.lbl1.Cursor = Cursors.Default;
            this.lbl1.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lbl1.ForeColor = Color.FromArgb(75, 96, 107);
            this.lbl1.Location = new Point(41, 47);
            this.lbl1.Margin = new Padding(0);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new Size(542, 19);
            this.lbl1.TabIndex = 55;
            this.lbl1.Text = SR.GetResource("当来宾适用多个指定条件的模板时，默认按照以下添加筛选条件的模板优先级最高的自动打印");
            this.lbl1.AccessibleName = "当来宾适用多个指定条件的模板时，默认按照以下添加筛选条件的模板优先级最高的自动打印";
            this.lbl1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // rbClose
            // 
            this.rbClose.AutoSize = true;
            this.rbClose.Checked = true;
            this.rbClose.Cursor = Cursors.Hand;
            this.rbClose.FlatStyle = FlatStyle.Flat;
            this.rbClose.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.rbClose.ForeColor = Color.FromArgb(75, 96, 107);
            this.rbClose.Location = new Point(45, 79);
            this.rbClose.Name = "rbClose";
            this.rbClose.Size = new Size(52, 23);
            this.rbClose.TabIndex = 56;
            this.rbClose.TabStop = true;
            this.rbClose.Text = SR.GetResource("关闭");
            this.rbClose.AccessibleName = "关闭";
            this.rbClose.UseVisualStyleBackColor = true;
            // 
            // rbOpen
            // 
            this.rbOpen.AutoSize = true;
            this.rbOpen.Cursor = Cursors.Hand;
            this.rbOpen.FlatStyle = FlatStyle.Flat;
            this.rbOpen.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.rbOpen.ForeColor = Color.FromArgb(75, 96, 107);
            this.rbOpen.Location = new Point(45, 106);
            this.rbOpen.Name = "rbOpen";
            this.rbOpen.Size = new Size(182, 23);
            this.rbOpen.TabIndex = 57;
            this.rbOpen.Text = SR.GetResource("开启（拖动模板设置排序）");
            this.rbOpen.AccessibleName = "开启（拖动模板设置排序）";
            this.rbOpen.UseVisualStyleBackColor = true;
            this.rbOpen.CheckedChanged += this.rbOpen_CheckedChanged;
            // 
            // flowLayoutPanelPriorityEditor
            // 
            this.flowLayoutPanelPriorityEditor.AllowDrop = true;
            this.flowLayoutPanelPriorityEditor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.flowLayoutPanelPriorityEditor.AutoScroll = true;
            this.flowLayoutPanelPriorityEditor.Location = new Point(45, 150);
            this.flowLayoutPanelPriorityEditor.Margin = new Padding(0);
            this.flowLayoutPanelPriorityEditor.Name = "flowLayoutPanelPriorityEditor";
            this.flowLayoutPanelPriorityEditor.Size = new Size(720, 240);
            this.flowLayoutPanelPriorityEditor.TabIndex = 58;
            this.flowLayoutPanelPriorityEditor.Visible = false;
            this.flowLayoutPanelPriorityEditor.Click += this.flowLayoutPanelPriorityEditor_Click;
            this.flowLayoutPanelPriorityEditor.DragDrop += this.flowLayoutPanelPriorityEditor_DragDrop;
            this.flowLayoutPanelPriorityEditor.DragEnter += this.flowLayoutPanelPriorityEditor_DragEnter;
            this.flowLayoutPanelPriorityEditor.DragOver += this.flowLayoutPanelPriorityEditor_DragOver;
            // 
            // btnSaveSpot
            // 
            this.btnSaveSpot.ActionDescription = SR.GetResource("设置签到点");
            this.btnSaveSpot.ActionName = "SetSignInPoint";
            this.btnSaveSpot.Anchor = AnchorStyles.Bottom;
            this.btnSaveSpot.BackgroundImage = Properties.Resources.bg_btn2;
            this.btnSaveSpot.BackgroundImageLayout = ImageLayout.Center;
            this.btnSaveSpot.Cursor = Cursors.Hand;
            this.btnSaveSpot.FlatAppearance.BorderSize = 0;
            this.btnSaveSpot.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnSaveSpot.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnSaveSpot.FlatStyle = FlatStyle.Flat;
            this.btnSaveSpot.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnSaveSpot.ForeColor = Color.FromArgb(75, 96, 107);
            this.btnSaveSpot.Location = new Point(274, 450);
            this.btnSaveSpot.Margin = new Padding(0);
            this.btnSaveSpot.MouseEnterBackgroundImage = Properties.Resources.bg_btn2_mouseover;
            this.btnSaveSpot.MouseEnterFont = null;
            this.btnSaveSpot.MouseEnterForeColor = Color.White;
            this.btnSaveSpot.Name = "btnSaveSpot";
            this.btnSaveSpot.NotSupportBackgroundImage = Properties.Resources.bg_btn2_disable;
            this.btnSaveSpot.NotSupportFont = null;
            this.btnSaveSpot.NotSupportForeColor = Color.Empty;
            this.btnSaveSpot.NotSupportLanClientModel = true;
            this.btnSaveSpot.NotSupportOfflineModel = true;
            this.btnSaveSpot.NotSupportPartialClientModel = true;
            this.btnSaveSpot.Selectable = false;
            this.btnSaveSpot.Size = new Size(130, 28);
            this.btnSaveSpot.TabIndex = 59;
            this.btnSaveSpot.Text = SR.GetResource("保存");
            this.btnSaveSpot.AccessibleName = "保存";
            this.btnSaveSpot.ToolTipText = null;
            this.btnSaveSpot.UseVisualStyleBackColor = true;
            this.btnSaveSpot.Click += this.btnSaveSpot_Click;
            // 
            // SubUcSettingDesignPriority
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.btnSaveSpot);
            this.Controls.Add(this.flowLayoutPanelPriorityEditor);
            this.Controls.Add(this.rbOpen);
            this.Controls.Add(this.rbClose);
            this.Controls.Add(this.lbl1);
            this.Controls.Add(this.lblTitle);
            this.Margin = new Padding(0);
            this.Name = "SubUcSettingDesignPriority";
            this.Size = new Size(810, 500);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
