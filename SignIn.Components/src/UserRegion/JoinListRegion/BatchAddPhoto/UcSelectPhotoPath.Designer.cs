using SignIn.Common.Enums;
using SignIn.Components.BaseControls;
using SignIn.Framework.Resource;

namespace SignIn.Components.UserRegion.JoinListRegion.BatchAddPhoto
{
    partial class UcSelectPhotoPath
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panelMain = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblNameExample = new System.Windows.Forms.Label();
            this.cbJoinField = new SignIn.Components.BaseControls.ComboBoxEx();
            this.lblCateTitle = new System.Windows.Forms.Label();
            this.panelSelectFile = new SignIn.Components.BaseControls.MouseEnterStyleExPanel();
            this.lblFileName = new System.Windows.Forms.Label();
            this.lblOpenFileDialog = new SignIn.Components.BaseControls.MouseEnterStyleExLabel();
            this.tableLayoutPanel2 = new SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel();
            this.btnToNext = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnCancel = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.tableLayoutPanelAll = new System.Windows.Forms.TableLayoutPanel();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.panelMain.SuspendLayout();
            this.panelSelectFile.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanelAll.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.label1);
            this.panelMain.Controls.Add(this.lblNameExample);
            this.panelMain.Controls.Add(this.cbJoinField);
            this.panelMain.Controls.Add(this.lblCateTitle);
            this.panelMain.Controls.Add(this.panelSelectFile);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Margin = new System.Windows.Forms.Padding(0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(1024, 428);
            this.panelMain.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(167, 173, 177);
            this.label1.Location = new System.Drawing.Point(585, 266);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(166, 20);
            this.label1.TabIndex = 23;
            this.label1.Text = SR.GetResource("单张图片大小不超出1MB");
            this.label1.AccessibleName = "单张图片大小不超出1MB";
            // 
            // lblNameExample
            // 
            this.lblNameExample.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblNameExample.AutoSize = true;
            this.lblNameExample.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblNameExample.ForeColor = System.Drawing.Color.FromArgb(167, 173, 177);
            this.lblNameExample.Location = new System.Drawing.Point(590, 87);
            this.lblNameExample.Margin = new System.Windows.Forms.Padding(0);
            this.lblNameExample.Name = "lblNameExample";
            this.lblNameExample.Size = new System.Drawing.Size(110, 17);
            this.lblNameExample.TabIndex = 22;
            this.lblNameExample.Text = SR.GetResource("例如： 王小明.png");
            this.lblNameExample.AccessibleName = "例如： 王小明.png";
            // 
            // cbJoinField
            // 
            this.cbJoinField.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cbJoinField.DownButtonColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.cbJoinField.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbJoinField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbJoinField.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbJoinField.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.cbJoinField.FormattingEnabled = true;
            this.cbJoinField.ItemHeight = 17;
            this.cbJoinField.Location = new System.Drawing.Point(442, 84);
            this.cbJoinField.Margin = new System.Windows.Forms.Padding(0);
            this.cbJoinField.Name = "cbJoinField";
            this.cbJoinField.Size = new System.Drawing.Size(140, 23);
            this.cbJoinField.TabIndex = 21;
            // 
            // lblCateTitle
            // 
            this.lblCateTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblCateTitle.AutoSize = true;
            this.lblCateTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCateTitle.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblCateTitle.Location = new System.Drawing.Point(330, 87);
            this.lblCateTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblCateTitle.Name = "lblCateTitle";
            this.lblCateTitle.Size = new System.Drawing.Size(92, 17);
            this.lblCateTitle.TabIndex = 20;
            this.lblCateTitle.Text = SR.GetResource("图片的命名方式");
            this.lblCateTitle.AccessibleName = "图片的命名方式";
            // 
            // panelSelectFile
            // 
            this.panelSelectFile.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelSelectFile.BackgroundImage = global::SignIn.Components.Properties.Resources.JoinList_BatchAddPhoto_SelectFile;
            this.panelSelectFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelSelectFile.Controls.Add(this.lblFileName);
            this.panelSelectFile.Controls.Add(this.lblOpenFileDialog);
            this.panelSelectFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelSelectFile.Location = new System.Drawing.Point(273, 129);
            this.panelSelectFile.Margin = new System.Windows.Forms.Padding(0);
            this.panelSelectFile.MouseEnterBackColor = System.Drawing.Color.Empty;
            this.panelSelectFile.MouseEnterBackgroundImage = null;
            this.panelSelectFile.MouseEnterTitleColor = System.Drawing.Color.Empty;
            this.panelSelectFile.MouseEnterTitleFont = null;
            this.panelSelectFile.Name = "panelSelectFile";
            this.panelSelectFile.NotSupportLanClientModel = false;
            this.panelSelectFile.NotSupportOfflineModel = false;
            this.panelSelectFile.NotSupportPartialClientModel = false;
            this.panelSelectFile.ShowTitle = true;
            this.panelSelectFile.Size = new System.Drawing.Size(478, 134);
            this.panelSelectFile.TabIndex = 3;
            this.panelSelectFile.Title = "";
            this.panelSelectFile.TitleAutoSize = false;
            this.panelSelectFile.TitleDock = System.Windows.Forms.DockStyle.None;
            this.panelSelectFile.TitleFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelSelectFile.TitleForeColor = System.Drawing.SystemColors.ControlText;
            this.panelSelectFile.TitleHeight = 23;
            this.panelSelectFile.TitleLocation = new System.Drawing.Point(0, 0);
            this.panelSelectFile.TitleMargin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.panelSelectFile.TitleSize = new System.Drawing.Size(100, 23);
            this.panelSelectFile.TitleTextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.panelSelectFile.TitleWidth = 100;
            this.panelSelectFile.Click += new System.EventHandler(this.panelSelectFile_Click);
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFileName.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblFileName.Location = new System.Drawing.Point(230, 80);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(117, 19);
            this.lblFileName.TabIndex = 1;
            this.lblFileName.Text = SR.GetResource("支持jpg和png格式");
            this.lblFileName.AccessibleName = "支持jpg和png格式";
            this.lblFileName.Click += new System.EventHandler(this.panelSelectFile_Click);
            // 
            // lblOpenFileDialog
            // 
            this.lblOpenFileDialog.AutoSize = true;
            this.lblOpenFileDialog.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblOpenFileDialog.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblOpenFileDialog.Location = new System.Drawing.Point(251, 38);
            this.lblOpenFileDialog.MouseEnterBackgroundImage = null;
            this.lblOpenFileDialog.MouseEnterFont = null;
            this.lblOpenFileDialog.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.lblOpenFileDialog.Name = "lblOpenFileDialog";
            this.lblOpenFileDialog.NotSupportBackgroundImage = null;
            this.lblOpenFileDialog.NotSupportFont = null;
            this.lblOpenFileDialog.NotSupportForeColor = System.Drawing.Color.Empty;
            this.lblOpenFileDialog.NotSupportLanClientModel = false;
            this.lblOpenFileDialog.NotSupportOfflineModel = false;
            this.lblOpenFileDialog.NotSupportPartialClientModel = false;
            this.lblOpenFileDialog.Size = new System.Drawing.Size(74, 22);
            this.lblOpenFileDialog.TabIndex = 0;
            this.lblOpenFileDialog.Text = SR.GetResource("上传头像");
            this.lblOpenFileDialog.AccessibleName = "上传头像";
            this.lblOpenFileDialog.ToolTipText = null;
            this.lblOpenFileDialog.Click += new System.EventHandler(this.panelSelectFile_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(252, 252, 252);
            this.tableLayoutPanel2.BorderType = BorderType.Top;
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.btnToNext, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnCancel, 3, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 428);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1024, 74);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // btnToNext
            // 
            this.btnToNext.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2;
            this.btnToNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnToNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnToNext.FlatAppearance.BorderSize = 0;
            this.btnToNext.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnToNext.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnToNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnToNext.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnToNext.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnToNext.Location = new System.Drawing.Point(372, 23);
            this.btnToNext.Margin = new System.Windows.Forms.Padding(0);
            this.btnToNext.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
            this.btnToNext.MouseEnterFont = null;
            this.btnToNext.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnToNext.Name = "btnToNext";
            this.btnToNext.NotSupportBackgroundImage = null;
            this.btnToNext.NotSupportFont = null;
            this.btnToNext.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnToNext.NotSupportLanClientModel = false;
            this.btnToNext.NotSupportOfflineModel = false;
            this.btnToNext.NotSupportPartialClientModel = false;
            this.btnToNext.Selectable = false;
            this.btnToNext.Size = new System.Drawing.Size(130, 28);
            this.btnToNext.TabIndex = 1;
            this.btnToNext.Text = SR.GetResource("下一步");
            this.btnToNext.AccessibleName = "下一步";
            this.btnToNext.ToolTipText = null;
            this.btnToNext.UseVisualStyleBackColor = true;
            this.btnToNext.Click += new System.EventHandler(this.btnToNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2;
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnCancel.Location = new System.Drawing.Point(522, 23);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
            this.btnCancel.MouseEnterFont = null;
            this.btnCancel.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NotSupportBackgroundImage = null;
            this.btnCancel.NotSupportFont = null;
            this.btnCancel.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnCancel.NotSupportLanClientModel = false;
            this.btnCancel.NotSupportOfflineModel = false;
            this.btnCancel.NotSupportPartialClientModel = false;
            this.btnCancel.Selectable = false;
            this.btnCancel.Size = new System.Drawing.Size(130, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = SR.GetResource("关闭");
            this.btnCancel.AccessibleName = "关闭";
            this.btnCancel.ToolTipText = null;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tableLayoutPanelAll
            // 
            this.tableLayoutPanelAll.ColumnCount = 1;
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelAll.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanelAll.Controls.Add(this.panelMain, 0, 0);
            this.tableLayoutPanelAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAll.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelAll.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            this.tableLayoutPanelAll.RowCount = 2;
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.tableLayoutPanelAll.Size = new System.Drawing.Size(1024, 502);
            this.tableLayoutPanelAll.TabIndex = 1;
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.FileName = SR.GetResource("无需选中文件");
            this.saveFileDialog.Filter = SR.GetResource("选择要保存的目录|*.*");
            // 
            // UcSelectPhotoPath
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanelAll);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcSelectPhotoPath";
            this.Size = new System.Drawing.Size(1024, 502);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.panelSelectFile.ResumeLayout(false);
            this.panelSelectFile.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanelAll.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label lblFileName;
        private SignIn.Components.BaseControls.MouseEnterStyleExLabel lblOpenFileDialog;
        private SignIn.Components.BaseControls.MouseEnterStyleExPanel panelSelectFile;
        private System.Windows.Forms.Panel panelMain;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnToNext;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnCancel;
        private SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAll;
        private SignIn.Components.BaseControls.ComboBoxEx cbJoinField;
        private System.Windows.Forms.Label lblCateTitle;
        private System.Windows.Forms.Label lblNameExample;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
    }
}
