using SignIn.Common.Enums;
using SignIn.Components.BaseControls;
using SignIn.Framework.Resource;

namespace SignIn.Components.UserRegion.SignInRegion
{
    partial class UcSelectSpotView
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableMain = new AutoDrawBorderTableLayoutPanel();
            this.dataGridViewSpotList = new System.Windows.Forms.DataGridView();
            this.SpotInfo = new System.Windows.Forms.DataGridViewImageColumn();
            this.SpotName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Edit = new System.Windows.Forms.DataGridViewImageColumn();
            this.tableLayoutPanelSearch = new System.Windows.Forms.TableLayoutPanel();
            this.cbSpotType = new ComboBoxEx();
            this.panelSearchInput = new AutoDrawBorderPanel();
            this.lblSearch = new System.Windows.Forms.Label();
            this.tbSearchInput = new TipTextBox();
            this.tableMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSpotList)).BeginInit();
            this.tableLayoutPanelSearch.SuspendLayout();
            this.panelSearchInput.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableMain
            // 
            this.tableMain.BackColor = System.Drawing.Color.FromArgb(244, 246, 245);
            this.tableMain.ColumnCount = 1;
            this.tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableMain.Controls.Add(this.dataGridViewSpotList, 0, 1);
            this.tableMain.Controls.Add(this.tableLayoutPanelSearch, 0, 0);
            this.tableMain.Location = new System.Drawing.Point(1, 1);
            this.tableMain.Margin = new System.Windows.Forms.Padding(0);
            this.tableMain.Name = "tableMain";
            this.tableMain.RowCount = 2;
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableMain.Size = new System.Drawing.Size(498, 216);
            this.tableMain.TabIndex = 0;
            // 
            // dataGridViewSpotList
            // 
            this.dataGridViewSpotList.AllowUserToAddRows = false;
            this.dataGridViewSpotList.AllowUserToDeleteRows = false;
            this.dataGridViewSpotList.AllowUserToResizeColumns = false;
            this.dataGridViewSpotList.AllowUserToResizeRows = false;
            this.dataGridViewSpotList.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewSpotList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewSpotList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewSpotList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSpotList.ColumnHeadersVisible = false;
            this.dataGridViewSpotList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SpotInfo,
            this.SpotName,
            this.Edit});
            this.dataGridViewSpotList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dataGridViewSpotList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewSpotList.GridColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.dataGridViewSpotList.Location = new System.Drawing.Point(1, 39);
            this.dataGridViewSpotList.Margin = new System.Windows.Forms.Padding(1);
            this.dataGridViewSpotList.MultiSelect = false;
            this.dataGridViewSpotList.Name = "dataGridViewSpotList";
            this.dataGridViewSpotList.ReadOnly = true;
            this.dataGridViewSpotList.RowHeadersVisible = false;
            this.dataGridViewSpotList.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.dataGridViewSpotList.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.dataGridViewSpotList.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.ControlLight;
            this.dataGridViewSpotList.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.dataGridViewSpotList.RowTemplate.Height = 48;
            this.dataGridViewSpotList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewSpotList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewSpotList.Size = new System.Drawing.Size(496, 176);
            this.dataGridViewSpotList.TabIndex = 1;
            this.dataGridViewSpotList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSpotList_CellClick);
            this.dataGridViewSpotList.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSpotList_CellMouseEnter);
            this.dataGridViewSpotList.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSpotList_CellMouseLeave);
            // 
            // SpotInfo
            // 
            this.SpotInfo.HeaderText = "";
            this.SpotInfo.Name = "SpotInfo";
            this.SpotInfo.ReadOnly = true;
            this.SpotInfo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SpotInfo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.SpotInfo.Width = 80;
            // 
            // SpotName
            // 
            this.SpotName.HeaderText = SR.GetResource("名称");
            this.SpotName.Name = "SpotName";
            this.SpotName.ReadOnly = true;
            this.SpotName.Width = 350;
            // 
            // Edit
            // 
            this.Edit.HeaderText = SR.GetResource("编辑");
            this.Edit.Image = Properties.Resources.SignIn_SpotList_EditSpot;
            this.Edit.Name = "Edit";
            this.Edit.ReadOnly = true;
            this.Edit.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Edit.ToolTipText = SR.GetResource("点击编辑签到点");
            this.Edit.Width = 70;
            // 
            // tableLayoutPanelSearch
            // 
            this.tableLayoutPanelSearch.ColumnCount = 2;
            this.tableLayoutPanelSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanelSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSearch.Controls.Add(this.cbSpotType, 0, 0);
            this.tableLayoutPanelSearch.Controls.Add(this.panelSearchInput, 1, 0);
            this.tableLayoutPanelSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSearch.Location = new System.Drawing.Point(5, 5);
            this.tableLayoutPanelSearch.Margin = new System.Windows.Forms.Padding(5);
            this.tableLayoutPanelSearch.Name = "tableLayoutPanelSearch";
            this.tableLayoutPanelSearch.RowCount = 1;
            this.tableLayoutPanelSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelSearch.Size = new System.Drawing.Size(488, 28);
            this.tableLayoutPanelSearch.TabIndex = 2;
            // 
            // cbSpotType
            // 
            this.cbSpotType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbSpotType.DownButtonColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.cbSpotType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbSpotType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSpotType.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbSpotType.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.cbSpotType.FormattingEnabled = true;
            this.cbSpotType.ItemHeight = 21;
            this.cbSpotType.Items.AddRange(new object[] {
            SR.GetResource("全部"),
            SR.GetResource("注册签到点"),
            SR.GetResource("分会场"),
            SR.GetResource("分房"),
            SR.GetResource("接机")});
            this.cbSpotType.Location = new System.Drawing.Point(0, 0);
            this.cbSpotType.Margin = new System.Windows.Forms.Padding(0);
            this.cbSpotType.Name = "cbSpotType";
            this.cbSpotType.Size = new System.Drawing.Size(145, 27);
            this.cbSpotType.TabIndex = 19;
            this.cbSpotType.SelectedIndexChanged += new System.EventHandler(this.cbSpotType_SelectedIndexChanged);
            // 
            // panelSearchInput
            // 
            this.panelSearchInput.AutoDrawBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.panelSearchInput.BackColor = System.Drawing.Color.White;
            this.panelSearchInput.BorderColor = System.Drawing.Color.FromArgb(227, 227, 227);
            this.panelSearchInput.BorderType = BorderType.All;
            this.panelSearchInput.Controls.Add(this.lblSearch);
            this.panelSearchInput.Controls.Add(this.tbSearchInput);
            this.panelSearchInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSearchInput.Location = new System.Drawing.Point(150, 0);
            this.panelSearchInput.Margin = new System.Windows.Forms.Padding(0);
            this.panelSearchInput.Name = "panelSearchInput";
            this.panelSearchInput.Size = new System.Drawing.Size(338, 28);
            this.panelSearchInput.TabIndex = 20;
            this.panelSearchInput.ViewImage = null;
            this.panelSearchInput.ViewImageRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // lblSearch
            // 
            this.lblSearch.BackColor = System.Drawing.Color.Transparent;
            this.lblSearch.Image = Properties.Resources.JoinList_SearchIcon;
            this.lblSearch.Location = new System.Drawing.Point(4, 4);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(20, 20);
            this.lblSearch.TabIndex = 10;
            this.lblSearch.Click += new System.EventHandler(this.lblSearch_Click);
            // 
            // tbSearchInput
            // 
            this.tbSearchInput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbSearchInput.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tbSearchInput.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.tbSearchInput.Location = new System.Drawing.Point(25, 5);
            this.tbSearchInput.Margin = new System.Windows.Forms.Padding(0);
            this.tbSearchInput.Name = "tbSearchInput";
            this.tbSearchInput.ShowBorder = false;
            this.tbSearchInput.Size = new System.Drawing.Size(310, 19);
            this.tbSearchInput.TabIndex = 11;
            this.tbSearchInput.TipColor = System.Drawing.Color.FromArgb(157, 172, 180);
            this.tbSearchInput.TipFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tbSearchInput.TipText = SR.GetResource("请输入签到点名称");
            this.tbSearchInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSearchInput_KeyPress);
            // 
            // UcSelectSpotView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(200, 203, 205);
            this.Controls.Add(this.tableMain);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcSelectSpotView";
            this.Size = new System.Drawing.Size(500, 218);
            this.tableMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSpotList)).EndInit();
            this.tableLayoutPanelSearch.ResumeLayout(false);
            this.panelSearchInput.ResumeLayout(false);
            this.panelSearchInput.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private AutoDrawBorderTableLayoutPanel tableMain;
        private System.Windows.Forms.DataGridView dataGridViewSpotList;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSearch;
        private ComboBoxEx cbSpotType;
        private AutoDrawBorderPanel panelSearchInput;
        private System.Windows.Forms.Label lblSearch;
        private TipTextBox tbSearchInput;
        private System.Windows.Forms.DataGridViewImageColumn SpotInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn SpotName;
        private System.Windows.Forms.DataGridViewImageColumn Edit;
    }
}
