/*
 * Shows spot groups on three tabs (date, address, custom) as rows of selectable buttons, and
 * reports the chosen group through SelectedGroup. A presenter built in the constructor is
 * initialised in OnLoad. DoBindEntites splits the incoming list by GroupType, rebuilds each tab's
 * panel and then reselects the remembered group. Each panel starts with an "all" button whose Tag
 * is null, and the selection helpers find it by that null Tag. On the custom tab, unless ReadOnly,
 * a trailing button creates groups and right-clicking a saved group opens an edit/delete menu.
 * After a change, the presenter's local data is dropped and the page is refreshed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Resource;
using SignIn.Presenters;
using SignIn.ViewInterfaces;
using SignIn.Components.BaseControls;
using SignIn.Components.Properties;
using System.Drawing;

namespace SignIn.Components.UserRegion.SpotGroup
{
    public class UcSpotGroupView : TempUcSpotGroupView
    {
        /// <summary>
        /// Built with this view as its target. It is not created when DesignMode is true, so every
        /// use here assumes runtime.
        /// </summary>
        private readonly SignIn.Presenters.SpotGroupListPresenter _presenter;
        /// <summary>
        /// Backs DisplayGroupType. Only the tab-change handler updates it, and it starts at Date to
        /// match tab index 0.
        /// </summary>
        private SpotGroupType _displayGroupType = SpotGroupType.Date;
        /// <summary>
        /// Holds the group passed to the constructor until the first bind, so SelectLastGroup can
        /// restore it. After that, button selections replace it.
        /// </summary>
        private SignIn.Entity.CLSpotGroup _selectedGroup;
        // The button the menu was opened on: Mono leaves the menu's SourceControl null after Show(control, x, y).
        private CanSelectedExButton _menuButton;

        private System.ComponentModel.IContainer components;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem toolStripMenuItemEdit;
        private ToolStripMenuItem toolStripMenuItemDel;
        private SpotGroupTabControlEx tabControl;
        private TabPage tabPageDate;
        private FlowLayoutPanel flowPanelDate;
        private TabPage tabPageAddress;
        private FlowLayoutPanel flowLayoutPanelAddress;
        private TabPage tabPageCustome;
        private FlowLayoutPanel flowLayoutPanelCustome;

        /// <summary>
        /// Passes null as the last group, so the first bind selects the date tab's "all" button.
        /// </summary>
        public UcSpotGroupView() : this(null)
        {
        }
        public UcSpotGroupView(SignIn.Entity.CLSpotGroup lastGroup = null, bool readOnly = false)
        {
            _selectedGroup = lastGroup;
            ReadOnly = readOnly;

            InitializeComponent();
            contextMenuStrip.Renderer = new TextMenuRender();

            if (!DesignMode)
            {
                _presenter = new SignIn.Presenters.SpotGroupListPresenter(this);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!DesignMode)
            {
                // Set before InitView, so the value is already in place when the presenter first
                // loads.
                PageSize = 1000;
                _presenter.InitView();
            }
        }

        /// <summary>
        /// 当前选中的分组
        /// </summary>
        public SignIn.Entity.CLSpotGroup SelectedGroup
        {
            get { return _selectedGroup; }
            // Raises the change event whenever the old or new value is non-null, with no equality
            // check. Reselecting the same group raises it again, and a null-to-null change raises
            // nothing. For example, picking "all" after a group raises (group, null).
            set
            {
                var oldGroup = _selectedGroup;
                _selectedGroup = value;
                if (oldGroup != null || value != null)
                {
                    OnSelectedSpotGroupChanged(new SelectedSpotGroupChangedEventArgs(oldGroup, _selectedGroup));
                }   
            }
        }
        /// <summary>
        /// Fixed at construction. When true, the custom tab gets no create button and no
        /// right-click menu.
        /// </summary>
        public bool ReadOnly { get; private set; }

        protected override void DoBindEntites(IList<SignIn.Entity.CLSpotGroup> entites)
        {
            // A null list is treated as empty, so each panel still gets its "all" button.
            var list = entites ?? new List<CLSpotGroup>();
            var dateGroups = list.Where(t => t.GroupType == SpotGroupType.Date).ToList();
            BindData(dateGroups, flowPanelDate);

            var addressGroup = list.Where(t => t.GroupType == SpotGroupType.Address).ToList();
            BindData(addressGroup, flowLayoutPanelAddress);

            var customeGroup = list.Where(t => t.GroupType == SpotGroupType.Custome).ToList();
            BindCustomGroups(customeGroup);

            // Clearing the panels dropped the old buttons, so the previous selection is restored
            // here. The match uses Compare, not reference equality, so a newly loaded instance of
            // the same group still matches.
            SelectLastGroup(SelectedGroup);
        }

        private void BindCustomGroups(List<CLSpotGroup> customeGroups)
        {
            //最后一个标签用添加按钮
            BindData(customeGroups, flowLayoutPanelCustome, !ReadOnly);

            // Added after BindData so the create button is always the last control in the custom
            // panel.
            if (!ReadOnly)
            {
                MouseEnterStyleExButton createNewButton = new MouseEnterStyleExButton();
                createNewButton.Text = Resource.SR.GetResource("      新建分组");
                createNewButton.Width = 120;
                createNewButton.Height = 40;
                createNewButton.Margin = new Padding(10);
                createNewButton.BackColor = Color.Transparent;
                createNewButton.FlatStyle = FlatStyle.Flat;
                createNewButton.BackgroundImage = Resources.SpotGroup_btnAdd_bg;
                createNewButton.MouseEnterBackgroundImage = Resources.SpotGroup_btnAdd_bg_over;
                createNewButton.ToolTipText = SR.GetResource("新建自定义分组");
                createNewButton.Click += createNewButton_Click;
                createNewButton.FlatAppearance.BorderSize = 0;
                flowLayoutPanelCustome.Controls.Add(createNewButton);
            }
        }

        private void BindData(IList<CLSpotGroup> entites, FlowLayoutPanel panel, bool bindRightMouseEvent = false)
        {
            // Rebuilds the panel from scratch on every bind, so repeated binds never pile up
            // buttons.
            panel.Controls.Clear();
            //最前面显示一个全部签到点
            var selectAllButton = CreateAndInitButton(Resource.SR.GetResource("全部签到点"), 125, 40);
            // Every button in one panel gets the same GroupName, taken from the panel's Name,
            // which keys the buttons per tab.
            selectAllButton.GroupName = panel.Name;
            // Removing the handler before adding it keeps a button from ever being subscribed
            // twice.
            selectAllButton.SelectStateChanged -= btn_SelectStateChanged;
            selectAllButton.SelectStateChanged += btn_SelectStateChanged;
            panel.Controls.Add(selectAllButton);

            // The list must not be null. Callers pass the result of ToList, which never is.
            foreach (var group in entites)
            {
                var btn = CreateGroupItem(group);
                btn.GroupName = panel.Name;
                btn.SelectStateChanged -= btn_SelectStateChanged;
                btn.SelectStateChanged += btn_SelectStateChanged;

                // Only the custom panel asks for this, and only when not ReadOnly.
                if (bindRightMouseEvent)
                {
                    btn.MouseDown -= btn_MouseDown;
                    btn.MouseDown += btn_MouseDown;
                }

                panel.Controls.Add(btn);
            }
        }

        private CanSelectedExButton CreateAndInitButton(string txt, int width, int heigth)
        {
            var btn = new CanSelectedExButton();
            btn.Width = width;
            btn.Height = heigth;
            btn.Text = txt;
            btn.Margin = new Padding(10);
            btn.MouseEnterForeColor = Color.FromArgb(255, 63, 63);
            btn.SelectedStateForeColor = Color.FromArgb(255, 63, 63);
            btn.SupportAutoChangeSelectState = false;
            btn.AutoBorderColor = true;
            btn.BorderStyle = ButtonBorderStyle.Solid;
            return btn;
        }

        private CanSelectedExButton CreateGroupItem(CLSpotGroup group)
        {
            // Width is 50 px plus the name's measured width in the tab font. A name measuring 62.7
            // px gives 50 + 62 = 112, and an empty name gives 50.
            int length = 50;
            if (!string.IsNullOrEmpty(group.Name))
            {
                using (var g = this.CreateGraphics())
                {
                    float f = g.MeasureString(group.Name, tabControl.Font).Width;
                    length += (int)f;
                }
            }

            var btn = CreateAndInitButton(group.Name, length, 40);
            // A non-null Tag marks a real group button. SelectSelectAllButton and
            // MatchNeedSelectButton both tell buttons apart by this.
            btn.Tag = group;            
            return btn;
        }

        //选中指定的分组
        private void SelectLastGroup(SignIn.Entity.CLSpotGroup group)
        {
            FlowLayoutPanel curPanel;
            // With no remembered group, the date tab's "all" button is selected and the tab index
            // is left as it is.
            if (group == null)
            {
                SelectSelectAllButton(flowPanelDate);
                return;
            }
                
            // Indexes 0, 1 and 2 follow the order the pages are added in InitializeComponent. Any
            // type other than Date or Address goes to the custom tab.
            if (group.GroupType == SpotGroupType.Date)
            {
                tabControl.SelectedIndex = 0;
                curPanel = flowPanelDate;
            }
            else if (group.GroupType == SpotGroupType.Address)
            {
                tabControl.SelectedIndex = 1;
                curPanel = flowLayoutPanelAddress;
            }
            else
            {
                tabControl.SelectedIndex = 2;
                curPanel = flowLayoutPanelCustome;
            }

            var needSelectButton = MatchNeedSelectButton(curPanel, group);
            // If the group is gone, for example after a delete, the tab's "all" button is selected
            // instead.
            if (needSelectButton != null)
            {
                SelectThisButton(curPanel, needSelectButton);
            }
            else
                SelectSelectAllButton(curPanel);
        }
        //选中 当前显示的 最前面的 全部签到点 按钮
        private void SelectSelectAllButton(FlowLayoutPanel panel)
        {
            foreach (var item in panel.Controls)
            {
                // The first control with a null Tag is the "all" button, because BindData always
                // adds it first. The loop stops there.
                if (item is CanSelectedExButton && ((Control)item).Tag == null)
                {
                    (item as CanSelectedExButton).Selected = true;
                    break;
                }
            }
        }
        //选中指定按钮
        private void SelectThisButton(FlowLayoutPanel panel, CanSelectedExButton btn)
        {
            btn.Selected = true;
        }
        //查找实际的分组按钮
        private CanSelectedExButton MatchNeedSelectButton(FlowLayoutPanel panel, SignIn.Entity.CLSpotGroup group)
        {
            foreach (var item in panel.Controls)
            {
                // The type test already rejects a null Tag, so the null check adds nothing.
                if (item is CanSelectedExButton && ((Control)item).Tag != null && ((Control)item).Tag is SignIn.Entity.CLSpotGroup)
                {
                    var tmpGroup = ((Control)item).Tag as SignIn.Entity.CLSpotGroup;
                    if (Compare(group, tmpGroup))
                    {
                        return item as CanSelectedExButton;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Two positive, equal GroupIds match at once. Otherwise type, SpotType and Name must all
        /// agree. Groups with ids 0 and 0, the same type, spot type and name, match. So do ids 5
        /// and 7 if those three fields agree.
        /// </summary>
        private bool Compare(SignIn.Entity.CLSpotGroup group, SignIn.Entity.CLSpotGroup otherGroup)
        {
            if (group == null || otherGroup == null)
            {
                return false;
            }

            if (group.GroupId > 0 && otherGroup.GroupId > 0 && group.GroupId == otherGroup.GroupId)
            {
                return true;   
            }

            if (group.GroupType != otherGroup.GroupType || group.SpotType != otherGroup.SpotType)
            {
                return false;
            }

            return group.Name == otherGroup.Name;
        }

        private void btn_SelectStateChanged(object sender, SelectStateChangedEventArgs e)
        {
            // Only a button becoming selected updates SelectedGroup. For the "all" button the null
            // Tag sets SelectedGroup to null.
            if (e.Selected)
            {
                SelectedGroup = ((CanSelectedExButton) sender).Tag as SignIn.Entity.CLSpotGroup;
            }
        }

        private bool IsSupportEdit()
        {
            // Editing needs the view to be writable, and the current parameters must be online or
            // auto.
            return !ReadOnly && (ApplicationFramework.CurrentParameter.IsOnline || ApplicationFramework.CurrentParameter.IsAuto);
        }

        private void btn_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && IsSupportEdit() && sender is CanSelectedExButton)
            {
                var btn = (CanSelectedExButton)sender;
                var group = btn.Tag as SignIn.Entity.CLSpotGroup;
                // Only groups with a positive GroupId get the menu.
                if (group != null && group.GroupId > 0)
                {
                    // Stored before Show, so the menu handlers can fall back to it.
                    _menuButton = btn;
                    contextMenuStrip.Show(sender as CanSelectedExButton, e.X, e.Y);
                    // Clicking after the menu opens also selects the right-clicked button.
                    btn.PerformClick();
                }
            }
        }

        void createNewButton_Click(object sender, EventArgs e)
        {
            // Passes null where the edit handler passes the group being edited.
            var frmCreateAndEdit = new FrmAddOrUpdateSpotGroup(_presenter.GetAllSpots(), _presenter.GetAllCustomeGroups(), DisplaySpotType,null);
            // Only an OK result resets the selection, drops local data and refreshes. Any other
            // result leaves everything as it was.
            if (FrmProgress.ShowAnyForm(ParentForm, frmCreateAndEdit) == DialogResult.OK)
            {
                //选中全部签到点按钮
                SelectSelectAllButton(flowLayoutPanelCustome);
                //删除本地数据 下次激活重新加载数据
                _presenter.DeleteAllLocal();
                //刷新页面
                RefreshCurrentPage();
            }
        }

        private Control GetClickedSourceControl(object sender)
        {
            // The menu's SourceControl is used when it is set, and the stored button otherwise.
            return ((sender as ToolStripMenuItem).Owner as ContextMenuStrip).SourceControl ?? _menuButton;
        }

        private void toolStripMenuItemEdit_Click(object sender, EventArgs e)
        {
            var btn = (GetClickedSourceControl(sender) as CanSelectedExButton);
            if (btn != null)
            {
                var group = btn.Tag as SignIn.Entity.CLSpotGroup;
                // Only custom groups can be edited. Buttons on other tabs never get this menu
                // anyway.
                if (group != null && group.GroupType == SpotGroupType.Custome)
                {
                    var frmCreateAndEdit = new FrmAddOrUpdateSpotGroup(_presenter.GetAllSpots(), _presenter.GetAllCustomeGroups(), DisplaySpotType, group);
                    if (FrmProgress.ShowAnyForm(ParentForm, frmCreateAndEdit) == DialogResult.OK)
                    {//删除本地数据 下次激活重新加载数据    
                        _presenter.DeleteAllLocal();
                        // Unlike the create path, this also clears the presenter cache before
                        // refreshing.
                        ResetQuery();
                    }  
                }
            }
        }

        private void toolStripMenuItemDel_Click(object sender, EventArgs e)
        {
            var btn = (GetClickedSourceControl(sender) as CanSelectedExButton);
            if (btn != null)
            {
                var group = btn.Tag as SignIn.Entity.CLSpotGroup; 
                if (group != null && group.GroupType == SpotGroupType.Custome )                  
                {
                    // Deletes only on Yes.
                    if (ShowQuestion(String.Format("确定要删除签到点分组【{0}】吗？", group.Name), "提示", MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        _presenter.DeleteSpotGroup(group);
                    }
                }
            }
        }

        public override SpotGroupType DisplayGroupType
        {
            get { return _displayGroupType; }
        }

        /// <summary>
        /// Any index past 1 maps to Custome.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl.SelectedIndex == 0)
            {
                _displayGroupType = SpotGroupType.Date;
            }
            else if (tabControl.SelectedIndex == 1)
            {
                _displayGroupType = SpotGroupType.Address;
            }
            else
                _displayGroupType = SpotGroupType.Custome;
        }

        public override void ResetQuery()
        {
            // The cache is cleared before the refresh, so the refresh reloads data.
            this._presenter.ClearCahce();
            this.RefreshCurrentPage();
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the context menu, so disposing it also disposes the menu.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tab pages are added in date, address, custom order. SelectLastGroup and
        /// tabControl_SelectedIndexChanged both rely on that order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip = new ContextMenuStrip(this.components);
            this.toolStripMenuItemEdit = new ToolStripMenuItem();
            this.toolStripMenuItemDel = new ToolStripMenuItem();
            this.tabControl = new SpotGroupTabControlEx();
            this.tabPageDate = new TabPage();
            this.flowPanelDate = new FlowLayoutPanel();
            this.tabPageAddress = new TabPage();
            this.flowLayoutPanelAddress = new FlowLayoutPanel();
            this.tabPageCustome = new TabPage();
            this.flowLayoutPanelCustome = new FlowLayoutPanel();
            this.contextMenuStrip.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageDate.SuspendLayout();
            this.tabPageAddress.SuspendLayout();
            this.tabPageCustome.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new ToolStripItem[] {
                this.toolStripMenuItemEdit,
                this.toolStripMenuItemDel});
            this.contextMenuStrip.LayoutStyle = ToolStripLayoutStyle.Table;
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.ShowImageMargin = false;
            this.contextMenuStrip.Size = new Size(79, 52);
            // 
            // toolStripMenuItemEdit
            // 
            this.toolStripMenuItemEdit.AutoSize = false;
            this.toolStripMenuItemEdit.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripMenuItemEdit.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.toolStripMenuItemEdit.ForeColor = Color.FromArgb(75, 96, 107);
            this.toolStripMenuItemEdit.Name = "toolStripMenuItemEdit";
            this.toolStripMenuItemEdit.ShowShortcutKeys = false;
            this.toolStripMenuItemEdit.Size = new Size(100, 24);
            this.toolStripMenuItemEdit.Text = SR.GetResource("编辑");
            this.toolStripMenuItemEdit.AccessibleName = "编辑";
            this.toolStripMenuItemEdit.ToolTipText = SR.GetResource("编辑签到点分组");
            this.toolStripMenuItemEdit.Click += new EventHandler(this.toolStripMenuItemEdit_Click);
            // 
            // toolStripMenuItemDel
            // 
            this.toolStripMenuItemDel.AutoSize = false;
            this.toolStripMenuItemDel.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripMenuItemDel.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.toolStripMenuItemDel.ForeColor = Color.FromArgb(75, 96, 107);
            this.toolStripMenuItemDel.Name = "toolStripMenuItemDel";
            this.toolStripMenuItemDel.Size = new Size(100, 24);
            this.toolStripMenuItemDel.Text = SR.GetResource("删除");
            this.toolStripMenuItemDel.AccessibleName = "删除";
            this.toolStripMenuItemDel.ToolTipText = SR.GetResource("删除签到点分组");
            this.toolStripMenuItemDel.Click += new EventHandler(this.toolStripMenuItemDel_Click);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageDate);
            this.tabControl.Controls.Add(this.tabPageAddress);
            this.tabControl.Controls.Add(this.tabPageCustome);
            this.tabControl.Cursor = Cursors.Default;
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.tabControl.Font = new Font("微软雅黑", 13F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.tabControl.ForeColor = Color.FromArgb(75, 96, 107);
            this.tabControl.InactiveItemBackColor = Color.White;
            this.tabControl.ItemSize = new Size(125, 35);
            this.tabControl.Location = new Point(0, 0);
            this.tabControl.Margin = new Padding(0, 0, 22, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.Padding = new Point(0, 0);
            this.tabControl.SelectedIndex = 0;
            this.tabControl.SelectedItemBackColor = Color.FromArgb(249, 249, 249);
            this.tabControl.SelectedItemForeColor = Color.FromArgb(255, 63, 63);
            this.tabControl.SelectedItemTopHighlightHeight = 3;
            this.tabControl.Size = new Size(744, 556);
            this.tabControl.SizeMode = TabSizeMode.Fixed;
            this.tabControl.TabIndex = 1;
            this.tabControl.SelectedIndexChanged += new EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabPageDate
            // 
            this.tabPageDate.BackColor = Color.FromArgb(249, 249, 249);
            this.tabPageDate.Controls.Add(this.flowPanelDate);
            this.tabPageDate.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.tabPageDate.ForeColor = Color.FromArgb(75, 96, 107);
            this.tabPageDate.Location = new Point(4, 39);
            this.tabPageDate.Margin = new Padding(0);
            this.tabPageDate.Name = "tabPageDate";
            this.tabPageDate.Size = new Size(736, 513);
            this.tabPageDate.TabIndex = 0;
            this.tabPageDate.Text = SR.GetResource("签到时间分组");
            this.tabPageDate.AccessibleName = "签到时间分组";
            // 
            // flowPanelDate
            // 
            this.flowPanelDate.AutoScroll = true;
            this.flowPanelDate.Dock = DockStyle.Fill;
            this.flowPanelDate.Location = new Point(0, 0);
            this.flowPanelDate.Margin = new Padding(0);
            this.flowPanelDate.Name = "flowPanelDate";
            this.flowPanelDate.Padding = new Padding(10);
            this.flowPanelDate.Size = new Size(736, 513);
            this.flowPanelDate.TabIndex = 0;
            // 
            // tabPageAddress
            // 
            this.tabPageAddress.BackColor = Color.FromArgb(249, 249, 249);
            this.tabPageAddress.Controls.Add(this.flowLayoutPanelAddress);
            this.tabPageAddress.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.tabPageAddress.ForeColor = Color.FromArgb(75, 96, 107);
            this.tabPageAddress.Location = new Point(4, 39);
            this.tabPageAddress.Margin = new Padding(0);
            this.tabPageAddress.Name = "tabPageAddress";
            this.tabPageAddress.Size = new Size(692, 463);
            this.tabPageAddress.TabIndex = 1;
            this.tabPageAddress.Text = SR.GetResource("签到地点分组");
            this.tabPageAddress.AccessibleName = "签到地点分组";
            // 
            // flowLayoutPanelAddress
            // 
            this.flowLayoutPanelAddress.AutoScroll = true;
            this.flowLayoutPanelAddress.Dock = DockStyle.Fill;
            this.flowLayoutPanelAddress.Location = new Point(0, 0);
            this.flowLayoutPanelAddress.Margin = new Padding(0);
            this.flowLayoutPanelAddress.Name = "flowLayoutPanelAddress";
            this.flowLayoutPanelAddress.Padding = new Padding(10);
            this.flowLayoutPanelAddress.Size = new Size(692, 463);
            this.flowLayoutPanelAddress.TabIndex = 1;
            // 
            // tabPageCustome
            // 
            this.tabPageCustome.BackColor = Color.FromArgb(249, 249, 249);
            this.tabPageCustome.Controls.Add(this.flowLayoutPanelCustome);
            this.tabPageCustome.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.tabPageCustome.ForeColor = Color.FromArgb(75, 96, 107);
            this.tabPageCustome.Location = new Point(4, 39);
            this.tabPageCustome.Margin = new Padding(0);
            this.tabPageCustome.Name = "tabPageCustome";
            this.tabPageCustome.Size = new Size(692, 463);
            this.tabPageCustome.TabIndex = 2;
            this.tabPageCustome.Text = SR.GetResource("自定义分组");
            this.tabPageCustome.AccessibleName = "自定义分组";
            // 
            // flowLayoutPanelCustome
            // 
            this.flowLayoutPanelCustome.AutoScroll = true;
            this.flowLayoutPanelCustome.Dock = DockStyle.Fill;
            this.flowLayoutPanelCustome.Location = new Point(0, 0);
            this.flowLayoutPanelCustome.Margin = new Padding(0);
            this.flowLayoutPanelCustome.Name = "flowLayoutPanelCustome";
            this.flowLayoutPanelCustome.Padding = new Padding(10);
            this.flowLayoutPanelCustome.Size = new Size(692, 463);
            this.flowLayoutPanelCustome.TabIndex = 2;
            // 
            // UcSpotGroupView
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this.tabControl);
            this.Margin = new Padding(0);
            this.Name = "UcSpotGroupView";
            this.Size = new Size(744, 556);
            this.contextMenuStrip.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPageDate.ResumeLayout(false);
            this.tabPageAddress.ResumeLayout(false);
            this.tabPageCustome.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
