/*
 * Shows a borderless modal prompt asking the user to log in again and, when the caller says data
 * is pending, syncs it before closing. The constructor stores the presenter, sync flag and
 * optional message; OnLoad applies them to the labels. Clicking OK closes at once with OK unless a
 * sync is pending; then it disables the form and starts the background worker. DoWork may switch
 * the network state, checks the sign-in quota and uploads through the presenter.
 * RunWorkerCompleted re-enables the form, then shows the caught error or closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Framework;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Resource;
using SignIn.Presenters;
using SignIn.Presenters.Counters;

namespace SignIn.Components
{
    /// <summary>
    /// Modal prompt to log in again. OK closes it with DialogResult.OK and the close button with
    /// Cancel.
    /// </summary>
    public class FrmForceReloginMessage : BaseControls.RoundForm
    {
        private readonly bool _needUpload;
        private readonly ContainerPresenter _presenter;
        private readonly string _message;
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanelUserRegion;
        private BaseControls.AutoDrawBorderPanel panelTop;
        private Panel panelMain;
        private Label lblTitle;
        private TableLayoutPanel tableLayoutPanelMain;
        private BaseControls.MouseEnterStyleExButton btnLogout;
        private Label lblMessage;
        private Label lblNeedUploadData;
        private BaseControls.NoFoucsButton btnClose;
        private PictureBox pictureBox1;
        private Label lblHotline;
        /// <summary>
        /// One worker per form; btnLogout_Click is the only place that starts it, so at most one
        /// upload runs at a time.
        /// </summary>
        private readonly System.ComponentModel.BackgroundWorker _uploadDataWorker = new System.ComponentModel.BackgroundWorker { WorkerReportsProgress = true };

        /// <summary>
        /// A null or empty message keeps the resource text set in InitializeComponent.
        /// </summary>
        public FrmForceReloginMessage(ContainerPresenter presenter, bool needUpload, string message = "")
        {
            // Checked before InitializeComponent, so a null presenter fails before any controls
            // are created.
            if (presenter == null)
            {
                throw new ArgumentNullException("presenter");
            }
            _needUpload = needUpload;
            _presenter = presenter;
            _message = message;
            InitializeComponent();
            // Attached once here, so repeated uploads after a failure reuse the same handlers.
            _uploadDataWorker.DoWork += _uploadDataWorker_DoWork;
            _uploadDataWorker.RunWorkerCompleted += _uploadDataWorker_RunWorkerCompleted;
        }

        /// <summary>
        /// Runs off the UI thread and touches no controls; every UI change waits for
        /// RunWorkerCompleted.
        /// </summary>
        private void _uploadDataWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Read before the try so the catch can switch back to Offline; after a successful
            // upload the client stays in LanClient state.
            bool isOffline = ApplicationFramework.CurrentParameter.IsOffline;
            try
            {
                if (isOffline)
                {
                    // The switch comes before the quota refresh, so both the refresh and the
                    // upload run in LanClient state.
                    ApplicationFramework.CurrentParameter.ChangeNetworkState(RunNetworkState.LanClient);
                }
                // A quota of zero or less aborts before any data is uploaded.
                if (OnlineEventCanSignInJoinCounter.DefaultCounter.RefreshAndGetEventCanSignInJoinCount() <= 0)
                {
                    throw new EventCanSignInJoinCountExhaustedException();
                }
                // Any exception from the upload lands in the same catch as the quota exception.
                _presenter.DoUploadData(false);
            }
            catch (Exception ex)
            {
                // Stored as the result rather than rethrown, so the completed handler shows the
                // message and the dialog stays open for another try.
                e.Result = ex;
                // Only a client that started offline is switched back; one that was online keeps
                // its state.
                if (isOffline)
                {
                    ApplicationFramework.CurrentParameter.ChangeNetworkState(RunNetworkState.Offline);
                }
            }
        }

        private void _uploadDataWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Undoes the disable from btnLogout_Click; the title becomes the warning text, not the
            // original prompt.
            Enabled = true;
            lblTitle.Text = SR.GetResource("警告");
            // Result is set only in DoWork's catch, so a run without an exception leaves it null
            // and takes the else branch.
            if (e.Result != null && e.Result is Exception)
            {
                Exception ex = e.Result as Exception;
                MessageBox.Show(this, SR.GetResource("同步数据出现错误：") + ex.Message, SR.GetResource("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Assigning DialogResult closes the modal form; only an upload without an
                // exception gets here.
                DialogResult = DialogResult.OK;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!string.IsNullOrEmpty(_message))
            {
                lblMessage.Text = _message;
            }
            // Centres the label across the form, e.g. (520 - 362) / 2 = 79.
            lblMessage.Location = new Point((Width - lblMessage.Width) / 2, lblMessage.Location.Y);
            // The red sync warning shows only when OK will start an upload.
            lblNeedUploadData.Visible = _needUpload;
        }

        private void btnLogout_Click(object sender, EventArgs e)
        {
            if (_needUpload)
            {
                // RunWorkerAsync throws while the worker is busy, so repeat clicks during an
                // upload are ignored.
                if (!_uploadDataWorker.IsBusy)
                {
                    // This progress text stays until RunWorkerCompleted replaces it with the
                    // warning title.
                    lblTitle.Text = SR.GetResource("正在上传数据...");
                    // Disabling the whole form also blocks the close button until the upload
                    // completes.
                    Enabled = false;
                    _uploadDataWorker.RunWorkerAsync();
                }
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closes without uploading, even when data is pending.
            DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 520x300 form in three rows: a 36-pixel title bar, a stretching body and a
        /// 54-pixel row whose 130-pixel middle column holds the OK button; the hotline label starts
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanelUserRegion = new TableLayoutPanel();
            tableLayoutPanelMain = new TableLayoutPanel();
            btnLogout = new BaseControls.MouseEnterStyleExButton();
            panelTop = new BaseControls.AutoDrawBorderPanel();
            btnClose = new BaseControls.NoFoucsButton();
            lblTitle = new Label();
            panelMain = new Panel();
            lblHotline = new Label();
            pictureBox1 = new PictureBox();
            lblNeedUploadData = new Label();
            lblMessage = new Label();
            tableLayoutPanelUserRegion.SuspendLayout();
            tableLayoutPanelMain.SuspendLayout();
            panelTop.SuspendLayout();
            panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanelUserRegion
            // 
            tableLayoutPanelUserRegion.BackColor = Color.Transparent;
            tableLayoutPanelUserRegion.ColumnCount = 1;
            tableLayoutPanelUserRegion.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelUserRegion.Controls.Add(tableLayoutPanelMain, 0, 2);
            tableLayoutPanelUserRegion.Controls.Add(panelTop, 0, 0);
            tableLayoutPanelUserRegion.Controls.Add(panelMain, 0, 1);
            tableLayoutPanelUserRegion.Dock = DockStyle.Fill;
            tableLayoutPanelUserRegion.Location = new Point(0, 0);
            tableLayoutPanelUserRegion.Margin = new Padding(0);
            tableLayoutPanelUserRegion.Name = "tableLayoutPanelUserRegion";
            tableLayoutPanelUserRegion.RowCount = 3;
            tableLayoutPanelUserRegion.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            tableLayoutPanelUserRegion.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelUserRegion.RowStyles.Add(new RowStyle(SizeType.Absolute, 54F));
            tableLayoutPanelUserRegion.Size = new Size(520, 300);
            tableLayoutPanelUserRegion.TabIndex = 0;
            // 
            // tableLayoutPanelMain
            // 
            tableLayoutPanelMain.ColumnCount = 3;
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanelMain.Controls.Add(btnLogout, 1, 0);
            tableLayoutPanelMain.Dock = DockStyle.Fill;
            tableLayoutPanelMain.Location = new Point(0, 246);
            tableLayoutPanelMain.Margin = new Padding(0);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            tableLayoutPanelMain.RowCount = 2;
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelMain.Size = new Size(520, 54);
            tableLayoutPanelMain.TabIndex = 3;
            // 
            // btnLogout
            // 
            btnLogout.ActionDescription = null;
            btnLogout.ActionName = null;
            btnLogout.BackgroundImage = Properties.Resources.bg_btn2;
            btnLogout.BackgroundImageLayout = ImageLayout.Center;
            btnLogout.Cursor = Cursors.Hand;
            btnLogout.FlatAppearance.BorderSize = 0;
            btnLogout.FlatAppearance.MouseDownBackColor = Color.Transparent;
            btnLogout.FlatAppearance.MouseOverBackColor = Color.Transparent;
            btnLogout.FlatStyle = FlatStyle.Flat;
            btnLogout.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnLogout.ForeColor = Color.FromArgb(75, 96, 107);
            btnLogout.Location = new Point(195, 0);
            btnLogout.Margin = new Padding(0);
            btnLogout.MouseEnterBackgroundImage = Properties.Resources.bg_btn2_mouseover;
            btnLogout.MouseEnterFont = null;
            btnLogout.MouseEnterForeColor = Color.White;
            btnLogout.Name = "btnLogout";
            btnLogout.NotSupportBackgroundImage = null;
            btnLogout.NotSupportFont = null;
            btnLogout.NotSupportForeColor = Color.Empty;
            btnLogout.NotSupportLanClientModel = false;
            btnLogout.NotSupportOfflineModel = false;
            btnLogout.NotSupportPartialClientModel = false;
            btnLogout.Selectable = false;
            btnLogout.Size = new Size(130, 28);
            btnLogout.TabIndex = 1;
            btnLogout.Text = SR.GetResource("确定");
            btnLogout.AccessibleName = "确定";
            btnLogout.ToolTipText = null;
            btnLogout.UseVisualStyleBackColor = true;
            btnLogout.Click += btnLogout_Click;
            // 
            // panelTop
            // 
            panelTop.AutoDrawBorderStyle = ButtonBorderStyle.Solid;
            panelTop.BackgroundImageLayout = ImageLayout.Center;
            panelTop.BorderColor = Color.FromArgb(227, 227, 227);
            panelTop.BorderType = BorderType.Bottom;
            panelTop.Controls.Add(btnClose);
            panelTop.Controls.Add(lblTitle);
            panelTop.Dock = DockStyle.Fill;
            panelTop.Location = new Point(0, 0);
            panelTop.Margin = new Padding(0);
            panelTop.Name = "panelTop";
            panelTop.Size = new Size(520, 36);
            panelTop.TabIndex = 0;
            panelTop.ViewImage = null;
            panelTop.ViewImageRectangle = new Rectangle(0, 0, 0, 0);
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
            btnClose.Location = new Point(486, 8);
            btnClose.Name = "btnClose";
            btnClose.NotSupportBackgroundImage = null;
            btnClose.NotSupportFont = null;
            btnClose.NotSupportForeColor = Color.Empty;
            btnClose.NotSupportLanClientModel = false;
            btnClose.NotSupportOfflineModel = false;
            btnClose.NotSupportPartialClientModel = false;
            btnClose.Selectable = false;
            btnClose.Size = new Size(22, 22);
            btnClose.TabIndex = 10003;
            btnClose.TabStop = false;
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Click += btnClose_Click;
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.Font = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblTitle.ForeColor = Color.FromArgb(75, 96, 107);
            lblTitle.Location = new Point(10, 7);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(39, 20);
            lblTitle.TabIndex = 10002;
            lblTitle.Text = SR.GetResource("提示");
            lblTitle.AccessibleName = "提示";
            // 
            // panelMain
            // 
            panelMain.BackColor = Color.White;
            panelMain.Controls.Add(lblHotline);
            panelMain.Controls.Add(pictureBox1);
            panelMain.Controls.Add(lblNeedUploadData);
            panelMain.Controls.Add(lblMessage);
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new Point(0, 36);
            panelMain.Margin = new Padding(0);
            panelMain.Name = "panelMain";
            panelMain.Size = new Size(520, 210);
            panelMain.TabIndex = 2;
            // 
            // lblHotline
            // 
            lblHotline.AutoSize = true;
            lblHotline.Font = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblHotline.ForeColor = Color.FromArgb(75, 96, 107);
            lblHotline.Location = new Point(106, 97);
            lblHotline.Name = "lblHotline";
            lblHotline.Size = new Size(186, 20);
            lblHotline.TabIndex = 10004;
            lblHotline.Text = SR.GetResource("客服电话：400-000-0000");
            lblHotline.AccessibleName = "客服电话：400-000-0000";
            lblHotline.Visible = false;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Properties.Resources.Icon_warn_gray_60x60;
            pictureBox1.Location = new Point(26, 27);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(60, 60);
            pictureBox1.TabIndex = 10;
            pictureBox1.TabStop = false;
            // 
            // lblNeedUploadData
            // 
            lblNeedUploadData.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblNeedUploadData.ForeColor = Color.FromArgb(193, 0, 0);
            lblNeedUploadData.Location = new Point(106, 125);
            lblNeedUploadData.Margin = new Padding(0);
            lblNeedUploadData.Name = "lblNeedUploadData";
            lblNeedUploadData.Size = new Size(353, 48);
            lblNeedUploadData.TabIndex = 7;
            lblNeedUploadData.Text = SR.GetResource("提示：当前有数据需要同步，请确保电脑处于联网状态，点击【确定】将会同步数据！");
            lblNeedUploadData.AccessibleName = "提示：当前有数据需要同步，请确保电脑处于联网状态，点击【确定】将会同步数据！";
            lblNeedUploadData.Visible = false;
            // 
            // lblMessage
            // 
            lblMessage.Font = new Font("微软雅黑", 22F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblMessage.ForeColor = Color.Black;
            lblMessage.Location = new Point(105, 27);
            lblMessage.Margin = new Padding(0);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(362, 70);
            lblMessage.TabIndex = 6;
            lblMessage.Text = SR.GetResource("当前登陆已超时，请重新登录！");
            lblMessage.AccessibleName = "当前登陆已超时，请重新登录！";
            // 
            // FrmForceReloginMessage
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            ClientSize = new Size(520, 300);
            ControlBox = false;
            Controls.Add(tableLayoutPanelUserRegion);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmForceReloginMessage";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            TransparencyKey = SystemColors.Control;
            tableLayoutPanelUserRegion.ResumeLayout(false);
            tableLayoutPanelMain.ResumeLayout(false);
            panelTop.ResumeLayout(false);
            panelTop.PerformLayout();
            panelMain.ResumeLayout(false);
            panelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }
    }
}
