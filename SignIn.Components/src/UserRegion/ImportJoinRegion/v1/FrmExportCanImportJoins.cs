/*
 * Shows a small dialog that exports the importer's importable attendee records to an Excel file,
 * filtered to all records, only updates or only new ones. The constructor stores the importer.
 * OnLoad fills the combo box with the three choices and their counts from the importer's
 * CurrentEntity. The export button's handler reads the same CurrentEntity to pick the columns and
 * records, then writes the file through ExportHelper. Either button closes the form by setting
 * DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SignIn.Components.BaseControls;
using SignIn.Entity;
using SignIn.Entity.Import;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;

namespace SignIn.Components.UserRegion.ImportJoinRegion.v1
{
    /// <summary>
    /// 导出导入字段分组
    /// </summary>
    public class FrmExportCanImportJoins : RoundForm
    {
        /// <summary>
        /// 导出数据
        /// </summary>
        private readonly UcEventJoinImporter _importer;

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanelUserRegion;
        private Panel panelTop;
        private NoFoucsButton btnClose;
        private Label lblTitle;
        private TableLayoutPanel tableLayoutPanel2;
        private MouseEnterStyleExButton btnExport;
        /// <summary>
        /// Defaults to the xls extension; the path the user picks is passed straight to the export.
        /// </summary>
        private SaveFileDialog saveFileDialog;
        private Panel panel1;
        private Label lblErrorMessage;
        /// <summary>
        /// Its selected index decides which records btnEnter_Click exports.
        /// </summary>
        private ComboBoxEx cbJoinCountGroup;

        /// <summary>
        /// 必须要数据导入器
        /// </summary>
        /// <param name="importer">导入器</param>
        public FrmExportCanImportJoins(UcEventJoinImporter importer)
        {
            if (importer == null)
            {
                // A missing importer fails here, before any control is built, because OnLoad and
                // the export handler both read it without checks.
                throw new ArgumentNullException("importer");
            }

            _importer = importer;
            // The importer is not read here, only later in OnLoad, so building the controls does
            // not depend on its data.
            InitializeComponent();
        }

        /// <summary>
        /// 窗体载入
        /// </summary>
        /// <param name="e">参数</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            
            // For example, with 10 importable records of which 3 have an existing attendee, the
            // items read "(10)", "(3)" and "(7)".
            int joinFiledCount = _importer.CurrentEntity.CanImportJoins.Count;
            // This replaces the designer's placeholder items, so the indexes used in
            // btnEnter_Click start at 0.
            cbJoinCountGroup.Items.Clear();
            cbJoinCountGroup.Items.Add(string.Format(SR.GetResource("全部可导入数据({0})"), joinFiledCount));
            // A non-null Value is the existing attendee that this record updates. The update and
            // new counts always add up to the total count.
            cbJoinCountGroup.Items.Add(string.Format(SR.GetResource("更新导入数据({0})"), _importer.CurrentEntity.CanImportJoins.Count(t => t.Value != null)));
            cbJoinCountGroup.Items.Add(string.Format(SR.GetResource("新增导入数据({0})"), _importer.CurrentEntity.CanImportJoins.Count(t => t.Value == null)));
            // Selecting index 0 makes "all" the default choice.
            cbJoinCountGroup.SelectedIndex = 0;
        }

        /// <summary>
        /// 关闭按钮事件
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">参数</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown modally closes it, and the caller's ShowDialog
            // returns Cancel.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 确认导出
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">参数</param>
        private void btnEnter_Click(object sender, EventArgs e)
        {
            // If the user cancels the file dialog, nothing is built or written.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Only imported fields that are matched to a target field are exported, in SortId
                // order.
                List<CLEventUserJoinField> viewFields = _importer.CurrentEntity.FieldMatchInfos.Where(t => t.IsImport && t.MatchedField != null && t.MatchedField.FieldName != "-3").Select(t => t.MatchedField).OrderBy(t => t.SortId).ToList();
                // The line number column goes first so each exported row can be traced back to its
                // source line. It is inserted after sorting so SortId does not move it.
                viewFields.Insert(0, new CLEventUserJoinField { FieldName = "ImportedLine", DisplayName = SR.GetResource("所在行号") });
                // In each pair, Key is the imported record and Value is the existing attendee it
                // updates, or null when the record is new.
                List<KeyValuePair<CLEventUserJoin, CLEventUserJoin>> joinDatas;
                // Index order matches the items added in OnLoad: 0 all, 1 updates, 2 new.
                // Reordering those items changes which records get exported.
                switch (cbJoinCountGroup.SelectedIndex)
                {
                    case 1:
                        joinDatas = _importer.CurrentEntity.CanImportJoins.Where(t => t.Value != null).ToList();
                        break;
                    case 2:
                        joinDatas = _importer.CurrentEntity.CanImportJoins.Where(t => t.Value == null).ToList();
                        break;
                    // Index 0 lands here, as does any index the switch does not list, so every
                    // record is exported.
                    default:
                        joinDatas = _importer.CurrentEntity.CanImportJoins.ToList();
                        break;
                }

                // Receives one record per selected pair, in the same order as joinDatas.
                List<CLEventUserJoin> joins = new List<CLEventUserJoin>();
                foreach (KeyValuePair<CLEventUserJoin, CLEventUserJoin> joinData in joinDatas)
                {
                    if (joinData.Value != null)
                    {
                        // The record is merged with the existing attendee it updates, limited to
                        // the exported fields.
                        CLEventUserJoin join = joinData.Key.MergeJoin(joinData.Value, viewFields);
                        joins.Add(join);
                    }
                    else
                    {
                        // A null Value means a new attendee, so the record is exported unchanged.
                        joins.Add(joinData.Key);
                    }
                }

                // The chosen path, the records and viewFields go to ExportHelper, so the
                // ImportedLine column added above is part of what it receives.
                ExportHelper.ExportJoinsToFile(saveFileDialog.FileName, joins, viewFields, false,true);
                // If the export throws, control leaves the handler here, so neither this message
                // nor the DialogResult below is reached.
                ShowMessage(SR.GetResource("导出完成！"), "提示");
            }
            // The dialog closes with OK whether or not a file was saved.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the controls added to Controls are
            // handled by base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化界面控件
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanelUserRegion = new TableLayoutPanel();
            tableLayoutPanel2 = new TableLayoutPanel();
            btnExport = new MouseEnterStyleExButton();
            panelTop = new Panel();
            lblTitle = new Label();
            btnClose = new NoFoucsButton();
            panel1 = new Panel();
            cbJoinCountGroup = new ComboBoxEx();
            lblErrorMessage = new Label();
            saveFileDialog = new SaveFileDialog();
            tableLayoutPanelUserRegion.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            panelTop.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanelUserRegion
            // 
            tableLayoutPanelUserRegion.BackColor = Color.Transparent;
            tableLayoutPanelUserRegion.ColumnCount = 1;
            tableLayoutPanelUserRegion.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelUserRegion.Controls.Add(tableLayoutPanel2, 0, 2);
            tableLayoutPanelUserRegion.Controls.Add(panelTop, 0, 0);
            tableLayoutPanelUserRegion.Controls.Add(panel1, 0, 1);
            tableLayoutPanelUserRegion.Dock = DockStyle.Fill;
            tableLayoutPanelUserRegion.Location = new Point(0, 0);
            tableLayoutPanelUserRegion.Margin = new Padding(0);
            tableLayoutPanelUserRegion.Name = "tableLayoutPanelUserRegion";
            tableLayoutPanelUserRegion.RowCount = 3;
            tableLayoutPanelUserRegion.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            tableLayoutPanelUserRegion.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelUserRegion.RowStyles.Add(new RowStyle(SizeType.Absolute, 76F));
            tableLayoutPanelUserRegion.Size = new Size(480, 240);
            tableLayoutPanelUserRegion.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 3;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel2.Controls.Add(btnExport, 1, 1);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(0, 164);
            tableLayoutPanel2.Margin = new Padding(0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 3;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.Size = new Size(480, 76);
            tableLayoutPanel2.TabIndex = 3;
            // 
            // btnExport
            // 
            btnExport.ActionDescription = null;
            btnExport.ActionName = null;
            btnExport.BackgroundImage = Properties.Resources.bg_btn2;
            btnExport.BackgroundImageLayout = ImageLayout.Center;
            btnExport.Cursor = Cursors.Hand;
            btnExport.FlatAppearance.BorderSize = 0;
            btnExport.FlatAppearance.MouseDownBackColor = Color.Transparent;
            btnExport.FlatAppearance.MouseOverBackColor = Color.Transparent;
            btnExport.FlatStyle = FlatStyle.Flat;
            btnExport.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnExport.ForeColor = Color.FromArgb(75, 96, 107);
            btnExport.Location = new Point(175, 24);
            btnExport.Margin = new Padding(0);
            btnExport.MouseEnterBackgroundImage = Properties.Resources.bg_btn2_mouseover;
            btnExport.MouseEnterFont = null;
            btnExport.MouseEnterForeColor = Color.White;
            btnExport.Name = "btnExport";
            btnExport.NotSupportBackgroundImage = null;
            btnExport.NotSupportFont = null;
            btnExport.NotSupportForeColor = Color.Empty;
            btnExport.NotSupportLanClientModel = false;
            btnExport.NotSupportOfflineModel = false;
            btnExport.NotSupportPartialClientModel = false;
            btnExport.Selectable = false;
            btnExport.Size = new Size(130, 28);
            btnExport.TabIndex = 1;
            btnExport.Text = SR.GetResource("确认导出");
            btnExport.AccessibleName = "确认导出";
            btnExport.ToolTipText = null;
            btnExport.UseVisualStyleBackColor = true;
            btnExport.Click += btnEnter_Click;
            // 
            // panelTop
            // 
            panelTop.BackgroundImage = Properties.Resources.ProgressTop;
            panelTop.BackgroundImageLayout = ImageLayout.Center;
            panelTop.Controls.Add(lblTitle);
            panelTop.Controls.Add(btnClose);
            panelTop.Dock = DockStyle.Fill;
            panelTop.Location = new Point(0, 0);
            panelTop.Margin = new Padding(0);
            panelTop.Name = "panelTop";
            panelTop.Size = new Size(480, 36);
            panelTop.TabIndex = 0;
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.Font = new Font("微软雅黑", 15F, FontStyle.Bold, GraphicsUnit.Pixel);
            lblTitle.ForeColor = Color.FromArgb(75, 96, 107);
            lblTitle.Location = new Point(10, 7);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(69, 19);
            lblTitle.TabIndex = 10002;
            lblTitle.Text = SR.GetResource("导出数据");
            lblTitle.AccessibleName = "导出数据";
            // 
            // btnClose
            // 
            btnClose.ActionDescription = null;
            btnClose.ActionName = null;
            btnClose.BackColor = Color.Transparent;
            btnClose.BackgroundImage = Properties.Resources.btnClose;
            btnClose.BackgroundImageLayout = ImageLayout.Center;
            btnClose.Cursor = Cursors.Hand;
            btnClose.FlatAppearance.BorderSize = 0;
            btnClose.FlatAppearance.MouseDownBackColor = Color.Gainsboro;
            btnClose.FlatAppearance.MouseOverBackColor = Color.WhiteSmoke;
            btnClose.FlatStyle = FlatStyle.Flat;
            btnClose.Location = new Point(452, 7);
            btnClose.Name = "btnClose";
            btnClose.NotSupportBackgroundImage = null;
            btnClose.NotSupportFont = null;
            btnClose.NotSupportForeColor = Color.Empty;
            btnClose.NotSupportLanClientModel = false;
            btnClose.NotSupportOfflineModel = false;
            btnClose.NotSupportPartialClientModel = false;
            btnClose.Selectable = false;
            btnClose.Size = new Size(22, 22);
            btnClose.TabIndex = 10001;
            btnClose.TabStop = false;
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Click += btnClose_Click;
            // 
            // panel1
            // 
            panel1.Controls.Add(cbJoinCountGroup);
            panel1.Controls.Add(lblErrorMessage);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 36);
            panel1.Margin = new Padding(0);
            panel1.Name = "panel1";
            panel1.Size = new Size(480, 128);
            panel1.TabIndex = 4;
            // 
            // cbJoinCountGroup
            // 
            cbJoinCountGroup.DownButtonColor = Color.FromArgb(160, 160, 160);
            cbJoinCountGroup.DrawMode = DrawMode.OwnerDrawFixed;
            cbJoinCountGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            cbJoinCountGroup.Font = new Font("微软雅黑", 18F, FontStyle.Regular, GraphicsUnit.Pixel);
            cbJoinCountGroup.ForeColor = Color.FromArgb(75, 96, 107);
            cbJoinCountGroup.FormattingEnabled = true;
            cbJoinCountGroup.ItemHeight = 24;
            cbJoinCountGroup.Items.AddRange(new object[] { SR.GetResource("通道1"), SR.GetResource("通道2") });
            cbJoinCountGroup.Location = new Point(80, 51);
            cbJoinCountGroup.Margin = new Padding(0);
            cbJoinCountGroup.Name = "cbJoinCountGroup";
            cbJoinCountGroup.Size = new Size(320, 30);
            cbJoinCountGroup.TabIndex = 21;
            // 
            // lblErrorMessage
            // 
            lblErrorMessage.AutoSize = true;
            lblErrorMessage.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblErrorMessage.ForeColor = Color.FromArgb(75, 96, 107);
            lblErrorMessage.Location = new Point(76, 22);
            lblErrorMessage.Name = "lblErrorMessage";
            lblErrorMessage.Size = new Size(191, 20);
            lblErrorMessage.TabIndex = 5;
            lblErrorMessage.Text = SR.GetResource("请选择您要导出的数据类型：");
            lblErrorMessage.AccessibleName = "请选择您要导出的数据类型：";
            lblErrorMessage.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // saveFileDialog
            // 
            saveFileDialog.DefaultExt = "xls";
            saveFileDialog.FileName = SR.GetResource("可导入名单");
            saveFileDialog.Filter = SR.GetResource("Excel文件|*.xls");
            // 
            // FrmExportCanImportJoins
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            ClientSize = new Size(480, 240);
            ControlBox = false;
            Controls.Add(tableLayoutPanelUserRegion);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmExportCanImportJoins";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            tableLayoutPanelUserRegion.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            panelTop.ResumeLayout(false);
            panelTop.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
