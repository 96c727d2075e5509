/*
 * Shows chest card designs as a grid of preview cells and remembers which one the user last
 * selected. The constructor fixes a filter, either the given design IDs or the current event, and
 * the CurrentCondition getter always returns it. OnLoad asks the presenter for all designs, and
 * DoBindEntites fills the panel from the designs it receives. Binding adds one cell per design,
 * tags the cell with the design, and starts cover generation. The shared DefaultGenerator then
 * reports progress, success or failure, and each handler finds its cell by that tag.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using SignIn.Common.Extensions;
using SignIn.Common.Filters;
using SignIn.Components.ChestCardDesigner;
using SignIn.Entity.ChestCardDesign;
using SignIn.Framework;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Resource;
using SignIn.Presenters;
using SignIn.Skin;

namespace SignIn.Components.V6.Print
{
    /// <summary>
    /// 预览胸卡列表
    /// </summary>
    public partial class SubUcPreviewDesigns : TempUcChestCardDesignList
    {
        private readonly ChestCardDesignListPresenter _presenter;
        /// <summary>
        /// Holds a copy of the caller's IDs, so later changes to the caller's list do not affect
        /// it.
        /// </summary>
        private readonly List<long> _showDesignIds = new List<long>();

        /// <summary>
        /// Set once in the constructor and never replaced. The CurrentCondition getter returns it
        /// whatever value is assigned later.
        /// </summary>
        private readonly FilterCondition _showDesignsCondition;

        public SubUcPreviewDesigns(List<long> showDesignIds = null)
        {
            // A null list and an empty list both fall back to the current event's designs.
            if (showDesignIds != null && showDesignIds.Any()) // 如果传入了要显示的胸卡
            {
                _showDesignIds.AddRange(showDesignIds);

                // Each ID becomes one sub-condition of a single parent. For IDs 3 and 7, the
                // parent holds DesignId=3 and DesignId=7.
                _showDesignsCondition = new FilterCondition(); // 通过筛选设置要显示的胸卡的ID
                foreach (var designId in _showDesignIds)
                {
                    var condition = FilterCondition.CreateFilterCondition("DesignId", designId);
                    _showDesignsCondition.SubFilterConditions.Add(condition);
                }
            }
            else // 不传入，只是显示当前活动的胸卡即可
            {
                // The event ID is read once here, so switching events later does not change this
                // control's filter.
                _showDesignsCondition = FilterCondition.CreateFilterCondition("EventId", ApplicationFramework.CurrentEvent.EventId);
            }

            InitializeComponent();

            _presenter = new ChestCardDesignListPresenter(this);

            flowLayoutPanelPriorityEditor.Paint += FlowLayoutPanelPriorityEditor_Paint;

            // DefaultGenerator is a shared static instance, so its events keep a reference to this
            // control. The Disposed handler below removes all three subscriptions so a disposed
            // control is no longer called back.
            SignIn.Framework.ChestCardCoverGenerator.DefaultGenerator.GenerateSuccessed += DefaultGenerator_GenerateSuccessed;
            SignIn.Framework.ChestCardCoverGenerator.DefaultGenerator.Generating += DefaultGenerator_Generating;
            SignIn.Framework.ChestCardCoverGenerator.DefaultGenerator.GenerateFailed += DefaultGenerator_GenerateFailed;

            this.Disposed += (s, ev) =>
            {
                SignIn.Framework.ChestCardCoverGenerator.DefaultGenerator.GenerateSuccessed -= DefaultGenerator_GenerateSuccessed;
                SignIn.Framework.ChestCardCoverGenerator.DefaultGenerator.Generating -= DefaultGenerator_Generating;
                SignIn.Framework.ChestCardCoverGenerator.DefaultGenerator.GenerateFailed -= DefaultGenerator_GenerateFailed;
            };
        }

        /// <summary>
        /// On failure, the matching cell shows the no-photo image and gets its plain title back in
        /// place of the progress text.
        /// </summary>
        private void DefaultGenerator_GenerateFailed(object sender, SignIn.Framework.ChestCardCoverGenerator.GenerateCoverImageFailedEventArgs e)
        {
            this.SafeRunMethod(() =>
            {
                foreach (Control control in flowLayoutPanelPriorityEditor.Controls)
                {
                    // Tag is an object, so == compares references. Only the exact design instance
                    // bound in DoBindEntites matches; an equal copy would not.
                    if (control is SubUcPreviewDesignCell && control.Tag == e.Design)
                    {
                        SubUcPreviewDesignCell cell = (SubUcPreviewDesignCell)control;
                        cell.Thumb = Properties.Resources.SignIn_NotPhoto;
                        cell.Title = e.Design.Title;
                        // Stops at the first matching cell, since each design instance is bound to
                        // one cell.
                        return;
                    }
                }
            });
        }

        /// <summary>
        /// While a cover is generating, the cell shows the loading image and a localized progress
        /// title. For example, Progress 40 gives the resource text with 40 in place of {0}.
        /// </summary>
        private void DefaultGenerator_Generating(object sender, SignIn.Framework.ChestCardCoverGenerator.GeneratingCoverImageEventArgs e)
        {
            this.SafeRunMethod(() =>
            {
                foreach (Control control in flowLayoutPanelPriorityEditor.Controls)
                {
                    if (control is SubUcPreviewDesignCell && control.Tag == e.Design)
                    {
                        SubUcPreviewDesignCell cell = (SubUcPreviewDesignCell)control;
                        cell.Thumb = Properties.Resources.loading;
                        cell.Title = string.Format(SR.GetResource("正在生成...{0}%"), e.Progress);
                        return;
                    }
                }
            });
        }

        /// <summary>
        /// On success, the generated cover replaces the thumbnail and the title returns to the
        /// design's own title.
        /// </summary>
        private void DefaultGenerator_GenerateSuccessed(object sender, SignIn.Framework.ChestCardCoverGenerator.GenerateCoverImageSuccessedEventArgs e)
        {
            this.SafeRunMethod(() =>
            {
                foreach (Control control in flowLayoutPanelPriorityEditor.Controls)
                {
                    if (control is SubUcPreviewDesignCell && control.Tag == e.Design)
                    {
                        SubUcPreviewDesignCell cell = (SubUcPreviewDesignCell)control;
                        cell.Thumb = e.CoverImage;
                        cell.Title = e.Design.Title;
                        return;
                    }
                }
            });
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // A page size of 1000 lets all designs fit on one page. It is assigned before GetAll
            // is called.
            PageSize = 1000; // 胸卡的显示问题无需分页

            _presenter.GetAll();
        }

        /// <summary>
        /// 当前的筛选条件
        /// </summary>
        public override FilterCondition CurrentCondition
        {
            // Returns the filter fixed at construction and ignores any value set through the
            // setter.
            get
            {
                return _showDesignsCondition;
            }
            set
            {
                // Only the base property is updated, and this getter never reads it back.
                base.CurrentCondition = value;
            }
        }

        protected override void DoBindEntites(IList<ChestCardDesign> entites)
        {
            // Removes the cells, spacer or empty-state labels left from any earlier binding.
            flowLayoutPanelPriorityEditor.Controls.Clear();

            if (entites != null && entites.Any())
            {
                // Highest ApplyJoinPriority comes first. Priorities 1, 5 and 3 are shown as 5, 3,
                // 1.
                foreach (ChestCardDesign chestCardDesign in entites.OrderByDescending(t => t.ApplyJoinPriority))
                {
                    // The front and side styles are given the design's EventId before the cover is
                    // generated from them.
                    if (chestCardDesign.FrontStyle != null && chestCardDesign.FrontStyle.EventId != chestCardDesign.EventId)
                    {
                        chestCardDesign.FrontStyle.EventId = chestCardDesign.EventId;
                    }
                    if (chestCardDesign.SideStyle != null && chestCardDesign.SideStyle.EventId != chestCardDesign.EventId)
                    {
                        chestCardDesign.SideStyle.EventId = chestCardDesign.EventId;
                    }
                    SubUcPreviewDesignCell ucCell = new SubUcPreviewDesignCell()
                    {
                        Margin = new Padding(10),
                        Title = chestCardDesign.Title,
                        Tag = chestCardDesign
                    };
                    flowLayoutPanelPriorityEditor.Controls.Add(ucCell);
                    ucCell.SelectStateChanged += UcCell_SelectStateChanged;

                    // Cover generation starts for each design in turn. Results arrive later
                    // through the three generator handlers above.
                    SignIn.Framework.ChestCardCoverGenerator.DefaultGenerator.GenerateCoverImage(chestCardDesign);
                }
                // When the cells overflow and a scrollbar shows, a 20-pixel spacer is appended.
                // Its width is the panel width minus 40, which matches the panel's 20-pixel
                // padding on each side.
                if (flowLayoutPanelPriorityEditor.VerticalScroll.Visible)
                {
                    //添加一个空的Panel占位
                    Panel panel = new Panel()
                    {
                        Width = flowLayoutPanelPriorityEditor.Width - 40,
                        Height = 20
                    };
                    flowLayoutPanelPriorityEditor.Controls.Add(panel);
                }
            }
            else
            {
                // Reached for both a null list and an empty one.
                ShowNotHasDesignWarn();
            }
        }

        /// <summary>
        /// 创建胸卡模板
        /// </summary>
        public event EventHandler CreatingDesign;


        private void FlowLayoutPanelPriorityEditor_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Builds three labels that read as one centered sentence, with a clickable middle label.
        /// </summary>
        private void ShowNotHasDesignWarn()
        {
            Label lblNotHas = new Label()
            {
                Font = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultFont,
                ForeColor = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultForeColor,
                AutoSize = true,
                Margin = new Padding(0),
                Text = SR.GetResource("您还没有创建胸卡哟，快去")
            };

            Label lblLink = new Label()
            {
                Font = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultFont,
                ForeColor = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultLinkForeColor,
                AutoSize = true,
                Cursor = Cursors.Hand,
                Margin = new Padding(0),
                Text = SR.GetResource("新建")
            };
            lblLink.Click += LblLink_Click;

            Label lblTips = new Label()
            {
                Font = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultFont,
                ForeColor = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultForeColor,
                AutoSize = true,
                Margin = new Padding(0),
                Text = SR.GetResource("一个吧~")
            };

            // The three widths are summed so the row can be centered as one unit.
            int visibleWidth = lblNotHas.Width + lblLink.Width + lblTips.Width;
            // For a 782-pixel panel and labels totalling 300, left = (782 - 1 - 300) / 2 = 240.
            int left = (flowLayoutPanelPriorityEditor.Width - 1 - visibleWidth) / 2;
            // For a 316-pixel panel and a 20-pixel label, top = (316 - 20) / 2 - 20 = 128, because
            // the panel's top padding of 20 already pushes children down.
            int top = (flowLayoutPanelPriorityEditor.Height - lblNotHas.Height) / 2 - flowLayoutPanelPriorityEditor.Padding.Top;

            // The offsets are applied as label padding rather than a location because
            // FlowLayoutPanel positions its children itself.
            lblNotHas.Padding = new Padding(left, top, 0, 0);
            flowLayoutPanelPriorityEditor.Controls.Add(lblNotHas);

            lblLink.Padding = new Padding(0, top, 0, 0);
            flowLayoutPanelPriorityEditor.Controls.Add(lblLink);

            lblTips.Padding = new Padding(0, top, 0, 0);
            flowLayoutPanelPriorityEditor.Controls.Add(lblTips);

        }

        /// <summary>
        /// CreatingDesign is raised only when a handler is attached.
        /// </summary>
        private void LblLink_Click(object sender, EventArgs e)
        {
            if (CreatingDesign != null)
            {
                CreatingDesign(this, e);
            }
        }

        /// <summary>
        /// 当前选中的胸卡
        /// </summary>
        public ChestCardDesign SelectedDesign { get; private set; }

        /// <summary>
        /// Only a change to selected is handled. SelectedDesign keeps the last selected design when
        /// a cell is deselected.
        /// </summary>
        private void UcCell_SelectStateChanged(object sender, SelectStateChangedEventArgs e)
        {
            if (e.Selected && sender != null && sender is SubUcPreviewDesignCell)
            {
                SubUcPreviewDesignCell selectedCell = (SubUcPreviewDesignCell)sender;
                SelectedDesign = selectedCell.Tag as ChestCardDesign;

                // Clears every other cell so that at most one stays selected. The type check skips
                // the spacer panel.
                foreach (Control cell in flowLayoutPanelPriorityEditor.Controls)
                {
                    if (cell != selectedCell && cell is SubUcPreviewDesignCell)
                    {
                        ((SubUcPreviewDesignCell)cell).Selected = false;
                    }
                }
            }
        }

        /// <summary>
        /// Clicking empty space in the panel moves focus to it.
        /// </summary>
        private void flowLayoutPanelPriorityEditor_Click(object sender, EventArgs e)
        {
            flowLayoutPanelPriorityEditor.Focus();
        }
    }
}
