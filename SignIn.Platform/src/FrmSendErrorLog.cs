/*
 * A borderless error-report dialog that lets the user choose whether to upload the error log with
 * a remark and whether to restart the application. The constructor builds the controls and creates
 * a presenter with the form as its view. OK hands the remark to that presenter when sending is
 * checked. ShowProgress updates a centred percentage label, and SendSuccess runs the optional
 * restart and disposes the dialog. The remark box and progress panel share one table row, and
 * their column widths are swapped so only one shows at a time.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SignIn.Common;
using SignIn.Common.Extensions;
using SignIn.Components.BaseControls;
using SignIn.Platform.Properties;
using SignIn.Presenters;
using SignIn.ViewInterfaces;

namespace SignIn.Platform
{
    /// <summary>
    /// 发送错误日志
    /// </summary>
    public class FrmSendErrorLog : RoundForm, ISendSignInErrorLogView
    {
        #region 相关变量

        /// <summary>
        /// 控制层接口
        /// </summary>
        private readonly SignInErrorLogPresenter _presenter;

        #endregion

        #region 构造和窗体加载

        /// <summary>
        /// 构建对象
        /// </summary>
        public FrmSendErrorLog()
        {
            InitializeComponent();
            // The presenter is created after InitializeComponent, so every control already exists
            // before the presenter holds this view.
            this._presenter = new SignInErrorLogPresenter(this);
        }

        /// <summary> 
        /// 窗体加载
        /// </summary>
        private void FrmSendErrorLog_Load(object sender, EventArgs e)
        {
            // The two columns are percent-sized, so 100/0 gives the whole row to the remark box
            // and hides the progress panel until a send starts.
            tableLayoutPanelMain.ColumnStyles[0].Width = 100;
            tableLayoutPanelMain.ColumnStyles[1].Width = 0;
            labProcessMsg.Text = "";
        }

        #endregion


        private void cbSendLog_CheckedChanged(object sender, EventArgs e)
        {
            // Both check boxes start checked, so the remark box begins enabled.
            if (cbSendLog.Checked)
            {
                tbRemark.Enabled = true;
            }
            else
            {
                tbRemark.Enabled = false;
            }


        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (cbSendLog.Checked)
            {
                // Keeps a second click from starting another upload while one is running.
                btnOk.Enabled = false;

                // Swaps the columns so the progress panel replaces the remark box.
                tableLayoutPanelMain.ColumnStyles[0].Width = 0;
                tableLayoutPanelMain.ColumnStyles[1].Width = 100;
                string remark = tbRemark.Text;
                // An empty string goes as the error message, so only the user's remark comes from
                // the form.
                string errorMessage = "";

                // Nothing after this call closes the form, so on this path the dialog stays open
                // showing the progress panel.
                _presenter.SendSignInErrorLog(remark, errorMessage);
            }
            else
            {
                // With sending off, there is no presenter call and no layout swap; the form goes
                // straight to the restart-and-dispose path.
                SendSuccess();
            }
        }

        /// <summary>
        /// Runs the restart before disposing the form, and also serves the path where no log is
        /// sent.
        /// </summary>
        public void SendSuccess()
        {

            if (cbRestart.Checked)
            {
                RestartSignIn();
            }
            // base.Dispose() reaches the overridden Dispose(bool) with disposing true, so the
            // components container and the form's controls are released.
            base.Dispose();
        }


        /// <summary>
        /// The Cancel button uses this handler too; it closes without restarting, even when the
        /// restart box is checked.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            base.Dispose();
        }

        //进度条
        public override void ShowProgress(int progress, string useState = "")
        {
            this.SafeRunMethod(() =>
            {
                // For example, progress 45 with an empty state gives " 45 % ", with a leading
                // space.
                labProcessMsg.Text = useState + " " + progress + " % ";
                using (Graphics g = labProcessMsg.CreateGraphics())
                {
                    // The int cast truncates before the integer division, e.g. 239 - 90.6 = 148.4,
                    // which becomes 148, then 74.
                    float w = g.MeasureString(labProcessMsg.Text, labProcessMsg.Font).Width;
                    // The label auto-sizes, so it is re-centred after every text change, e.g.
                    // panel 239 wide and text 91 wide gives x = 74.
                    labProcessMsg.Location = new Point((int)(panelProcess.Width - w) / 2, labProcessMsg.Top);
                }
            });
        }

        /// <summary>
        /// Starts a separate new process; nothing here ends the current one.
        /// </summary>
        void RestartSignIn()
        {
            try
            {
                // The executable is looked up next to the running application's base directory.
                Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "31会议助手.exe"));
            }
            catch (Exception ex)
            {
                // A failed start is only reported, so the caller still goes on to dispose the
                // dialog.
                MessageBox.Show("启动失败，请尝试手动以管理员身份运行程序！错误：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region 窗口设计器

        private TableLayoutPanel tableLayoutPanelAll;
        private Panel panelTop;
        private Label lblTitle;
        private Panel panelMain;
        private Panel panelBottom;
        private TableLayoutPanel tableLayoutPanelBottom;
        private MouseEnterStyleExButton btnOk;
        /// <summary>
        /// Hidden and only 1 pixel wide; no handler is attached to it.
        /// </summary>
        private MouseEnterStyleExButton btnChangeToOffline;
        private NoFoucsButton btnClose;
        private MouseEnterStyleExButton btnCancel;
        private TableLayoutPanel tableLayoutPanelMain;
        private TipTextBox tbRemark;
        private Panel panelProcess;
        private Label labProcessMsg;
        private Panel panelOpTop;
        private Label label2;
        private CheckBox cbRestart;
        private Label lblBackupJoins;
        private CheckBox cbSendLog;
        private Label label1;

        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on the disposing path, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on every container until the end, so sizes apply once. The Load
        /// handler later replaces the main table's 50/50 split. cbSendLog's handler is attached
        /// after Checked is set, so no CheckedChanged fires during construction.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmSendErrorLog));
            this.tableLayoutPanelAll = new TableLayoutPanel();
            this.panelTop = new Panel();
            this.btnClose = new NoFoucsButton();
            this.lblTitle = new Label();
            this.panelBottom = new Panel();
            this.tableLayoutPanelBottom = new TableLayoutPanel();
            this.btnChangeToOffline = new MouseEnterStyleExButton();
            this.btnOk = new MouseEnterStyleExButton();
            this.btnCancel = new MouseEnterStyleExButton();
            this.panelMain = new Panel();
            this.tableLayoutPanelMain = new TableLayoutPanel();
            this.tbRemark = new TipTextBox();
            this.panelProcess = new Panel();
            this.labProcessMsg = new Label();
            this.panelOpTop = new Panel();
            this.label2 = new Label();
            this.cbRestart = new CheckBox();
            this.lblBackupJoins = new Label();
            this.cbSendLog = new CheckBox();
            this.label1 = new Label();
            this.tableLayoutPanelAll.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.tableLayoutPanelBottom.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.tableLayoutPanelMain.SuspendLayout();
            this.panelProcess.SuspendLayout();
            this.panelOpTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelAll
            // 
            this.tableLayoutPanelAll.ColumnCount = 1;
            this.tableLayoutPanelAll.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelAll.Controls.Add(this.panelTop, 0, 0);
            this.tableLayoutPanelAll.Controls.Add(this.panelBottom, 0, 2);
            this.tableLayoutPanelAll.Controls.Add(this.panelMain, 0, 1);
            this.tableLayoutPanelAll.Dock = DockStyle.Fill;
            this.tableLayoutPanelAll.Location = new Point(0, 0);
            this.tableLayoutPanelAll.Margin = new Padding(0);
            this.tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            this.tableLayoutPanelAll.RowCount = 3;
            this.tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            this.tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Absolute, 76F));
            this.tableLayoutPanelAll.Size = new Size(550, 400);
            this.tableLayoutPanelAll.TabIndex = 2;
            // 
            // panelTop
            // 
            this.panelTop.BackgroundImageLayout = ImageLayout.Center;
            this.panelTop.Controls.Add(this.btnClose);
            this.panelTop.Controls.Add(this.lblTitle);
            this.panelTop.Dock = DockStyle.Fill;
            this.panelTop.Location = new Point(0, 0);
            this.panelTop.Margin = new Padding(0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new Size(550, 36);
            this.panelTop.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.ActionDescription = null;
            this.btnClose.ActionName = null;
            this.btnClose.BackColor = Color.Transparent;
            this.btnClose.BackgroundImage = Resources.btnClose;
            this.btnClose.BackgroundImageLayout = ImageLayout.Center;
            this.btnClose.Cursor = Cursors.Hand;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = Color.Gainsboro;
            this.btnClose.FlatAppearance.MouseOverBackColor = Color.WhiteSmoke;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Location = new Point(524, 7);
            this.btnClose.Name = "btnClose";
            this.btnClose.NotSupportBackgroundImage = null;
            this.btnClose.NotSupportFont = null;
            this.btnClose.NotSupportForeColor = Color.Empty;
            this.btnClose.NotSupportLanClientModel = false;
            this.btnClose.NotSupportOfflineModel = false;
            this.btnClose.NotSupportPartialClientModel = false;
            this.btnClose.Selectable = false;
            this.btnClose.Size = new Size(22, 22);
            this.btnClose.TabIndex = 10003;
            this.btnClose.TabStop = false;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.Font = new Font("微软雅黑", 15F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = Color.FromArgb(75, 96, 107);
            this.lblTitle.Location = new Point(8, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(99, 19);
            this.lblTitle.TabIndex = 10002;
            this.lblTitle.Text = "发送错误报告";
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = Color.White;
            this.panelBottom.BackgroundImageLayout = ImageLayout.Center;
            this.panelBottom.Controls.Add(this.tableLayoutPanelBottom);
            this.panelBottom.Dock = DockStyle.Fill;
            this.panelBottom.Location = new Point(0, 324);
            this.panelBottom.Margin = new Padding(0);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new Size(550, 76);
            this.panelBottom.TabIndex = 2;
            // 
            // tableLayoutPanelBottom
            // 
            this.tableLayoutPanelBottom.BackColor = Color.Transparent;
            this.tableLayoutPanelBottom.ColumnCount = 5;
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.Controls.Add(this.btnChangeToOffline, 3, 0);
            this.tableLayoutPanelBottom.Controls.Add(this.btnOk, 1, 1);
            this.tableLayoutPanelBottom.Controls.Add(this.btnCancel, 3, 1);
            this.tableLayoutPanelBottom.Dock = DockStyle.Fill;
            this.tableLayoutPanelBottom.Location = new Point(0, 0);
            this.tableLayoutPanelBottom.Name = "tableLayoutPanelBottom";
            this.tableLayoutPanelBottom.RowCount = 3;
            this.tableLayoutPanelBottom.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.tableLayoutPanelBottom.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelBottom.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.tableLayoutPanelBottom.Size = new Size(550, 76);
            this.tableLayoutPanelBottom.TabIndex = 4;
            // 
            // btnChangeToOffline
            // 
            this.btnChangeToOffline.ActionDescription = null;
            this.btnChangeToOffline.ActionName = null;
            this.btnChangeToOffline.BackgroundImageLayout = ImageLayout.Center;
            this.btnChangeToOffline.Cursor = Cursors.Hand;
            this.btnChangeToOffline.FlatAppearance.BorderSize = 0;
            this.btnChangeToOffline.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnChangeToOffline.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnChangeToOffline.FlatStyle = FlatStyle.Flat;
            this.btnChangeToOffline.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnChangeToOffline.ForeColor = Color.FromArgb(75, 96, 107);
            this.btnChangeToOffline.Location = new Point(285, 0);
            this.btnChangeToOffline.Margin = new Padding(0);
            this.btnChangeToOffline.MouseEnterBackgroundImage = null;
            this.btnChangeToOffline.MouseEnterFont = null;
            this.btnChangeToOffline.MouseEnterForeColor = Color.White;
            this.btnChangeToOffline.Name = "btnChangeToOffline";
            this.btnChangeToOffline.NotSupportBackgroundImage = null;
            this.btnChangeToOffline.NotSupportFont = null;
            this.btnChangeToOffline.NotSupportForeColor = Color.FromArgb(167, 173, 177);
            this.btnChangeToOffline.NotSupportLanClientModel = false;
            this.btnChangeToOffline.NotSupportOfflineModel = true;
            this.btnChangeToOffline.NotSupportPartialClientModel = false;
            this.btnChangeToOffline.Selectable = false;
            this.btnChangeToOffline.Size = new Size(1, 24);
            this.btnChangeToOffline.TabIndex = 2;
            this.btnChangeToOffline.Text = "开启离线模式";
            this.btnChangeToOffline.ToolTipText = null;
            this.btnChangeToOffline.UseVisualStyleBackColor = true;
            this.btnChangeToOffline.Visible = false;
            // 
            // btnOk
            // 
            this.btnOk.ActionDescription = null;
            this.btnOk.ActionName = null;
            this.btnOk.BackgroundImage = Resources.bg_btn2;
            this.btnOk.BackgroundImageLayout = ImageLayout.Center;
            this.btnOk.Cursor = Cursors.Hand;
            this.btnOk.FlatAppearance.BorderSize = 0;
            this.btnOk.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnOk.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnOk.FlatStyle = FlatStyle.Flat;
            this.btnOk.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnOk.ForeColor = Color.FromArgb(75, 96, 107);
            this.btnOk.Location = new Point(135, 24);
            this.btnOk.Margin = new Padding(0);
            this.btnOk.MouseEnterBackgroundImage = Resources.bg_btn2_mouseover;
            this.btnOk.MouseEnterFont = null;
            this.btnOk.MouseEnterForeColor = Color.White;
            this.btnOk.Name = "btnOk";
            this.btnOk.NotSupportBackgroundImage = null;
            this.btnOk.NotSupportFont = null;
            this.btnOk.NotSupportForeColor = Color.Empty;
            this.btnOk.NotSupportLanClientModel = false;
            this.btnOk.NotSupportOfflineModel = false;
            this.btnOk.NotSupportPartialClientModel = false;
            this.btnOk.Selectable = false;
            this.btnOk.Size = new Size(130, 28);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "确定";
            this.btnOk.ToolTipText = null;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ActionDescription = null;
            this.btnCancel.ActionName = null;
            this.btnCancel.BackgroundImage = Resources.bg_btn2;
            this.btnCancel.BackgroundImageLayout = ImageLayout.Center;
            this.btnCancel.Cursor = Cursors.Hand;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = Color.FromArgb(75, 96, 107);
            this.btnCancel.Location = new Point(285, 24);
            this.btnCancel.Margin = new Padding(0);
            this.btnCancel.MouseEnterBackgroundImage = Resources.bg_btn2_mouseover;
            this.btnCancel.MouseEnterFont = null;
            this.btnCancel.MouseEnterForeColor = Color.White;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NotSupportBackgroundImage = null;
            this.btnCancel.NotSupportFont = null;
            this.btnCancel.NotSupportForeColor = Color.Empty;
            this.btnCancel.NotSupportLanClientModel = false;
            this.btnCancel.NotSupportOfflineModel = false;
            this.btnCancel.NotSupportPartialClientModel = false;
            this.btnCancel.Selectable = false;
            this.btnCancel.Size = new Size(130, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.ToolTipText = null;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnClose_Click);
            // 
            // panelMain
            // 
            this.panelMain.BackColor = Color.White;
            this.panelMain.Controls.Add(this.tableLayoutPanelMain);
            this.panelMain.Controls.Add(this.panelOpTop);
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.Location = new Point(0, 36);
            this.panelMain.Margin = new Padding(0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Padding = new Padding(30, 0, 30, 0);
            this.panelMain.Size = new Size(550, 288);
            this.panelMain.TabIndex = 3;
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 2;
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelMain.Controls.Add(this.tbRemark, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.panelProcess, 1, 0);
            this.tableLayoutPanelMain.Dock = DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new Point(30, 74);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 1;
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 214F));
            this.tableLayoutPanelMain.Size = new Size(490, 214);
            this.tableLayoutPanelMain.TabIndex = 4;
            // 
            // tbRemark
            // 
            this.tbRemark.Dock = DockStyle.Fill;
            this.tbRemark.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.tbRemark.ForeColor = Color.FromArgb(75, 96, 107);
            this.tbRemark.Location = new Point(3, 3);
            this.tbRemark.Multiline = true;
            this.tbRemark.Name = "tbRemark";
            this.tbRemark.ShowBorder = false;
            this.tbRemark.Size = new Size(239, 208);
            this.tbRemark.TabIndex = 10006;
            this.tbRemark.TipColor = Color.FromArgb(157, 172, 180);
            this.tbRemark.TipFont = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.tbRemark.TipText = "这个问题是如何产生的？";
            // 
            // panelProcess
            // 
            this.panelProcess.Controls.Add(this.labProcessMsg);
            this.panelProcess.Dock = DockStyle.Fill;
            this.panelProcess.Location = new Point(248, 3);
            this.panelProcess.Name = "panelProcess";
            this.panelProcess.Size = new Size(239, 208);
            this.panelProcess.TabIndex = 10007;
            // 
            // labProcessMsg
            // 
            this.labProcessMsg.AutoSize = true;
            this.labProcessMsg.Font = new Font("宋体", 10F);
            this.labProcessMsg.ForeColor = Color.FromArgb(75, 96, 107);
            this.labProcessMsg.Location = new Point(79, 91);
            this.labProcessMsg.Name = "labProcessMsg";
            this.labProcessMsg.Size = new Size(91, 14);
            this.labProcessMsg.TabIndex = 10008;
            this.labProcessMsg.Text = "上传日志进度";
            // 
            // panelOpTop
            // 
            this.panelOpTop.Controls.Add(this.label2);
            this.panelOpTop.Controls.Add(this.cbRestart);
            this.panelOpTop.Controls.Add(this.lblBackupJoins);
            this.panelOpTop.Controls.Add(this.cbSendLog);
            this.panelOpTop.Controls.Add(this.label1);
            this.panelOpTop.Dock = DockStyle.Top;
            this.panelOpTop.Location = new Point(30, 0);
            this.panelOpTop.Name = "panelOpTop";
            this.panelOpTop.Size = new Size(490, 74);
            this.panelOpTop.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Cursor = Cursors.Hand;
            this.label2.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label2.ForeColor = Color.FromArgb(75, 96, 107);
            this.label2.Location = new Point(145, 46);
            this.label2.Margin = new Padding(0, 0, 3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(93, 20);
            this.label2.TabIndex = 10012;
            this.label2.Text = "重启会议助手";
            // 
            // cbRestart
            // 
            this.cbRestart.AutoSize = true;
            this.cbRestart.Checked = true;
            this.cbRestart.CheckState = CheckState.Checked;
            this.cbRestart.Cursor = Cursors.Hand;
            this.cbRestart.FlatStyle = FlatStyle.Flat;
            this.cbRestart.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.cbRestart.ForeColor = Color.FromArgb(193, 0, 0);
            this.cbRestart.Location = new Point(131, 51);
            this.cbRestart.Name = "cbRestart";
            this.cbRestart.Size = new Size(12, 11);
            this.cbRestart.TabIndex = 10011;
            this.cbRestart.UseVisualStyleBackColor = true;
            // 
            // lblBackupJoins
            // 
            this.lblBackupJoins.AutoSize = true;
            this.lblBackupJoins.Cursor = Cursors.Hand;
            this.lblBackupJoins.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblBackupJoins.ForeColor = Color.FromArgb(75, 96, 107);
            this.lblBackupJoins.Location = new Point(21, 46);
            this.lblBackupJoins.Margin = new Padding(0, 0, 3, 0);
            this.lblBackupJoins.Name = "lblBackupJoins";
            this.lblBackupJoins.Size = new Size(93, 20);
            this.lblBackupJoins.TabIndex = 10010;
            this.lblBackupJoins.Text = "发送错误日志";
            // 
            // cbSendLog
            // 
            this.cbSendLog.AutoSize = true;
            this.cbSendLog.Checked = true;
            this.cbSendLog.CheckState = CheckState.Checked;
            this.cbSendLog.Cursor = Cursors.Hand;
            this.cbSendLog.FlatStyle = FlatStyle.Flat;
            this.cbSendLog.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.cbSendLog.ForeColor = Color.FromArgb(193, 0, 0);
            this.cbSendLog.Location = new Point(7, 51);
            this.cbSendLog.Name = "cbSendLog";
            this.cbSendLog.Size = new Size(12, 11);
            this.cbSendLog.TabIndex = 10009;
            this.cbSendLog.UseVisualStyleBackColor = true;
            this.cbSendLog.CheckedChanged += new EventHandler(this.cbSendLog_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("微软雅黑", 15F);
            this.label1.ForeColor = Color.FromArgb(75, 96, 107);
            this.label1.Location = new Point(100, 8);
            this.label1.Name = "label1";
            this.label1.Size = new Size(352, 27);
            this.label1.TabIndex = 10008;
            this.label1.Text = "很抱歉，会议助手遇到问题已停止工作";
            // 
            // FrmSendErrorLog
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(550, 400);
            this.Controls.Add(this.tableLayoutPanelAll);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmSendErrorLog";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FrmSumitErrorLog";
            this.Load += new EventHandler(this.FrmSendErrorLog_Load);
            this.tableLayoutPanelAll.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.tableLayoutPanelBottom.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            this.panelProcess.ResumeLayout(false);
            this.panelProcess.PerformLayout();
            this.panelOpTop.ResumeLayout(false);
            this.panelOpTop.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
