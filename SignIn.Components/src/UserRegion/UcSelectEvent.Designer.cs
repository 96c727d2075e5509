namespace SignIn.Components.UserRegion
{
    partial class UcSelectEvent
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcSelectEvent));
            this.tableLayoutPanelAll = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelLeft = new System.Windows.Forms.TableLayoutPanel();
            this.panelEventView = new System.Windows.Forms.Panel();
            this.tableLayoutPanelEventView = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelEventViewTop = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelTopBar = new System.Windows.Forms.TableLayoutPanel();
            this.panelRecentlyEvents = new SignIn.Components.BaseControls.CanSelectedPanel();
            this.lblLeftPic = new System.Windows.Forms.Label();
            this.panelAllEvents = new SignIn.Components.BaseControls.CanSelectedPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblRightPic = new System.Windows.Forms.Label();
            this.lblRefresh = new SignIn.Components.BaseControls.MouseEnterStyleExLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.tableLayoutPanelPageControl = new System.Windows.Forms.TableLayoutPanel();
            this.panelPageControlButton = new System.Windows.Forms.Panel();
            this.lblEventNumInfo = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblToPrePage = new System.Windows.Forms.Label();
            this.lblToNextPage = new System.Windows.Forms.Label();
            this.panelEvents = new System.Windows.Forms.Panel();
            this.tableLayoutPanelEventRows = new System.Windows.Forms.TableLayoutPanel();
            this.lblNo2 = new System.Windows.Forms.Label();
            this.lblCreateNew1 = new SignIn.Components.BaseControls.MouseEnterStyleExLabel();
            this.lblNo1 = new System.Windows.Forms.Label();
            this.lblNoEventTitle = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panelSearchInput = new System.Windows.Forms.Panel();
            this.lblSearch = new System.Windows.Forms.Label();
            this.tbSearchInput = new SignIn.Components.BaseControls.TipTextBox();
            this.panelRightAll = new System.Windows.Forms.Panel();
            this.tableLayoutPanelRight = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelHelp = new System.Windows.Forms.TableLayoutPanel();
            this.btnHelp = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.panelRight = new System.Windows.Forms.Panel();
            this.lblCreateNew = new System.Windows.Forms.Label();
            this.btnCreateEvent = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanelAll.SuspendLayout();
            this.tableLayoutPanelLeft.SuspendLayout();
            this.panelEventView.SuspendLayout();
            this.tableLayoutPanelEventView.SuspendLayout();
            this.tableLayoutPanelEventViewTop.SuspendLayout();
            this.tableLayoutPanelTopBar.SuspendLayout();
            this.panelRecentlyEvents.SuspendLayout();
            this.panelAllEvents.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanelPageControl.SuspendLayout();
            this.panelPageControlButton.SuspendLayout();
            this.panelEvents.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panelSearchInput.SuspendLayout();
            this.panelRightAll.SuspendLayout();
            this.tableLayoutPanelRight.SuspendLayout();
            this.tableLayoutPanelHelp.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelAll
            // 
            this.tableLayoutPanelAll.ColumnCount = 2;
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 280F));
            this.tableLayoutPanelAll.Controls.Add(this.tableLayoutPanelLeft, 0, 0);
            this.tableLayoutPanelAll.Controls.Add(this.panelRightAll, 1, 0);
            this.tableLayoutPanelAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAll.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelAll.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            this.tableLayoutPanelAll.RowCount = 1;
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.Size = new System.Drawing.Size(1024, 604);
            this.tableLayoutPanelAll.TabIndex = 0;
            // 
            // tableLayoutPanelLeft
            // 
            this.tableLayoutPanelLeft.ColumnCount = 3;
            this.tableLayoutPanelLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanelLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanelLeft.Controls.Add(this.panelEventView, 1, 1);
            this.tableLayoutPanelLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelLeft.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelLeft.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelLeft.Name = "tableLayoutPanelLeft";
            this.tableLayoutPanelLeft.RowCount = 2;
            this.tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLeft.Size = new System.Drawing.Size(744, 604);
            this.tableLayoutPanelLeft.TabIndex = 1;
            // 
            // panelEventView
            // 
            this.panelEventView.Controls.Add(this.tableLayoutPanelEventView);
            this.panelEventView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEventView.Location = new System.Drawing.Point(37, 35);
            this.panelEventView.Margin = new System.Windows.Forms.Padding(0);
            this.panelEventView.Name = "panelEventView";
            this.panelEventView.Size = new System.Drawing.Size(670, 569);
            this.panelEventView.TabIndex = 0;
            // 
            // tableLayoutPanelEventView
            // 
            this.tableLayoutPanelEventView.ColumnCount = 1;
            this.tableLayoutPanelEventView.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelEventView.Controls.Add(this.tableLayoutPanelEventViewTop, 0, 0);
            this.tableLayoutPanelEventView.Controls.Add(this.tableLayoutPanelPageControl, 0, 4);
            this.tableLayoutPanelEventView.Controls.Add(this.panelEvents, 0, 2);
            this.tableLayoutPanelEventView.Controls.Add(this.panel5, 0, 1);
            this.tableLayoutPanelEventView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelEventView.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelEventView.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelEventView.Name = "tableLayoutPanelEventView";
            this.tableLayoutPanelEventView.RowCount = 6;
            this.tableLayoutPanelEventView.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanelEventView.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanelEventView.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 436F));
            this.tableLayoutPanelEventView.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanelEventView.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelEventView.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelEventView.Size = new System.Drawing.Size(670, 569);
            this.tableLayoutPanelEventView.TabIndex = 0;
            // 
            // tableLayoutPanelEventViewTop
            // 
            this.tableLayoutPanelEventViewTop.ColumnCount = 5;
            this.tableLayoutPanelEventViewTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelEventViewTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 321F));
            this.tableLayoutPanelEventViewTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelEventViewTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelEventViewTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelEventViewTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelEventViewTop.Controls.Add(this.tableLayoutPanelTopBar, 1, 0);
            this.tableLayoutPanelEventViewTop.Controls.Add(this.lblRefresh, 3, 0);
            this.tableLayoutPanelEventViewTop.Controls.Add(this.panel1, 2, 0);
            this.tableLayoutPanelEventViewTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelEventViewTop.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelEventViewTop.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelEventViewTop.Name = "tableLayoutPanelEventViewTop";
            this.tableLayoutPanelEventViewTop.RowCount = 1;
            this.tableLayoutPanelEventViewTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelEventViewTop.Size = new System.Drawing.Size(670, 28);
            this.tableLayoutPanelEventViewTop.TabIndex = 0;
            // 
            // tableLayoutPanelTopBar
            // 
            this.tableLayoutPanelTopBar.BackgroundImage = SignIn.Components.Properties.Resources.Selectsession_bg_btn_change;
            this.tableLayoutPanelTopBar.ColumnCount = 2;
            this.tableLayoutPanelTopBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTopBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTopBar.Controls.Add(this.panelRecentlyEvents, 0, 0);
            this.tableLayoutPanelTopBar.Controls.Add(this.panelAllEvents, 1, 0);
            this.tableLayoutPanelTopBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTopBar.Location = new System.Drawing.Point(149, 0);
            this.tableLayoutPanelTopBar.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelTopBar.Name = "tableLayoutPanelTopBar";
            this.tableLayoutPanelTopBar.RowCount = 1;
            this.tableLayoutPanelTopBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTopBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanelTopBar.Size = new System.Drawing.Size(321, 28);
            this.tableLayoutPanelTopBar.TabIndex = 0;
            // 
            // panelRecentlyEvents
            // 
            this.panelRecentlyEvents.AccessibleName = "近期打开的会议";
            this.panelRecentlyEvents.AutoDrawBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.panelRecentlyEvents.BorderColor = System.Drawing.Color.FromArgb(227, 227, 227);
            this.panelRecentlyEvents.Controls.Add(this.lblLeftPic);
            this.panelRecentlyEvents.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelRecentlyEvents.GroupName = null;
            this.panelRecentlyEvents.Location = new System.Drawing.Point(0, 0);
            this.panelRecentlyEvents.Margin = new System.Windows.Forms.Padding(0);
            this.panelRecentlyEvents.MouseEnterBackColor = System.Drawing.Color.Empty;
            this.panelRecentlyEvents.MouseEnterBackgroundImage = null;
            this.panelRecentlyEvents.MouseEnterTitleColor = System.Drawing.Color.Empty;
            this.panelRecentlyEvents.MouseEnterTitleFont = null;
            this.panelRecentlyEvents.Name = "panelRecentlyEvents";
            this.panelRecentlyEvents.NotSupportLanClientModel = false;
            this.panelRecentlyEvents.NotSupportOfflineModel = false;
            this.panelRecentlyEvents.NotSupportPartialClientModel = false;
            this.panelRecentlyEvents.SelectedStateBackColor = System.Drawing.Color.Empty;
            this.panelRecentlyEvents.SelectedStateBackgroundImage = null;
            this.panelRecentlyEvents.SelectedStateFont = null;
            this.panelRecentlyEvents.SelectedStateForeColor = System.Drawing.Color.Empty;
            this.panelRecentlyEvents.SelectedStateTitleFont = null;
            this.panelRecentlyEvents.SelectedStateTitleForeColor = System.Drawing.Color.Empty;
            this.panelRecentlyEvents.ShowTitle = true;
            this.panelRecentlyEvents.Size = new System.Drawing.Size(160, 28);
            this.panelRecentlyEvents.TabIndex = 0;
            this.panelRecentlyEvents.Title = "近期打开的会议";
            this.panelRecentlyEvents.TitleAutoSize = false;
            this.panelRecentlyEvents.TitleDock = System.Windows.Forms.DockStyle.None;
            this.panelRecentlyEvents.TitleFont = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.panelRecentlyEvents.TitleForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.panelRecentlyEvents.TitleHeight = 17;
            this.panelRecentlyEvents.TitleLocation = new System.Drawing.Point(39, 4);
            this.panelRecentlyEvents.TitleMargin = new System.Windows.Forms.Padding(0);
            this.panelRecentlyEvents.TitleSize = new System.Drawing.Size(112, 17);
            this.panelRecentlyEvents.TitleTextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.panelRecentlyEvents.TitleWidth = 112;
            this.panelRecentlyEvents.ViewImage = null;
            this.panelRecentlyEvents.ViewImageRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.panelRecentlyEvents.Click += new System.EventHandler(this.panelRecentlyEvents_Click);
            // 
            // lblLeftPic
            // 
            this.lblLeftPic.Image = SignIn.Components.Properties.Resources.Selectsession_icon_recentmeeting_active;
            this.lblLeftPic.Location = new System.Drawing.Point(20, 4);
            this.lblLeftPic.Name = "lblLeftPic";
            this.lblLeftPic.Size = new System.Drawing.Size(20, 20);
            this.lblLeftPic.TabIndex = 1;
            this.lblLeftPic.Click += new System.EventHandler(this.panelRecentlyEvents_Click);
            // 
            // panelAllEvents
            // 
            this.panelAllEvents.AccessibleName = "进行中会议";
            this.panelAllEvents.AutoDrawBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.panelAllEvents.BorderColor = System.Drawing.Color.FromArgb(227, 227, 227);
            this.panelAllEvents.Controls.Add(this.label1);
            this.panelAllEvents.Controls.Add(this.lblRightPic);
            this.panelAllEvents.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelAllEvents.GroupName = null;
            this.panelAllEvents.Location = new System.Drawing.Point(160, 0);
            this.panelAllEvents.Margin = new System.Windows.Forms.Padding(0);
            this.panelAllEvents.MouseEnterBackColor = System.Drawing.Color.Empty;
            this.panelAllEvents.MouseEnterBackgroundImage = null;
            this.panelAllEvents.MouseEnterTitleColor = System.Drawing.Color.Empty;
            this.panelAllEvents.MouseEnterTitleFont = null;
            this.panelAllEvents.Name = "panelAllEvents";
            this.panelAllEvents.NotSupportLanClientModel = false;
            this.panelAllEvents.NotSupportOfflineModel = false;
            this.panelAllEvents.NotSupportPartialClientModel = false;
            this.panelAllEvents.SelectedStateBackColor = System.Drawing.Color.Empty;
            this.panelAllEvents.SelectedStateBackgroundImage = null;
            this.panelAllEvents.SelectedStateFont = null;
            this.panelAllEvents.SelectedStateForeColor = System.Drawing.Color.Empty;
            this.panelAllEvents.SelectedStateTitleFont = null;
            this.panelAllEvents.SelectedStateTitleForeColor = System.Drawing.Color.Empty;
            this.panelAllEvents.ShowTitle = true;
            this.panelAllEvents.Size = new System.Drawing.Size(161, 28);
            this.panelAllEvents.TabIndex = 1;
            this.panelAllEvents.Title = "进行中会议";
            this.panelAllEvents.TitleAutoSize = false;
            this.panelAllEvents.TitleDock = System.Windows.Forms.DockStyle.None;
            this.panelAllEvents.TitleFont = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.panelAllEvents.TitleForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.panelAllEvents.TitleHeight = 17;
            this.panelAllEvents.TitleLocation = new System.Drawing.Point(59, 4);
            this.panelAllEvents.TitleMargin = new System.Windows.Forms.Padding(0);
            this.panelAllEvents.TitleSize = new System.Drawing.Size(75, 17);
            this.panelAllEvents.TitleTextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.panelAllEvents.TitleWidth = 75;
            this.panelAllEvents.ViewImage = null;
            this.panelAllEvents.ViewImageRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.panelAllEvents.Click += new System.EventHandler(this.panelAllEvents_Click);
            // 
            // label1
            // 
            this.label1.Image = SignIn.Components.Properties.Resources.btnNetworkState;
            this.label1.Location = new System.Drawing.Point(134, 9);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(10, 10);
            this.label1.TabIndex = 1;
            // 
            // lblRightPic
            // 
            this.lblRightPic.Image = SignIn.Components.Properties.Resources.Selectsession_icon_allmeeting;
            this.lblRightPic.Location = new System.Drawing.Point(38, 4);
            this.lblRightPic.Name = "lblRightPic";
            this.lblRightPic.Size = new System.Drawing.Size(20, 20);
            this.lblRightPic.TabIndex = 0;
            this.lblRightPic.Click += new System.EventHandler(this.panelAllEvents_Click);
            // 
            // lblRefresh
            // 
            this.lblRefresh.ActionDescription = null;
            this.lblRefresh.ActionName = null;
            this.lblRefresh.BackgroundImage = SignIn.Components.Properties.Resources.Selectsession_icon_refresh;
            this.lblRefresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblRefresh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRefresh.Location = new System.Drawing.Point(490, 0);
            this.lblRefresh.Margin = new System.Windows.Forms.Padding(0);
            this.lblRefresh.MouseEnterBackColor = System.Drawing.Color.Empty;
            this.lblRefresh.MouseEnterBackgroundImage = SignIn.Components.Properties.Resources.Selectsession_icon_refresh_active;
            this.lblRefresh.MouseEnterFont = null;
            this.lblRefresh.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.lblRefresh.Name = "lblRefresh";
            this.lblRefresh.NotSupportBackgroundImage = null;
            this.lblRefresh.NotSupportFont = null;
            this.lblRefresh.NotSupportForeColor = System.Drawing.Color.Empty;
            this.lblRefresh.NotSupportLanClientModel = false;
            this.lblRefresh.NotSupportOfflineModel = true;
            this.lblRefresh.NotSupportPartialClientModel = false;
            this.lblRefresh.Size = new System.Drawing.Size(30, 28);
            this.lblRefresh.TabIndex = 2;
            this.lblRefresh.ToolTipText = null;
            this.lblRefresh.Click += new System.EventHandler(this.lblRefresh_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label3);
            this.panel1.Location = new System.Drawing.Point(470, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(20, 28);
            this.panel1.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Image = SignIn.Components.Properties.Resources.Selectsession_cutoff;
            this.label3.Location = new System.Drawing.Point(8, 4);
            this.label3.Margin = new System.Windows.Forms.Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(10, 20);
            this.label3.TabIndex = 0;
            // 
            // tableLayoutPanelPageControl
            // 
            this.tableLayoutPanelPageControl.ColumnCount = 3;
            this.tableLayoutPanelPageControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelPageControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelPageControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.tableLayoutPanelPageControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelPageControl.Controls.Add(this.panelPageControlButton, 2, 0);
            this.tableLayoutPanelPageControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelPageControl.Location = new System.Drawing.Point(0, 527);
            this.tableLayoutPanelPageControl.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelPageControl.Name = "tableLayoutPanelPageControl";
            this.tableLayoutPanelPageControl.RowCount = 1;
            this.tableLayoutPanelPageControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelPageControl.Size = new System.Drawing.Size(670, 20);
            this.tableLayoutPanelPageControl.TabIndex = 5;
            // 
            // panelPageControlButton
            // 
            this.panelPageControlButton.Controls.Add(this.lblEventNumInfo);
            this.panelPageControlButton.Controls.Add(this.label4);
            this.panelPageControlButton.Controls.Add(this.lblToPrePage);
            this.panelPageControlButton.Controls.Add(this.lblToNextPage);
            this.panelPageControlButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPageControlButton.Location = new System.Drawing.Point(450, 0);
            this.panelPageControlButton.Margin = new System.Windows.Forms.Padding(0);
            this.panelPageControlButton.Name = "panelPageControlButton";
            this.panelPageControlButton.Size = new System.Drawing.Size(220, 20);
            this.panelPageControlButton.TabIndex = 0;
            // 
            // lblEventNumInfo
            // 
            this.lblEventNumInfo.AccessibleName = "";
            this.lblEventNumInfo.AutoSize = true;
            this.lblEventNumInfo.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblEventNumInfo.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblEventNumInfo.Location = new System.Drawing.Point(13, 3);
            this.lblEventNumInfo.Name = "lblEventNumInfo";
            this.lblEventNumInfo.Size = new System.Drawing.Size(77, 19);
            this.lblEventNumInfo.TabIndex = 3;
            this.lblEventNumInfo.Text = "共34场会议";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label4.ForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.label4.Location = new System.Drawing.Point(156, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(15, 19);
            this.label4.TabIndex = 2;
            this.label4.Text = "/";
            // 
            // lblToPrePage
            // 
            this.lblToPrePage.AccessibleName = "上一页";
            this.lblToPrePage.AutoSize = true;
            this.lblToPrePage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblToPrePage.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblToPrePage.ForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.lblToPrePage.Location = new System.Drawing.Point(109, 3);
            this.lblToPrePage.Name = "lblToPrePage";
            this.lblToPrePage.Size = new System.Drawing.Size(48, 19);
            this.lblToPrePage.TabIndex = 1;
            this.lblToPrePage.Text = "上一页";
            this.toolTip.SetToolTip(this.lblToPrePage, "点击显示上一页");
            // 
            // lblToNextPage
            // 
            this.lblToNextPage.AccessibleName = "下一页";
            this.lblToNextPage.AutoSize = true;
            this.lblToNextPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblToNextPage.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblToNextPage.ForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.lblToNextPage.Location = new System.Drawing.Point(167, 3);
            this.lblToNextPage.Margin = new System.Windows.Forms.Padding(0);
            this.lblToNextPage.Name = "lblToNextPage";
            this.lblToNextPage.Size = new System.Drawing.Size(48, 19);
            this.lblToNextPage.TabIndex = 0;
            this.lblToNextPage.Text = "下一页";
            this.toolTip.SetToolTip(this.lblToNextPage, "点击显示下一页");
            // 
            // panelEvents
            // 
            this.panelEvents.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelEvents.BackgroundImage")));
            this.panelEvents.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelEvents.Controls.Add(this.tableLayoutPanelEventRows);
            this.panelEvents.Controls.Add(this.lblNo2);
            this.panelEvents.Controls.Add(this.lblCreateNew1);
            this.panelEvents.Controls.Add(this.lblNo1);
            this.panelEvents.Controls.Add(this.lblNoEventTitle);
            this.panelEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEvents.Location = new System.Drawing.Point(0, 76);
            this.panelEvents.Margin = new System.Windows.Forms.Padding(0);
            this.panelEvents.Name = "panelEvents";
            this.panelEvents.Size = new System.Drawing.Size(670, 436);
            this.panelEvents.TabIndex = 6;
            // 
            // tableLayoutPanelEventRows
            // 
            this.tableLayoutPanelEventRows.ColumnCount = 1;
            this.tableLayoutPanelEventRows.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelEventRows.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelEventRows.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelEventRows.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelEventRows.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelEventRows.Name = "tableLayoutPanelEventRows";
            this.tableLayoutPanelEventRows.RowCount = 7;
            this.tableLayoutPanelEventRows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 94F));
            this.tableLayoutPanelEventRows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelEventRows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 94F));
            this.tableLayoutPanelEventRows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelEventRows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 94F));
            this.tableLayoutPanelEventRows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelEventRows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 94F));
            this.tableLayoutPanelEventRows.Size = new System.Drawing.Size(670, 436);
            this.tableLayoutPanelEventRows.TabIndex = 5;
            // 
            // lblNo2
            // 
            this.lblNo2.AccessibleName = "吧";
            this.lblNo2.AutoSize = true;
            this.lblNo2.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblNo2.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblNo2.Location = new System.Drawing.Point(374, 241);
            this.lblNo2.Name = "lblNo2";
            this.lblNo2.Size = new System.Drawing.Size(24, 20);
            this.lblNo2.TabIndex = 3;
            this.lblNo2.Text = "吧";
            // 
            // lblCreateNew1
            // 
            this.lblCreateNew1.AccessibleName = "新建会议";
            this.lblCreateNew1.ActionDescription = null;
            this.lblCreateNew1.ActionName = null;
            this.lblCreateNew1.AutoSize = true;
            this.lblCreateNew1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCreateNew1.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCreateNew1.ForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.lblCreateNew1.Location = new System.Drawing.Point(308, 241);
            this.lblCreateNew1.MouseEnterBackColor = System.Drawing.Color.Empty;
            this.lblCreateNew1.MouseEnterBackgroundImage = null;
            this.lblCreateNew1.MouseEnterFont = null;
            this.lblCreateNew1.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.lblCreateNew1.Name = "lblCreateNew1";
            this.lblCreateNew1.NotSupportBackgroundImage = null;
            this.lblCreateNew1.NotSupportFont = null;
            this.lblCreateNew1.NotSupportForeColor = System.Drawing.Color.Empty;
            this.lblCreateNew1.NotSupportLanClientModel = false;
            this.lblCreateNew1.NotSupportOfflineModel = false;
            this.lblCreateNew1.NotSupportPartialClientModel = false;
            this.lblCreateNew1.Size = new System.Drawing.Size(69, 20);
            this.lblCreateNew1.TabIndex = 2;
            this.lblCreateNew1.Text = "新建会议";
            this.lblCreateNew1.ToolTipText = null;
            this.lblCreateNew1.Visible = false;
            this.lblCreateNew1.Click += new System.EventHandler(this.btnCreateEvent_Click);
            // 
            // lblNo1
            // 
            this.lblNo1.AccessibleName = "快去";
            this.lblNo1.AutoSize = true;
            this.lblNo1.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblNo1.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblNo1.Location = new System.Drawing.Point(271, 241);
            this.lblNo1.Name = "lblNo1";
            this.lblNo1.Size = new System.Drawing.Size(39, 20);
            this.lblNo1.TabIndex = 1;
            this.lblNo1.Text = "快去";
            // 
            // lblNoEventTitle
            // 
            this.lblNoEventTitle.AccessibleName = "您暂时还没有任何会议！";
            this.lblNoEventTitle.AutoSize = true;
            this.lblNoEventTitle.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblNoEventTitle.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblNoEventTitle.Location = new System.Drawing.Point(248, 210);
            this.lblNoEventTitle.Name = "lblNoEventTitle";
            this.lblNoEventTitle.Size = new System.Drawing.Size(186, 21);
            this.lblNoEventTitle.TabIndex = 0;
            this.lblNoEventTitle.Text = "您暂时还没有任何会议！";
            this.lblNoEventTitle.Visible = false;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.panelSearchInput);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(0, 28);
            this.panel5.Margin = new System.Windows.Forms.Padding(0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(670, 48);
            this.panel5.TabIndex = 7;
            // 
            // panelSearchInput
            // 
            this.panelSearchInput.BackColor = System.Drawing.Color.Transparent;
            this.panelSearchInput.BackgroundImage = SignIn.Components.Properties.Resources.JoinList_Search;
            this.panelSearchInput.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelSearchInput.Controls.Add(this.lblSearch);
            this.panelSearchInput.Controls.Add(this.tbSearchInput);
            this.panelSearchInput.Location = new System.Drawing.Point(3, 2);
            this.panelSearchInput.Margin = new System.Windows.Forms.Padding(0);
            this.panelSearchInput.Name = "panelSearchInput";
            this.panelSearchInput.Size = new System.Drawing.Size(190, 54);
            this.panelSearchInput.TabIndex = 18;
            // 
            // lblSearch
            // 
            this.lblSearch.BackColor = System.Drawing.Color.Transparent;
            this.lblSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSearch.Image = SignIn.Components.Properties.Resources.JoinList_SearchIcon;
            this.lblSearch.Location = new System.Drawing.Point(157, 17);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(20, 20);
            this.lblSearch.TabIndex = 6;
            this.lblSearch.Click += new System.EventHandler(this.lblSearch_Click);
            // 
            // tbSearchInput
            // 
            this.tbSearchInput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbSearchInput.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tbSearchInput.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.tbSearchInput.Location = new System.Drawing.Point(10, 17);
            this.tbSearchInput.Margin = new System.Windows.Forms.Padding(0);
            this.tbSearchInput.Name = "tbSearchInput";
            this.tbSearchInput.ShowBorder = false;
            this.tbSearchInput.Size = new System.Drawing.Size(144, 19);
            this.tbSearchInput.TabIndex = 9;
            this.tbSearchInput.TipColor = System.Drawing.Color.FromArgb(157, 172, 180);
            this.tbSearchInput.TipFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tbSearchInput.TipText = "搜索活动/会议";
            this.tbSearchInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSearchInput_KeyPress);
            // 
            // panelRightAll
            // 
            this.panelRightAll.Controls.Add(this.tableLayoutPanelRight);
            this.panelRightAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRightAll.Location = new System.Drawing.Point(744, 0);
            this.panelRightAll.Margin = new System.Windows.Forms.Padding(0);
            this.panelRightAll.Name = "panelRightAll";
            this.panelRightAll.Size = new System.Drawing.Size(280, 604);
            this.panelRightAll.TabIndex = 2;
            // 
            // tableLayoutPanelRight
            // 
            this.tableLayoutPanelRight.BackColor = System.Drawing.Color.FromArgb(244, 246, 245);
            this.tableLayoutPanelRight.ColumnCount = 1;
            this.tableLayoutPanelRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRight.Controls.Add(this.tableLayoutPanelHelp, 0, 1);
            this.tableLayoutPanelRight.Controls.Add(this.panelRight, 0, 2);
            this.tableLayoutPanelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelRight.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelRight.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelRight.Name = "tableLayoutPanelRight";
            this.tableLayoutPanelRight.RowCount = 3;
            this.tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRight.Size = new System.Drawing.Size(280, 604);
            this.tableLayoutPanelRight.TabIndex = 1;
            // 
            // tableLayoutPanelHelp
            // 
            this.tableLayoutPanelHelp.ColumnCount = 3;
            this.tableLayoutPanelHelp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelHelp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelHelp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanelHelp.Controls.Add(this.btnHelp, 1, 0);
            this.tableLayoutPanelHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelHelp.Location = new System.Drawing.Point(0, 10);
            this.tableLayoutPanelHelp.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelHelp.Name = "tableLayoutPanelHelp";
            this.tableLayoutPanelHelp.RowCount = 1;
            this.tableLayoutPanelHelp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelHelp.Size = new System.Drawing.Size(280, 30);
            this.tableLayoutPanelHelp.TabIndex = 0;
            // 
            // btnHelp
            // 
            this.btnHelp.ActionDescription = null;
            this.btnHelp.ActionName = null;
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelp.Image = SignIn.Components.Properties.Resources.Selectsession_btn_tips;
            this.btnHelp.Location = new System.Drawing.Point(238, 3);
            this.btnHelp.MouseEnterBackgroundImage = null;
            this.btnHelp.MouseEnterFont = null;
            this.btnHelp.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.NotSupportBackgroundImage = null;
            this.btnHelp.NotSupportFont = null;
            this.btnHelp.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnHelp.NotSupportLanClientModel = false;
            this.btnHelp.NotSupportOfflineModel = false;
            this.btnHelp.NotSupportPartialClientModel = false;
            this.btnHelp.Selectable = false;
            this.btnHelp.Size = new System.Drawing.Size(24, 23);
            this.btnHelp.TabIndex = 0;
            this.btnHelp.ToolTipText = null;
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Visible = false;
            // 
            // panelRight
            // 
            this.panelRight.Controls.Add(this.lblCreateNew);
            this.panelRight.Controls.Add(this.btnCreateEvent);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRight.Location = new System.Drawing.Point(0, 40);
            this.panelRight.Margin = new System.Windows.Forms.Padding(0);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(280, 564);
            this.panelRight.TabIndex = 1;
            // 
            // lblCreateNew
            // 
            this.lblCreateNew.AccessibleName = "新建会议";
            this.lblCreateNew.AutoSize = true;
            this.lblCreateNew.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblCreateNew.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblCreateNew.Location = new System.Drawing.Point(102, 374);
            this.lblCreateNew.Name = "lblCreateNew";
            this.lblCreateNew.Size = new System.Drawing.Size(74, 22);
            this.lblCreateNew.TabIndex = 3;
            this.lblCreateNew.Text = "新建会议";
            // 
            // btnCreateEvent
            // 
            this.btnCreateEvent.ActionDescription = "新增会议";
            this.btnCreateEvent.ActionName = "EventAdd";
            this.btnCreateEvent.BackgroundImage = SignIn.Components.Properties.Resources.Selectsession_btn_add;
            this.btnCreateEvent.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnCreateEvent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCreateEvent.FlatAppearance.BorderSize = 0;
            this.btnCreateEvent.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCreateEvent.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCreateEvent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCreateEvent.Location = new System.Drawing.Point(47, 169);
            this.btnCreateEvent.Margin = new System.Windows.Forms.Padding(0);
            this.btnCreateEvent.MouseEnterBackgroundImage = SignIn.Components.Properties.Resources.Selectsession_btn_add_over;
            this.btnCreateEvent.MouseEnterFont = null;
            this.btnCreateEvent.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnCreateEvent.Name = "btnCreateEvent";
            this.btnCreateEvent.NotSupportBackgroundImage = null;
            this.btnCreateEvent.NotSupportFont = null;
            this.btnCreateEvent.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnCreateEvent.NotSupportLanClientModel = true;
            this.btnCreateEvent.NotSupportOfflineModel = true;
            this.btnCreateEvent.NotSupportPartialClientModel = false;
            this.btnCreateEvent.Selectable = false;
            this.btnCreateEvent.Size = new System.Drawing.Size(185, 185);
            this.btnCreateEvent.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnCreateEvent, "点击创建新会议");
            this.btnCreateEvent.ToolTipText = null;
            this.btnCreateEvent.UseVisualStyleBackColor = true;
            this.btnCreateEvent.Click += new System.EventHandler(this.btnCreateEvent_Click);
            // 
            // UcSelectEvent
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanelAll);
            this.Name = "UcSelectEvent";
            this.Size = new System.Drawing.Size(1024, 604);
            this.Load += new System.EventHandler(this.UcSelectEvent_Load);
            this.tableLayoutPanelAll.ResumeLayout(false);
            this.tableLayoutPanelLeft.ResumeLayout(false);
            this.panelEventView.ResumeLayout(false);
            this.tableLayoutPanelEventView.ResumeLayout(false);
            this.tableLayoutPanelEventViewTop.ResumeLayout(false);
            this.tableLayoutPanelTopBar.ResumeLayout(false);
            this.panelRecentlyEvents.ResumeLayout(false);
            this.panelAllEvents.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanelPageControl.ResumeLayout(false);
            this.panelPageControlButton.ResumeLayout(false);
            this.panelPageControlButton.PerformLayout();
            this.panelEvents.ResumeLayout(false);
            this.panelEvents.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panelSearchInput.ResumeLayout(false);
            this.panelSearchInput.PerformLayout();
            this.panelRightAll.ResumeLayout(false);
            this.tableLayoutPanelRight.ResumeLayout(false);
            this.tableLayoutPanelHelp.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            this.panelRight.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAll;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLeft;
        private System.Windows.Forms.Panel panelEventView;
        private System.Windows.Forms.Panel panelRightAll;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRight;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelHelp;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnHelp;
        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.Label lblCreateNew;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnCreateEvent;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelEventView;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelEventViewTop;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTopBar;
        private SignIn.Components.BaseControls.CanSelectedPanel panelRecentlyEvents;
        private System.Windows.Forms.Label lblLeftPic;
        private SignIn.Components.BaseControls.CanSelectedPanel panelAllEvents;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblRightPic;
        private SignIn.Components.BaseControls.MouseEnterStyleExLabel lblRefresh;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPageControl;
        private System.Windows.Forms.Panel panelPageControlButton;
        private System.Windows.Forms.Label lblEventNumInfo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblToPrePage;
        private System.Windows.Forms.Label lblToNextPage;
        private System.Windows.Forms.Panel panelEvents;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelEventRows;
        private System.Windows.Forms.Label lblNo2;
        private SignIn.Components.BaseControls.MouseEnterStyleExLabel lblCreateNew1;
        private System.Windows.Forms.Label lblNo1;
        private System.Windows.Forms.Label lblNoEventTitle;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panelSearchInput;
        private System.Windows.Forms.Label lblSearch;
        private SignIn.Components.BaseControls.TipTextBox tbSearchInput;
    }
}
