using Lang = SignIn.Framework.Resource.SR;

namespace SignIn.Components.V6.Report
{
    partial class UcReportManagement
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.panelContainer = new System.Windows.Forms.Panel();
            this.panelMenus = new SignIn.Components.BaseControls.AutoDrawBorderPanel();
            this.lbMenu = new System.Windows.Forms.ListBox();
            this.tableLayoutPanelMain.SuspendLayout();
            this.panelMenus.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 2;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 134F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.panelContainer, 1, 0);
            this.tableLayoutPanelMain.Controls.Add(this.panelMenus, 0, 0);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 1;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(1024, 604);
            this.tableLayoutPanelMain.TabIndex = 7;
            // 
            // panelContainer
            // 
            this.panelContainer.AutoScroll = true;
            this.panelContainer.BackColor = System.Drawing.Color.White;
            this.panelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContainer.Location = new System.Drawing.Point(134, 0);
            this.panelContainer.Margin = new System.Windows.Forms.Padding(0);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new System.Drawing.Size(890, 604);
            this.panelContainer.TabIndex = 2;
            // 
            // panelMenus
            // 
            this.panelMenus.AutoDrawBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.panelMenus.BackColor = System.Drawing.Color.White;
            this.panelMenus.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(227)))), ((int)(((byte)(227)))));
            this.panelMenus.BorderType = SignIn.Common.Enums.BorderType.Right;
            this.panelMenus.Controls.Add(this.lbMenu);
            this.panelMenus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMenus.Location = new System.Drawing.Point(3, 3);
            this.panelMenus.Name = "panelMenus";
            this.panelMenus.Padding = new System.Windows.Forms.Padding(0, 7, 1, 0);
            this.panelMenus.Size = new System.Drawing.Size(128, 598);
            this.panelMenus.TabIndex = 3;
            this.panelMenus.ViewImage = null;
            this.panelMenus.ViewImageRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // lbMenu
            // 
            this.lbMenu.BackColor = System.Drawing.Color.White;
            this.lbMenu.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbMenu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbMenu.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lbMenu.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbMenu.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(198)))), ((int)(((byte)(205)))));
            this.lbMenu.FormattingEnabled = true;
            this.lbMenu.ItemHeight = 30;
            this.lbMenu.Items.AddRange(new object[] {
            Lang.GetResource("签到数据报表"),
            Lang.GetResource("签到记录"),
            Lang.GetResource("胸卡打印记录"),
            Lang.GetResource("短信发送记录")});
            this.lbMenu.Location = new System.Drawing.Point(0, 7);
            this.lbMenu.Margin = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.lbMenu.Name = "lbMenu";
            this.lbMenu.Size = new System.Drawing.Size(127, 591);
            this.lbMenu.TabIndex = 7;
            this.lbMenu.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbMenu_DrawItem);
            this.lbMenu.SelectedIndexChanged += new System.EventHandler(this.lbMenu_SelectedIndexChanged);
            // 
            // UcReportManagement
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = "UcReportManagement";
            this.Size = new System.Drawing.Size(1024, 604);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.panelMenus.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.Panel panelContainer;
        private BaseControls.AutoDrawBorderPanel panelMenus;
        private System.Windows.Forms.ListBox lbMenu;
    }
}
