/*
 * Main window: InitializeComponent builds the title bar, navigation row, content panel and status
 * bar and wires every control and timer event. The view-interface members keep the current
 * AppConfig in CurrentEntity. Two 10 ms timers slide the title bar: the show timer grows it and,
 * on reaching 64, starts the hide timer, which shrinks it back to 28. A 3 s timer hides the upload
 * progress panel once. ShowRemoteSystemSettingButton marshals its change to the UI thread through
 * Invoke.
 */
using Newtonsoft.Json;
using SignIn.Common.Enums;
using SignIn.FaceIdentify;
using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SignIn.Components
{
    /// <summary>
    /// 触屏设备应注意每一个的操作流程，做到无时间等待（人能看到的时间）
    /// </summary>
    public sealed partial class FrmMain : SkinForm.SkinMain, ViewInterfaces.IContainerView, ViewInterfaces.ISingleEntityOperationView<Entity.AppConfig>, IMessageFilter
    {

        #region 属性




        #endregion

        #region 构造函数
        public FrmMain()
        {
            // InitializeComponent must run before any other member, since it creates every control
            // and timer they use. It also enables timerReciveDeviceMessage (30 s) and timerTopmost
            // (500 ms), so their handlers start firing as soon as the form runs.
            InitializeComponent();
        }
        #endregion

        #region 视图接口


        public System.Collections.Generic.List<Entity.AppConfig> SelectedEntities
        {
            get
            {
                // A new empty list is returned on every get, so nothing added to it is kept.
                return new System.Collections.Generic.List<Entity.AppConfig>();
            }
        }

        public Entity.AppConfig SelectedEntity
        {
            get
            {
                // This reads and writes the same CurrentEntity that LoadDataFromEntity sets.
                return CurrentEntity;
            }
            set
            {
                CurrentEntity = value;
            }
        }

        /// <summary>
        /// Does nothing, so no entity is removed.
        /// </summary>
        public void DeleteSelectedEntities()
        {

        }




        public void LoadDataFromEntity(Entity.AppConfig entity)
        {
            CurrentEntity = entity;
        }

        #endregion

        #region 按扭、菜单事件

        /// <summary>
        /// 切换到签到模块
        /// </summary>
        public void ShowBoxesPage()
        {
            StartSignIn();
        }

        private void btnPerson_Click(object sender, EventArgs e)
        {
            // Both btnPerson and lblPresonRigth are wired to this handler, so the menu is anchored
            // at whichever one was clicked.
            ShowUserMenu((Control)sender);
        }


        private void lblChangeNetworkStatus_Click(object sender, EventArgs e)
        {
            // The menu opens 2 px below the sender's bottom edge. The network-state label gets x =
            // 0, and any other sender gets x = Right − Width, which equals its Left.
            changeNetworkMenuStrip.Show((Control)sender, new Point(
                sender == lblNetworkState
                    ? 0
                    : ((Control)sender).Right - ((Control)sender).Width, ((Control)sender).Bottom + 2));
        }

        private void btnChangeSkin_Click(object sender, EventArgs e)
        {
        }

        private void btnMin_Click(object sender, EventArgs e)
        {
                this.WindowState = FormWindowState.Minimized;

        }


        /// <summary>
        /// 展示远程系统设置按扭点击事件
        /// </summary>
        public void ShowRemoteSystemSettingButton()
        {
            // Marshalled through Invoke so a caller on another thread can still change the button
            // on the UI thread.
            this.panelNetworkState.Invoke(new System.Action(() => this.btnDeviceMessage.Visible = true));
        }

        private void btnDeviceMessage_Click(object sender, EventArgs e)
        {
            ShowDeviceMessagesListView(null);
        }

        #endregion

        #region 私有方法
        private void timerHideLayer_Tick(object sender, EventArgs e)
        {
            // 28 is the title bar's designed height and its row height in tableLayoutPanelAll, so
            // the slide ends where the layout started.
            if (tableLayoutPanelTitleBar.Height <= 28)
            {
                timerHideLayer.Enabled = false;
                return;
            }

            // Each 10 ms tick shrinks the title bar to 29/30 of its height, rounded by
            // Convert.ToInt32. For example, 64 becomes 62 (from 61.87). The timer stops itself
            // once the height is at most 28.
            tableLayoutPanelTitleBar.Height = Convert.ToInt32(tableLayoutPanelTitleBar.Height / 30m * 29);
        }


        private void timerShowLayer_Tick(object sender, EventArgs e)
        {
            // The bar can end above 64. Starting from 28, the steps run 30, 32, 34, 36, 39, 42,
            // 45, 48, 51, 55, 59, 63. The next step gives 67.5, which Convert.ToInt32 rounds to
            // the even 68.
            if (tableLayoutPanelTitleBar.Height >= 64)
            {
                timerShowLayer.Enabled = false;

                //自动隐藏
                timerHideLayer.Enabled = true;

                return;
            }

            // Each tick grows the height by 30/28, e.g. 28 becomes 30, then 32. The loop ends once
            // it reaches 64, and reaching 64 starts the hide timer, so the bar always slides back
            // to 28 on its own.
            tableLayoutPanelTitleBar.Height = Convert.ToInt32(tableLayoutPanelTitleBar.Height / 28m * 30);
        }

        #endregion

        private void timerHideProgress_Tick(object sender, EventArgs e)
        {
            // This runs once, 3000 ms after the timer is enabled, and then disables itself so the
            // panel stays hidden until the next upload.
            panelProgress.Visible = false;
            Common.Logger.Info("[FrmMain]隐藏");
            timerHideProgress.Enabled = false;
        }






        public void GeneratePage()
        {
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// tableLayoutPanelAll has RowCount 4, so only its first four RowStyles apply. They place
        /// the title bar (28), navigation (66), content (fill) and status bar (32) in rows 0 to 3.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lblExtDevice = new System.Windows.Forms.Label();
            this.lblFeedback = new System.Windows.Forms.Label();
            this.btnSystemSetting = new BaseControls.MouseEnterStyleExButton();
            this.btnClose = new BaseControls.NoFoucsButton();
            this.btnMin = new BaseControls.NoFoucsButton();
            this.btnChangeSkin = new BaseControls.NoFoucsButton();
            this.btnMax = new BaseControls.MouseEnterStyleExButton();
            this.btnStartNetworkDiagnosticate = new BaseControls.MouseEnterStyleExButton();
            this.btnSetTop = new BaseControls.MouseEnterStyleExButton();
            this.lblChangeNetworkStatus = new BaseControls.MouseEnterStyleExLabel();
            this.btnToolBox = new Navgation.UcNavgationButton();
            this.btnStartSignIn = new Navgation.UcNavgationButton();
            this.timerShowLayer = new System.Windows.Forms.Timer(this.components);
            this.timerHideLayer = new System.Windows.Forms.Timer(this.components);
            this.timerHideProgress = new System.Windows.Forms.Timer(this.components);
            this.timerStartExternalDeviceManager = new System.Windows.Forms.Timer(this.components);
            this.panelAll = new System.Windows.Forms.Panel();
            this.tableLayoutPanelAll = new System.Windows.Forms.TableLayoutPanel();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.tableLayoutPanelStatus = new BaseControls.AutoDrawBorderTableLayoutPanel();
            this.panelProgress = new System.Windows.Forms.Panel();
            this.tableLayoutPanelProgress = new System.Windows.Forms.TableLayoutPanel();
            this.lblUserStatus = new System.Windows.Forms.Label();
            this.picLoading = new System.Windows.Forms.PictureBox();
            this.panelNotify = new System.Windows.Forms.Panel();
            this.tableLayoutPanelTitleBar = new System.Windows.Forms.TableLayoutPanel();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.tableLayoutPanelTopBar = new System.Windows.Forms.TableLayoutPanel();
            this.lblNeedUploadDataCount = new System.Windows.Forms.Label();
            this.panelNetworkState = new System.Windows.Forms.Panel();
            this.lblNetworkState = new System.Windows.Forms.Label();
            this.btnDeviceMessage = new BaseControls.MouseEnterStyleExButton();
            this.panelTop = new System.Windows.Forms.Panel();
            this.navButtonContainer = new System.Windows.Forms.TableLayoutPanel();
            this.panelLogo = new System.Windows.Forms.Panel();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.btnHome = new Navgation.UcNavgationButton();
            this.btnReport = new Navgation.UcNavgationButton();
            this.tableLayoutPanelPersonInfo = new System.Windows.Forms.TableLayoutPanel();
            this.btnPerson = new BaseControls.MouseEnterStyleExPanel();
            this.lblPresonRigth = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.panelContainer = new System.Windows.Forms.Panel();
            this.timerReciveDeviceMessage = new System.Windows.Forms.Timer(this.components);
            this.changeNetworkMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.autoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.offlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timerOpenSignMachine = new System.Windows.Forms.Timer(this.components);
            this.timerHideNav = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStripSystemSetting = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.systemSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkNetworkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadMobileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.extScreenMonitorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutUsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripFeedback = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemGiveFeedback = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSendErrorLog = new System.Windows.Forms.ToolStripMenuItem();
            this.timerTopmost = new System.Windows.Forms.Timer(this.components);
            this.toolTipResourceKey = new System.Windows.Forms.ToolTip(this.components);
            this.panelAll.SuspendLayout();
            this.tableLayoutPanelAll.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.tableLayoutPanelStatus.SuspendLayout();
            this.panelProgress.SuspendLayout();
            this.tableLayoutPanelProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).BeginInit();
            this.panelNotify.SuspendLayout();
            this.tableLayoutPanelTitleBar.SuspendLayout();
            this.panelTitle.SuspendLayout();
            this.tableLayoutPanelTopBar.SuspendLayout();
            this.panelNetworkState.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.navButtonContainer.SuspendLayout();
            this.panelLogo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.tableLayoutPanelPersonInfo.SuspendLayout();
            this.btnPerson.SuspendLayout();
            this.changeNetworkMenuStrip.SuspendLayout();
            this.contextMenuStripSystemSetting.SuspendLayout();
            this.contextMenuStripFeedback.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblExtDevice
            // 
            this.lblExtDevice.AccessibleName = "未启动外接设备管理";
            this.lblExtDevice.AutoSize = true;
            this.lblExtDevice.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblExtDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblExtDevice.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblExtDevice.ForeColor = System.Drawing.Color.FromArgb(123, 141, 168);
            this.lblExtDevice.Location = new System.Drawing.Point(824, 3);
            this.lblExtDevice.Margin = new System.Windows.Forms.Padding(3);
            this.lblExtDevice.Name = "lblExtDevice";
            this.lblExtDevice.Size = new System.Drawing.Size(124, 26);
            this.lblExtDevice.TabIndex = 4;
            this.lblExtDevice.Text = "未启动外接设备管理";
            this.lblExtDevice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lblExtDevice, "双击启动外接设备管理");
            this.lblExtDevice.DoubleClick += new System.EventHandler(this.lblExtDevice_DoubleClick);
            // 
            // lblFeedback
            // 
            this.lblFeedback.AccessibleName = "问题反馈";
            this.lblFeedback.AutoSize = true;
            this.lblFeedback.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFeedback.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFeedback.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFeedback.ForeColor = System.Drawing.Color.FromArgb(123, 141, 168);
            this.lblFeedback.Location = new System.Drawing.Point(954, 3);
            this.lblFeedback.Margin = new System.Windows.Forms.Padding(3);
            this.lblFeedback.Name = "lblFeedback";
            this.lblFeedback.Size = new System.Drawing.Size(59, 26);
            this.lblFeedback.TabIndex = 7;
            this.lblFeedback.Text = "问题反馈";
            this.lblFeedback.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lblFeedback, "点击反馈意见");
            this.lblFeedback.Click += new System.EventHandler(this.lblFeedback_Click);
            // 
            // btnSystemSetting
            // 
            this.btnSystemSetting.ActionDescription = null;
            this.btnSystemSetting.ActionName = null;
            this.btnSystemSetting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnSystemSetting.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnSystemSetting.FlatAppearance.BorderSize = 0;
            this.btnSystemSetting.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gainsboro;
            this.btnSystemSetting.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSystemSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSystemSetting.Image = Properties.Resources.icon_sysconfig;
            this.btnSystemSetting.Location = new System.Drawing.Point(895, 3);
            this.btnSystemSetting.MouseEnterBackgroundImage = null;
            this.btnSystemSetting.MouseEnterFont = null;
            this.btnSystemSetting.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnSystemSetting.Name = "btnSystemSetting";
            this.btnSystemSetting.NotSupportBackgroundImage = null;
            this.btnSystemSetting.NotSupportFont = null;
            this.btnSystemSetting.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnSystemSetting.NotSupportLanClientModel = false;
            this.btnSystemSetting.NotSupportOfflineModel = true;
            this.btnSystemSetting.NotSupportPartialClientModel = false;
            this.btnSystemSetting.Selectable = false;
            this.btnSystemSetting.Size = new System.Drawing.Size(22, 22);
            this.btnSystemSetting.TabIndex = 1000015;
            this.toolTip.SetToolTip(this.btnSystemSetting, "点击显示更多操作");
            this.btnSystemSetting.ToolTipText = null;
            this.btnSystemSetting.UseVisualStyleBackColor = true;
            this.btnSystemSetting.Click += new System.EventHandler(this.btnSystemSetting_Click);
            // 
            // btnClose
            // 
            this.btnClose.ActionDescription = null;
            this.btnClose.ActionName = null;
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gainsboro;
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Image = Properties.Resources.状态栏_取消_22x22;
            this.btnClose.Location = new System.Drawing.Point(994, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.NotSupportBackgroundImage = null;
            this.btnClose.NotSupportFont = null;
            this.btnClose.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnClose.NotSupportLanClientModel = false;
            this.btnClose.NotSupportOfflineModel = false;
            this.btnClose.NotSupportPartialClientModel = false;
            this.btnClose.Selectable = false;
            this.btnClose.Size = new System.Drawing.Size(22, 22);
            this.btnClose.TabIndex = 1000003;
            this.btnClose.TabStop = false;
            this.toolTip.SetToolTip(this.btnClose, "点击关闭程序");
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnMin
            // 
            this.btnMin.ActionDescription = null;
            this.btnMin.ActionName = null;
            this.btnMin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMin.FlatAppearance.BorderSize = 0;
            this.btnMin.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gainsboro;
            this.btnMin.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnMin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMin.Image = Properties.Resources.状态栏_最小化_22x22;
            this.btnMin.Location = new System.Drawing.Point(928, 3);
            this.btnMin.Name = "btnMin";
            this.btnMin.NotSupportBackgroundImage = null;
            this.btnMin.NotSupportFont = null;
            this.btnMin.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnMin.NotSupportLanClientModel = false;
            this.btnMin.NotSupportOfflineModel = false;
            this.btnMin.NotSupportPartialClientModel = false;
            this.btnMin.Selectable = false;
            this.btnMin.Size = new System.Drawing.Size(22, 22);
            this.btnMin.TabIndex = 1000001;
            this.btnMin.TabStop = false;
            this.toolTip.SetToolTip(this.btnMin, "点击最小化窗口");
            this.btnMin.UseVisualStyleBackColor = true;
            this.btnMin.Click += new System.EventHandler(this.btnMin_Click);
            // 
            // btnChangeSkin
            // 
            this.btnChangeSkin.ActionDescription = null;
            this.btnChangeSkin.ActionName = null;
            this.btnChangeSkin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnChangeSkin.FlatAppearance.BorderSize = 0;
            this.btnChangeSkin.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gainsboro;
            this.btnChangeSkin.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnChangeSkin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChangeSkin.Image = Properties.Resources.状态栏_换肤_22x22;
            this.btnChangeSkin.Location = new System.Drawing.Point(862, 3);
            this.btnChangeSkin.Name = "btnChangeSkin";
            this.btnChangeSkin.NotSupportBackgroundImage = null;
            this.btnChangeSkin.NotSupportFont = null;
            this.btnChangeSkin.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnChangeSkin.NotSupportLanClientModel = false;
            this.btnChangeSkin.NotSupportOfflineModel = false;
            this.btnChangeSkin.NotSupportPartialClientModel = false;
            this.btnChangeSkin.Selectable = false;
            this.btnChangeSkin.Size = new System.Drawing.Size(1, 22);
            this.btnChangeSkin.TabIndex = 3;
            this.btnChangeSkin.TabStop = false;
            this.toolTip.SetToolTip(this.btnChangeSkin, "点击更换皮肤");
            this.btnChangeSkin.UseVisualStyleBackColor = true;
            this.btnChangeSkin.Visible = false;
            this.btnChangeSkin.Click += new System.EventHandler(this.btnChangeSkin_Click);
            // 
            // btnMax
            // 
            this.btnMax.ActionDescription = null;
            this.btnMax.ActionName = null;
            this.btnMax.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMax.FlatAppearance.BorderSize = 0;
            this.btnMax.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gainsboro;
            this.btnMax.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnMax.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMax.Image = Properties.Resources.btnMax;
            this.btnMax.Location = new System.Drawing.Point(961, 3);
            this.btnMax.MouseEnterBackgroundImage = null;
            this.btnMax.MouseEnterFont = null;
            this.btnMax.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnMax.Name = "btnMax";
            this.btnMax.NotSupportBackgroundImage = null;
            this.btnMax.NotSupportFont = null;
            this.btnMax.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnMax.NotSupportLanClientModel = false;
            this.btnMax.NotSupportOfflineModel = false;
            this.btnMax.NotSupportPartialClientModel = false;
            this.btnMax.Selectable = false;
            this.btnMax.Size = new System.Drawing.Size(22, 22);
            this.btnMax.TabIndex = 1000002;
            this.toolTip.SetToolTip(this.btnMax, "点击最大化显示");
            this.btnMax.ToolTipText = null;
            this.btnMax.UseVisualStyleBackColor = true;
            this.btnMax.Click += new System.EventHandler(this.btnMax_Click);
            // 
            // btnStartNetworkDiagnosticate
            // 
            this.btnStartNetworkDiagnosticate.ActionDescription = null;
            this.btnStartNetworkDiagnosticate.ActionName = null;
            this.btnStartNetworkDiagnosticate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnStartNetworkDiagnosticate.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnStartNetworkDiagnosticate.FlatAppearance.BorderSize = 0;
            this.btnStartNetworkDiagnosticate.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gainsboro;
            this.btnStartNetworkDiagnosticate.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnStartNetworkDiagnosticate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStartNetworkDiagnosticate.Image = Properties.Resources.状态栏_测速_22x22;
            this.btnStartNetworkDiagnosticate.Location = new System.Drawing.Point(796, 3);
            this.btnStartNetworkDiagnosticate.MouseEnterBackgroundImage = null;
            this.btnStartNetworkDiagnosticate.MouseEnterFont = null;
            this.btnStartNetworkDiagnosticate.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnStartNetworkDiagnosticate.Name = "btnStartNetworkDiagnosticate";
            this.btnStartNetworkDiagnosticate.NotSupportBackgroundImage = null;
            this.btnStartNetworkDiagnosticate.NotSupportFont = null;
            this.btnStartNetworkDiagnosticate.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnStartNetworkDiagnosticate.NotSupportLanClientModel = false;
            this.btnStartNetworkDiagnosticate.NotSupportOfflineModel = true;
            this.btnStartNetworkDiagnosticate.NotSupportPartialClientModel = false;
            this.btnStartNetworkDiagnosticate.Selectable = false;
            this.btnStartNetworkDiagnosticate.Size = new System.Drawing.Size(22, 22);
            this.btnStartNetworkDiagnosticate.TabIndex = 1000002;
            this.toolTip.SetToolTip(this.btnStartNetworkDiagnosticate, "点击检测网络");
            this.btnStartNetworkDiagnosticate.ToolTipText = null;
            this.btnStartNetworkDiagnosticate.UseVisualStyleBackColor = true;
            this.btnStartNetworkDiagnosticate.Visible = false;
            this.btnStartNetworkDiagnosticate.Click += new System.EventHandler(this.btnStartNetworkDiagnosticate_Click);
            // 
            // btnSetTop
            // 
            this.btnSetTop.ActionDescription = null;
            this.btnSetTop.ActionName = null;
            this.btnSetTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnSetTop.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnSetTop.FlatAppearance.BorderSize = 0;
            this.btnSetTop.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gainsboro;
            this.btnSetTop.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSetTop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetTop.Image = Properties.Resources.icon_notop;
            this.btnSetTop.Location = new System.Drawing.Point(829, 3);
            this.btnSetTop.MouseEnterBackgroundImage = null;
            this.btnSetTop.MouseEnterFont = null;
            this.btnSetTop.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnSetTop.Name = "btnSetTop";
            this.btnSetTop.NotSupportBackgroundImage = null;
            this.btnSetTop.NotSupportFont = null;
            this.btnSetTop.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnSetTop.NotSupportLanClientModel = false;
            this.btnSetTop.NotSupportOfflineModel = true;
            this.btnSetTop.NotSupportPartialClientModel = false;
            this.btnSetTop.Selectable = false;
            this.btnSetTop.Size = new System.Drawing.Size(22, 22);
            this.btnSetTop.TabIndex = 1000016;
            this.btnSetTop.Tag = "0";
            this.toolTip.SetToolTip(this.btnSetTop, "置顶");
            this.btnSetTop.ToolTipText = "";
            this.btnSetTop.UseVisualStyleBackColor = true;
            this.btnSetTop.Visible = false;
            this.btnSetTop.Click += new System.EventHandler(this.btnSetTop_Click);
            // 
            // lblChangeNetworkStatus
            // 
            this.lblChangeNetworkStatus.AccessibleName = "[切换]";
            this.lblChangeNetworkStatus.ActionDescription = null;
            this.lblChangeNetworkStatus.ActionName = null;
            this.lblChangeNetworkStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblChangeNetworkStatus.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblChangeNetworkStatus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblChangeNetworkStatus.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblChangeNetworkStatus.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblChangeNetworkStatus.Location = new System.Drawing.Point(84, 1);
            this.lblChangeNetworkStatus.Margin = new System.Windows.Forms.Padding(0);
            this.lblChangeNetworkStatus.MouseEnterBackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblChangeNetworkStatus.MouseEnterBackgroundImage = null;
            this.lblChangeNetworkStatus.MouseEnterFont = null;
            this.lblChangeNetworkStatus.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.lblChangeNetworkStatus.Name = "lblChangeNetworkStatus";
            this.lblChangeNetworkStatus.NotSupportBackgroundImage = null;
            this.lblChangeNetworkStatus.NotSupportFont = null;
            this.lblChangeNetworkStatus.NotSupportForeColor = System.Drawing.Color.Empty;
            this.lblChangeNetworkStatus.NotSupportLanClientModel = false;
            this.lblChangeNetworkStatus.NotSupportOfflineModel = false;
            this.lblChangeNetworkStatus.NotSupportPartialClientModel = false;
            this.lblChangeNetworkStatus.Size = new System.Drawing.Size(45, 26);
            this.lblChangeNetworkStatus.TabIndex = 1000011;
            this.lblChangeNetworkStatus.Text = "[切换]";
            this.lblChangeNetworkStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lblChangeNetworkStatus, "点击切换到网络模式");
            this.lblChangeNetworkStatus.ToolTipText = null;
            this.lblChangeNetworkStatus.Click += new System.EventHandler(this.lblChangeNetworkStatus_Click);
            // 
            // btnToolBox
            // 
            this.btnToolBox.AccessibleName = "工具箱";
            this.btnToolBox.ActionDescription = null;
            this.btnToolBox.ActionName = null;
            this.btnToolBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnToolBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnToolBox.FlatAppearance.BorderSize = 0;
            this.btnToolBox.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(228, 45, 45);
            this.btnToolBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnToolBox.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnToolBox.ForeColor = System.Drawing.Color.White;
            this.btnToolBox.LinkedControl = null;
            this.btnToolBox.Location = new System.Drawing.Point(510, 0);
            this.btnToolBox.Margin = new System.Windows.Forms.Padding(0);
            this.btnToolBox.Name = "btnToolBox";
            this.btnToolBox.NotSupportBackgroundImage = null;
            this.btnToolBox.NotSupportFont = null;
            this.btnToolBox.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnToolBox.NotSupportLanClientModel = false;
            this.btnToolBox.NotSupportOfflineModel = false;
            this.btnToolBox.NotSupportPartialClientModel = false;
            this.btnToolBox.Selectable = false;
            this.btnToolBox.Size = new System.Drawing.Size(150, 66);
            this.btnToolBox.TabIndex = 100003;
            this.btnToolBox.TabStop = false;
            this.btnToolBox.Text = "工具箱";
            this.toolTip.SetToolTip(this.btnToolBox, "点击打开工具箱");
            this.btnToolBox.UseVisualStyleBackColor = true;
            // 
            // btnStartSignIn
            // 
            this.btnStartSignIn.AccessibleName = "开始现场签到";
            this.btnStartSignIn.ActionDescription = null;
            this.btnStartSignIn.ActionName = null;
            this.btnStartSignIn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnStartSignIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStartSignIn.FlatAppearance.BorderSize = 0;
            this.btnStartSignIn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(228, 45, 45);
            this.btnStartSignIn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStartSignIn.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnStartSignIn.ForeColor = System.Drawing.Color.White;
            this.btnStartSignIn.LinkedControl = null;
            this.btnStartSignIn.Location = new System.Drawing.Point(660, 0);
            this.btnStartSignIn.Margin = new System.Windows.Forms.Padding(0);
            this.btnStartSignIn.Name = "btnStartSignIn";
            this.btnStartSignIn.NotSupportBackgroundImage = null;
            this.btnStartSignIn.NotSupportFont = null;
            this.btnStartSignIn.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnStartSignIn.NotSupportLanClientModel = false;
            this.btnStartSignIn.NotSupportOfflineModel = false;
            this.btnStartSignIn.NotSupportPartialClientModel = false;
            this.btnStartSignIn.Selectable = false;
            this.btnStartSignIn.Size = new System.Drawing.Size(150, 66);
            this.btnStartSignIn.TabIndex = 100004;
            this.btnStartSignIn.TabStop = false;
            this.btnStartSignIn.Text = "开始现场签到";
            this.toolTip.SetToolTip(this.btnStartSignIn, "点击打开现场签到");
            this.btnStartSignIn.UseVisualStyleBackColor = true;
            this.btnStartSignIn.Visible = false;
            // 
            // timerShowLayer
            // 
            this.timerShowLayer.Interval = 10;
            this.timerShowLayer.Tick += new System.EventHandler(this.timerShowLayer_Tick);
            // 
            // timerHideLayer
            // 
            this.timerHideLayer.Interval = 10;
            this.timerHideLayer.Tick += new System.EventHandler(this.timerHideLayer_Tick);
            // 
            // timerHideProgress
            // 
            this.timerHideProgress.Interval = 3000;
            this.timerHideProgress.Tick += new System.EventHandler(this.timerHideProgress_Tick);
            // 
            // timerStartExternalDeviceManager
            // 
            this.timerStartExternalDeviceManager.Interval = 1000;
            this.timerStartExternalDeviceManager.Tick += new System.EventHandler(this.timerStartExternalDeviceManager_Tick);
            // 
            // panelAll
            // 
            this.panelAll.Controls.Add(this.tableLayoutPanelAll);
            this.panelAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAll.Location = new System.Drawing.Point(0, 0);
            this.panelAll.Margin = new System.Windows.Forms.Padding(0);
            this.panelAll.Name = "panelAll";
            this.panelAll.Size = new System.Drawing.Size(1024, 730);
            this.panelAll.TabIndex = 0;
            // 
            // tableLayoutPanelAll
            // 
            this.tableLayoutPanelAll.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanelAll.ColumnCount = 1;
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.Controls.Add(this.panelBottom, 0, 3);
            this.tableLayoutPanelAll.Controls.Add(this.tableLayoutPanelTitleBar, 0, 0);
            this.tableLayoutPanelAll.Controls.Add(this.panelTop, 0, 1);
            this.tableLayoutPanelAll.Controls.Add(this.panelContainer, 0, 2);
            this.tableLayoutPanelAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAll.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelAll.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            this.tableLayoutPanelAll.RowCount = 4;
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelAll.Size = new System.Drawing.Size(1024, 730);
            this.tableLayoutPanelAll.TabIndex = 1;
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.White;
            this.panelBottom.Controls.Add(this.tableLayoutPanelStatus);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBottom.Location = new System.Drawing.Point(0, 698);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(1024, 32);
            this.panelBottom.TabIndex = 1;
            // 
            // tableLayoutPanelStatus
            // 
            this.tableLayoutPanelStatus.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelStatus.BorderType = BorderType.Top;
            this.tableLayoutPanelStatus.ColumnCount = 5;
            this.tableLayoutPanelStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPanelStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanelStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanelStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanelStatus.Controls.Add(this.panelProgress, 1, 0);
            this.tableLayoutPanelStatus.Controls.Add(this.lblFeedback, 3, 0);
            this.tableLayoutPanelStatus.Controls.Add(this.lblExtDevice, 2, 0);
            this.tableLayoutPanelStatus.Controls.Add(this.panelNotify, 0, 0);
            this.tableLayoutPanelStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelStatus.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelStatus.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelStatus.Name = "tableLayoutPanelStatus";
            this.tableLayoutPanelStatus.RowCount = 1;
            this.tableLayoutPanelStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelStatus.Size = new System.Drawing.Size(1024, 32);
            this.tableLayoutPanelStatus.TabIndex = 0;
            // 
            // panelProgress
            // 
            this.panelProgress.Controls.Add(this.tableLayoutPanelProgress);
            this.panelProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelProgress.Location = new System.Drawing.Point(3, 3);
            this.panelProgress.Name = "panelProgress";
            this.panelProgress.Size = new System.Drawing.Size(815, 26);
            this.panelProgress.TabIndex = 8;
            // 
            // tableLayoutPanelProgress
            // 
            this.tableLayoutPanelProgress.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelProgress.ColumnCount = 3;
            this.tableLayoutPanelProgress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelProgress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelProgress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelProgress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProgress.Controls.Add(this.lblUserStatus, 2, 0);
            this.tableLayoutPanelProgress.Controls.Add(this.picLoading, 1, 0);
            this.tableLayoutPanelProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelProgress.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelProgress.Name = "tableLayoutPanelProgress";
            this.tableLayoutPanelProgress.RowCount = 1;
            this.tableLayoutPanelProgress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelProgress.Size = new System.Drawing.Size(815, 26);
            this.tableLayoutPanelProgress.TabIndex = 0;
            this.tableLayoutPanelProgress.Visible = false;
            // 
            // lblUserStatus
            // 
            this.lblUserStatus.AccessibleName = "正在上传来宾头像";
            this.lblUserStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblUserStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUserStatus.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblUserStatus.ForeColor = System.Drawing.Color.FromArgb(23, 115, 254);
            this.lblUserStatus.Location = new System.Drawing.Point(43, 0);
            this.lblUserStatus.Name = "lblUserStatus";
            this.lblUserStatus.Size = new System.Drawing.Size(769, 26);
            this.lblUserStatus.TabIndex = 3;
            this.lblUserStatus.Text = "正在上传来宾头像";
            this.lblUserStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picLoading
            // 
            this.picLoading.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picLoading.Image = Properties.Resources.icon_loading_gif_20x20;
            this.picLoading.Location = new System.Drawing.Point(15, 3);
            this.picLoading.Name = "picLoading";
            this.picLoading.Size = new System.Drawing.Size(20, 20);
            this.picLoading.TabIndex = 4;
            this.picLoading.TabStop = false;
            // 
            // panelNotify
            // 
            this.panelNotify.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelNotify.Location = new System.Drawing.Point(0, 0);
            this.panelNotify.Margin = new System.Windows.Forms.Padding(0);
            this.panelNotify.Name = "panelNotify";
            this.panelNotify.Size = new System.Drawing.Size(1, 32);
            this.panelNotify.TabIndex = 9;
            // 
            // tableLayoutPanelTitleBar
            // 
            this.tableLayoutPanelTitleBar.ColumnCount = 1;
            this.tableLayoutPanelTitleBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTitleBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelTitleBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTitleBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelTitleBar.Controls.Add(this.panelTitle, 0, 0);
            this.tableLayoutPanelTitleBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTitleBar.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelTitleBar.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelTitleBar.Name = "tableLayoutPanelTitleBar";
            this.tableLayoutPanelTitleBar.RowCount = 1;
            this.tableLayoutPanelTitleBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTitleBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanelTitleBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTitleBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanelTitleBar.Size = new System.Drawing.Size(1024, 28);
            this.tableLayoutPanelTitleBar.TabIndex = 2;
            // 
            // panelTitle
            // 
            this.panelTitle.Controls.Add(this.tableLayoutPanelTopBar);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTitle.Location = new System.Drawing.Point(0, 0);
            this.panelTitle.Margin = new System.Windows.Forms.Padding(0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(1024, 28);
            this.panelTitle.TabIndex = 0;
            this.panelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTitle_MouseDown);
            this.panelTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelTitle_MouseMove);
            this.panelTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelTitle_MouseUp);
            // 
            // tableLayoutPanelTopBar
            // 
            this.tableLayoutPanelTopBar.ColumnCount = 20;
            this.tableLayoutPanelTopBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 165F));
            this.tableLayoutPanelTopBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanelTopBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTopBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanelTopBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanelTopBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelTopBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanelTopBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelTopBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPanelTopBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPanelTopBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanelTopBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelTopBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanelTopBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelTopBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanelTopBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelTopBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanelTopBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelTopBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanelTopBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelTopBar.Controls.Add(this.btnSystemSetting, 12, 0);
            this.tableLayoutPanelTopBar.Controls.Add(this.lblNeedUploadDataCount, 0, 0);
            this.tableLayoutPanelTopBar.Controls.Add(this.btnClose, 18, 0);
            this.tableLayoutPanelTopBar.Controls.Add(this.btnMin, 14, 0);
            this.tableLayoutPanelTopBar.Controls.Add(this.btnChangeSkin, 8, 0);
            this.tableLayoutPanelTopBar.Controls.Add(this.panelNetworkState, 0, 0);
            this.tableLayoutPanelTopBar.Controls.Add(this.btnMax, 16, 0);
            this.tableLayoutPanelTopBar.Controls.Add(this.btnDeviceMessage, 10, 0);
            this.tableLayoutPanelTopBar.Controls.Add(this.btnSetTop, 6, 0);
            this.tableLayoutPanelTopBar.Controls.Add(this.btnStartNetworkDiagnosticate, 4, 0);
            this.tableLayoutPanelTopBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTopBar.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelTopBar.Name = "tableLayoutPanelTopBar";
            this.tableLayoutPanelTopBar.RowCount = 1;
            this.tableLayoutPanelTopBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTopBar.Size = new System.Drawing.Size(1024, 28);
            this.tableLayoutPanelTopBar.TabIndex = 0;
            this.tableLayoutPanelTopBar.DoubleClick += new System.EventHandler(this.tableLayoutPanel3_DoubleClick);
            this.tableLayoutPanelTopBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTitle_MouseDown);
            this.tableLayoutPanelTopBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelTitle_MouseMove);
            this.tableLayoutPanelTopBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelTitle_MouseUp);
            // 
            // lblNeedUploadDataCount
            // 
            this.lblNeedUploadDataCount.AccessibleName = "";
            this.lblNeedUploadDataCount.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblNeedUploadDataCount.AutoSize = true;
            this.lblNeedUploadDataCount.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblNeedUploadDataCount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblNeedUploadDataCount.ForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.lblNeedUploadDataCount.Location = new System.Drawing.Point(165, 5);
            this.lblNeedUploadDataCount.Margin = new System.Windows.Forms.Padding(0);
            this.lblNeedUploadDataCount.Name = "lblNeedUploadDataCount";
            this.lblNeedUploadDataCount.Size = new System.Drawing.Size(109, 17);
            this.lblNeedUploadDataCount.TabIndex = 1000013;
            this.lblNeedUploadDataCount.Text = "[999条数据未同步]";
            this.lblNeedUploadDataCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNeedUploadDataCount.Visible = false;
            // 
            // panelNetworkState
            // 
            this.panelNetworkState.Controls.Add(this.lblChangeNetworkStatus);
            this.panelNetworkState.Controls.Add(this.lblNetworkState);
            this.panelNetworkState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelNetworkState.Location = new System.Drawing.Point(0, 0);
            this.panelNetworkState.Margin = new System.Windows.Forms.Padding(0);
            this.panelNetworkState.Name = "panelNetworkState";
            this.panelNetworkState.Size = new System.Drawing.Size(165, 28);
            this.panelNetworkState.TabIndex = 10000;
            // 
            // lblNetworkState
            // 
            this.lblNetworkState.AccessibleName = "";
            this.lblNetworkState.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblNetworkState.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblNetworkState.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblNetworkState.Image = Properties.Resources.changeNetwork_icon_auto;
            this.lblNetworkState.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNetworkState.Location = new System.Drawing.Point(16, 6);
            this.lblNetworkState.Name = "lblNetworkState";
            this.lblNetworkState.Size = new System.Drawing.Size(55, 17);
            this.lblNetworkState.TabIndex = 0;
            this.lblNetworkState.Text = "   未知";
            // 
            // btnDeviceMessage
            // 
            this.btnDeviceMessage.ActionDescription = null;
            this.btnDeviceMessage.ActionName = null;
            this.btnDeviceMessage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDeviceMessage.FlatAppearance.BorderSize = 0;
            this.btnDeviceMessage.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gainsboro;
            this.btnDeviceMessage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnDeviceMessage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeviceMessage.Image = Properties.Resources.btnDeviceMessage;
            this.btnDeviceMessage.Location = new System.Drawing.Point(862, 3);
            this.btnDeviceMessage.MouseEnterBackgroundImage = null;
            this.btnDeviceMessage.MouseEnterFont = null;
            this.btnDeviceMessage.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnDeviceMessage.Name = "btnDeviceMessage";
            this.btnDeviceMessage.NotSupportBackgroundImage = null;
            this.btnDeviceMessage.NotSupportFont = null;
            this.btnDeviceMessage.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnDeviceMessage.NotSupportLanClientModel = false;
            this.btnDeviceMessage.NotSupportOfflineModel = false;
            this.btnDeviceMessage.NotSupportPartialClientModel = false;
            this.btnDeviceMessage.Selectable = false;
            this.btnDeviceMessage.Size = new System.Drawing.Size(22, 22);
            this.btnDeviceMessage.TabIndex = 1000014;
            this.btnDeviceMessage.ToolTipText = null;
            this.btnDeviceMessage.UseVisualStyleBackColor = true;
            this.btnDeviceMessage.Click += new System.EventHandler(this.btnDeviceMessage_Click);
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(255, 63, 63);
            this.panelTop.Controls.Add(this.navButtonContainer);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTop.Location = new System.Drawing.Point(0, 28);
            this.panelTop.Margin = new System.Windows.Forms.Padding(0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1024, 66);
            this.panelTop.TabIndex = 3;
            // 
            // navButtonContainer
            // 
            this.navButtonContainer.ColumnCount = 6;
            this.navButtonContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 210F));
            this.navButtonContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.navButtonContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.navButtonContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.navButtonContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.navButtonContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.navButtonContainer.Controls.Add(this.panelLogo, 0, 0);
            this.navButtonContainer.Controls.Add(this.btnHome, 1, 0);
            this.navButtonContainer.Controls.Add(this.btnReport, 2, 0);
            this.navButtonContainer.Controls.Add(this.btnToolBox, 3, 0);
            this.navButtonContainer.Controls.Add(this.btnStartSignIn, 4, 0);
            this.navButtonContainer.Controls.Add(this.tableLayoutPanelPersonInfo, 5, 0);
            this.navButtonContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navButtonContainer.Location = new System.Drawing.Point(0, 0);
            this.navButtonContainer.Margin = new System.Windows.Forms.Padding(0);
            this.navButtonContainer.Name = "navButtonContainer";
            this.navButtonContainer.RowCount = 1;
            this.navButtonContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.navButtonContainer.Size = new System.Drawing.Size(1024, 66);
            this.navButtonContainer.TabIndex = 3;
            // 
            // panelLogo
            // 
            this.panelLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelLogo.Controls.Add(this.picLogo);
            this.panelLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLogo.Location = new System.Drawing.Point(0, 0);
            this.panelLogo.Margin = new System.Windows.Forms.Padding(0);
            this.panelLogo.Name = "panelLogo";
            this.panelLogo.Size = new System.Drawing.Size(210, 66);
            this.panelLogo.TabIndex = 0;
            // 
            // picLogo
            // 
            this.picLogo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.picLogo.BackColor = System.Drawing.Color.Transparent;
            this.picLogo.BackgroundImage = Properties.Resources.logo;
            this.picLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picLogo.Location = new System.Drawing.Point(10, 10);
            this.picLogo.Margin = new System.Windows.Forms.Padding(0);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(190, 46);
            this.picLogo.TabIndex = 0;
            this.picLogo.TabStop = false;
            // 
            // btnHome
            // 
            this.btnHome.AccessibleName = "主页";
            this.btnHome.ActionDescription = null;
            this.btnHome.ActionName = null;
            this.btnHome.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnHome.FlatAppearance.BorderSize = 0;
            this.btnHome.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(228, 45, 45);
            this.btnHome.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHome.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnHome.ForeColor = System.Drawing.Color.White;
            this.btnHome.LinkedControl = null;
            this.btnHome.Location = new System.Drawing.Point(210, 0);
            this.btnHome.Margin = new System.Windows.Forms.Padding(0);
            this.btnHome.Name = "btnHome";
            this.btnHome.NotSupportBackgroundImage = null;
            this.btnHome.NotSupportFont = null;
            this.btnHome.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnHome.NotSupportLanClientModel = false;
            this.btnHome.NotSupportOfflineModel = false;
            this.btnHome.NotSupportPartialClientModel = false;
            this.btnHome.Selectable = false;
            this.btnHome.Size = new System.Drawing.Size(150, 66);
            this.btnHome.TabIndex = 100001;
            this.btnHome.TabStop = false;
            this.btnHome.Text = "主页";
            this.btnHome.UseVisualStyleBackColor = true;
            // 
            // btnReport
            // 
            this.btnReport.AccessibleName = "数据管理";
            this.btnReport.ActionDescription = null;
            this.btnReport.ActionName = null;
            this.btnReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnReport.FlatAppearance.BorderSize = 0;
            this.btnReport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(228, 45, 45);
            this.btnReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReport.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnReport.ForeColor = System.Drawing.Color.White;
            this.btnReport.LinkedControl = null;
            this.btnReport.Location = new System.Drawing.Point(360, 0);
            this.btnReport.Margin = new System.Windows.Forms.Padding(0);
            this.btnReport.Name = "btnReport";
            this.btnReport.NotSupportBackgroundImage = null;
            this.btnReport.NotSupportFont = null;
            this.btnReport.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnReport.NotSupportLanClientModel = true;
            this.btnReport.NotSupportOfflineModel = true;
            this.btnReport.NotSupportPartialClientModel = true;
            this.btnReport.Selectable = false;
            this.btnReport.Size = new System.Drawing.Size(150, 66);
            this.btnReport.TabIndex = 100002;
            this.btnReport.TabStop = false;
            this.btnReport.Text = "数据管理";
            this.btnReport.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelPersonInfo
            // 
            this.tableLayoutPanelPersonInfo.ColumnCount = 4;
            this.tableLayoutPanelPersonInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelPersonInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelPersonInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanelPersonInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelPersonInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelPersonInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelPersonInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelPersonInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanelPersonInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelPersonInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelPersonInfo.Controls.Add(this.btnPerson, 2, 0);
            this.tableLayoutPanelPersonInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelPersonInfo.Location = new System.Drawing.Point(810, 0);
            this.tableLayoutPanelPersonInfo.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelPersonInfo.Name = "tableLayoutPanelPersonInfo";
            this.tableLayoutPanelPersonInfo.RowCount = 1;
            this.tableLayoutPanelPersonInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelPersonInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelPersonInfo.Size = new System.Drawing.Size(214, 66);
            this.tableLayoutPanelPersonInfo.TabIndex = 5;
            // 
            // btnPerson
            // 
            this.btnPerson.AutoDrawBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.btnPerson.BorderColor = System.Drawing.Color.FromArgb(227, 227, 227);
            this.btnPerson.Controls.Add(this.lblPresonRigth);
            this.btnPerson.Controls.Add(this.lblUserName);
            this.btnPerson.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPerson.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPerson.Location = new System.Drawing.Point(89, 0);
            this.btnPerson.Margin = new System.Windows.Forms.Padding(0);
            this.btnPerson.MouseEnterBackColor = System.Drawing.Color.Empty;
            this.btnPerson.MouseEnterBackgroundImage = null;
            this.btnPerson.MouseEnterTitleColor = System.Drawing.Color.Empty;
            this.btnPerson.MouseEnterTitleFont = null;
            this.btnPerson.Name = "btnPerson";
            this.btnPerson.NotSupportLanClientModel = false;
            this.btnPerson.NotSupportOfflineModel = false;
            this.btnPerson.NotSupportPartialClientModel = false;
            this.btnPerson.ShowTitle = true;
            this.btnPerson.Size = new System.Drawing.Size(120, 66);
            this.btnPerson.TabIndex = 100005;
            this.btnPerson.Title = "张小明";
            this.btnPerson.TitleAutoSize = false;
            this.btnPerson.TitleDock = System.Windows.Forms.DockStyle.None;
            this.btnPerson.TitleFont = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnPerson.TitleForeColor = System.Drawing.Color.White;
            this.btnPerson.TitleHeight = 20;
            this.btnPerson.TitleLocation = new System.Drawing.Point(35, 22);
            this.btnPerson.TitleMargin = new System.Windows.Forms.Padding(0);
            this.btnPerson.TitleSize = new System.Drawing.Size(63, 20);
            this.btnPerson.TitleTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPerson.TitleWidth = 63;
            this.btnPerson.ViewImage = null;
            this.btnPerson.ViewImageRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.btnPerson.Click += new System.EventHandler(this.btnPerson_Click);
            // 
            // lblPresonRigth
            // 
            this.lblPresonRigth.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblPresonRigth.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblPresonRigth.ForeColor = System.Drawing.Color.White;
            this.lblPresonRigth.Image = Properties.Resources.btn_Person_Right;
            this.lblPresonRigth.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPresonRigth.Location = new System.Drawing.Point(86, 0);
            this.lblPresonRigth.Name = "lblPresonRigth";
            this.lblPresonRigth.Size = new System.Drawing.Size(34, 66);
            this.lblPresonRigth.TabIndex = 3;
            this.lblPresonRigth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPresonRigth.Click += new System.EventHandler(this.btnPerson_Click);
            // 
            // lblUserName
            // 
            this.lblUserName.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblUserName.ForeColor = System.Drawing.Color.White;
            this.lblUserName.Image = Properties.Resources.icon_Person_left_28x28;
            this.lblUserName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblUserName.Location = new System.Drawing.Point(0, 0);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(34, 66);
            this.lblUserName.TabIndex = 2;
            this.lblUserName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelContainer
            // 
            this.panelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContainer.Location = new System.Drawing.Point(0, 94);
            this.panelContainer.Margin = new System.Windows.Forms.Padding(0);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new System.Drawing.Size(1024, 604);
            this.panelContainer.TabIndex = 4;
            // 
            // timerReciveDeviceMessage
            // 
            this.timerReciveDeviceMessage.Enabled = true;
            this.timerReciveDeviceMessage.Interval = 30000;
            this.timerReciveDeviceMessage.Tick += new System.EventHandler(this.timerReciveDeviceMessage_Tick);
            // 
            // changeNetworkMenuStrip
            // 
            this.changeNetworkMenuStrip.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.changeNetworkMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.changeNetworkMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.autoToolStripMenuItem,
            this.onlineToolStripMenuItem,
            this.offlineToolStripMenuItem});
            this.changeNetworkMenuStrip.Name = "changeNetworkMenuStrip";
            this.changeNetworkMenuStrip.Size = new System.Drawing.Size(130, 88);
            // 
            // autoToolStripMenuItem
            // 
            this.autoToolStripMenuItem.AccessibleName = "智能模式";
            this.autoToolStripMenuItem.Checked = true;
            this.autoToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.autoToolStripMenuItem.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.autoToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.autoToolStripMenuItem.Image = Properties.Resources.changeNetwork_icon_auto;
            this.autoToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.autoToolStripMenuItem.Name = "autoToolStripMenuItem";
            this.autoToolStripMenuItem.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.autoToolStripMenuItem.Size = new System.Drawing.Size(129, 28);
            this.autoToolStripMenuItem.Text = "智能模式";
            this.autoToolStripMenuItem.Click += new System.EventHandler(this.autoToolStripMenuItem_Click);
            // 
            // onlineToolStripMenuItem
            // 
            this.onlineToolStripMenuItem.AccessibleName = "在线模式";
            this.onlineToolStripMenuItem.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.onlineToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.onlineToolStripMenuItem.Image = Properties.Resources.changeNetwork_icon_online;
            this.onlineToolStripMenuItem.Name = "onlineToolStripMenuItem";
            this.onlineToolStripMenuItem.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.onlineToolStripMenuItem.Size = new System.Drawing.Size(129, 28);
            this.onlineToolStripMenuItem.Text = "在线模式";
            this.onlineToolStripMenuItem.Click += new System.EventHandler(this.onlineToolStripMenuItem_Click);
            // 
            // offlineToolStripMenuItem
            // 
            this.offlineToolStripMenuItem.AccessibleName = "离线模式";
            this.offlineToolStripMenuItem.BackColor = System.Drawing.SystemColors.Control;
            this.offlineToolStripMenuItem.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.offlineToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.offlineToolStripMenuItem.Image = Properties.Resources.changeNetwork_icon_offline;
            this.offlineToolStripMenuItem.Name = "offlineToolStripMenuItem";
            this.offlineToolStripMenuItem.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.offlineToolStripMenuItem.Size = new System.Drawing.Size(129, 28);
            this.offlineToolStripMenuItem.Text = "离线模式";
            this.offlineToolStripMenuItem.Click += new System.EventHandler(this.offlineToolStripMenuItem_Click);
            // 
            // timerOpenSignMachine
            // 
            this.timerOpenSignMachine.Interval = 5000;
            this.timerOpenSignMachine.Tick += new System.EventHandler(this.timerOpenSignMachine_Tick);
            // 
            // timerHideNav
            // 
            this.timerHideNav.Interval = 10;
            this.timerHideNav.Tick += new System.EventHandler(this.timerHideNav_Tick);
            // 
            // contextMenuStripSystemSetting
            // 
            this.contextMenuStripSystemSetting.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contextMenuStripSystemSetting.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStripSystemSetting.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.systemSettingToolStripMenuItem,
            this.checkNetworkToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.downloadMobileToolStripMenuItem,
            this.extScreenMonitorToolStripMenuItem,
            this.aboutUsToolStripMenuItem});
            this.contextMenuStripSystemSetting.Name = "contextMenuStripSystemSetting";
            this.contextMenuStripSystemSetting.ShowImageMargin = false;
            this.contextMenuStripSystemSetting.Size = new System.Drawing.Size(154, 148);
            // 
            // systemSettingToolStripMenuItem
            // 
            this.systemSettingToolStripMenuItem.AccessibleName = "系统设置";
            this.systemSettingToolStripMenuItem.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.systemSettingToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.systemSettingToolStripMenuItem.Name = "systemSettingToolStripMenuItem";
            this.systemSettingToolStripMenuItem.Size = new System.Drawing.Size(153, 24);
            this.systemSettingToolStripMenuItem.Text = "系统设置";
            this.systemSettingToolStripMenuItem.Click += new System.EventHandler(this.systemSettingToolStripMenuItem_Click);
            // 
            // checkNetworkToolStripMenuItem
            // 
            this.checkNetworkToolStripMenuItem.AccessibleName = "网络检测";
            this.checkNetworkToolStripMenuItem.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkNetworkToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.checkNetworkToolStripMenuItem.Name = "checkNetworkToolStripMenuItem";
            this.checkNetworkToolStripMenuItem.Size = new System.Drawing.Size(153, 24);
            this.checkNetworkToolStripMenuItem.Text = "网络检测";
            this.checkNetworkToolStripMenuItem.Click += new System.EventHandler(this.checkNetworkToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.AccessibleName = "帮助信息";
            this.helpToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(153, 24);
            this.helpToolStripMenuItem.Text = "帮助信息";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // downloadMobileToolStripMenuItem
            // 
            this.downloadMobileToolStripMenuItem.AccessibleName = "下载手机版";
            this.downloadMobileToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.downloadMobileToolStripMenuItem.Name = "downloadMobileToolStripMenuItem";
            this.downloadMobileToolStripMenuItem.Size = new System.Drawing.Size(153, 24);
            this.downloadMobileToolStripMenuItem.Text = "下载手机版";
            this.downloadMobileToolStripMenuItem.Click += new System.EventHandler(this.downloadMobileToolStripMenuItem_Click);
            // 
            // extScreenMonitorToolStripMenuItem
            // 
            this.extScreenMonitorToolStripMenuItem.AccessibleName = "外接屏监控";
            this.extScreenMonitorToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.extScreenMonitorToolStripMenuItem.Name = "extScreenMonitorToolStripMenuItem";
            this.extScreenMonitorToolStripMenuItem.Size = new System.Drawing.Size(153, 24);
            this.extScreenMonitorToolStripMenuItem.Text = "外接屏监控";
            this.extScreenMonitorToolStripMenuItem.Visible = false;
            this.extScreenMonitorToolStripMenuItem.Click += new System.EventHandler(this.extScreenMonitorToolStripMenuItem_Click);
            // 
            // aboutUsToolStripMenuItem
            // 
            this.aboutUsToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.aboutUsToolStripMenuItem.Name = "aboutUsToolStripMenuItem";
            this.aboutUsToolStripMenuItem.Size = new System.Drawing.Size(153, 24);
            this.aboutUsToolStripMenuItem.Text = "关于31会议助手";
            this.aboutUsToolStripMenuItem.Click += new System.EventHandler(this.aboutUsToolStripMenuItem_Click);
            // 
            // contextMenuStripFeedback
            // 
            this.contextMenuStripFeedback.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contextMenuStripFeedback.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStripFeedback.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemGiveFeedback,
            this.toolStripMenuItemSendErrorLog});
            this.contextMenuStripFeedback.Name = "contextMenuStripSystemSetting";
            this.contextMenuStripFeedback.ShowImageMargin = false;
            this.contextMenuStripFeedback.ShowItemToolTips = false;
            this.contextMenuStripFeedback.Size = new System.Drawing.Size(138, 52);
            // 
            // toolStripMenuItemGiveFeedback
            // 
            this.toolStripMenuItemGiveFeedback.AccessibleName = "意见反馈";
            this.toolStripMenuItemGiveFeedback.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.toolStripMenuItemGiveFeedback.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.toolStripMenuItemGiveFeedback.Name = "toolStripMenuItemGiveFeedback";
            this.toolStripMenuItemGiveFeedback.Size = new System.Drawing.Size(137, 24);
            this.toolStripMenuItemGiveFeedback.Text = "意见反馈";
            this.toolStripMenuItemGiveFeedback.Click += new System.EventHandler(this.toolStripMenuItemGiveFeedback_Click);
            // 
            // toolStripMenuItemSendErrorLog
            // 
            this.toolStripMenuItemSendErrorLog.AccessibleName = "发送错误报告";
            this.toolStripMenuItemSendErrorLog.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.toolStripMenuItemSendErrorLog.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.toolStripMenuItemSendErrorLog.Name = "toolStripMenuItemSendErrorLog";
            this.toolStripMenuItemSendErrorLog.Size = new System.Drawing.Size(137, 24);
            this.toolStripMenuItemSendErrorLog.Text = "发送错误报告";
            this.toolStripMenuItemSendErrorLog.Click += new System.EventHandler(this.toolStripMenuItemSendErrorLog_Click);
            // 
            // timerTopmost
            // 
            this.timerTopmost.Enabled = true;
            this.timerTopmost.Interval = 500;
            this.timerTopmost.Tick += new System.EventHandler(this.timerTopmost_Tick);
            // 
            // toolTipResourceKey
            // 
            this.toolTipResourceKey.IsBalloon = true;
            this.toolTipResourceKey.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTipResourceKey.ToolTipTitle = "自定义key";
            // 
            // FrmMain
            // 
            this.AccessibleName = "31会议助手";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1024, 730);
            this.ControlBox = false;
            this.Controls.Add(this.panelAll);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "31会议助手";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.panelAll.ResumeLayout(false);
            this.tableLayoutPanelAll.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.tableLayoutPanelStatus.ResumeLayout(false);
            this.tableLayoutPanelStatus.PerformLayout();
            this.panelProgress.ResumeLayout(false);
            this.tableLayoutPanelProgress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).EndInit();
            this.panelNotify.ResumeLayout(false);
            this.tableLayoutPanelTitleBar.ResumeLayout(false);
            this.panelTitle.ResumeLayout(false);
            this.tableLayoutPanelTopBar.ResumeLayout(false);
            this.tableLayoutPanelTopBar.PerformLayout();
            this.panelNetworkState.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.navButtonContainer.ResumeLayout(false);
            this.panelLogo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.tableLayoutPanelPersonInfo.ResumeLayout(false);
            this.btnPerson.ResumeLayout(false);
            this.changeNetworkMenuStrip.ResumeLayout(false);
            this.contextMenuStripSystemSetting.ResumeLayout(false);
            this.contextMenuStripFeedback.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
