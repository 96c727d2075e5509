/*
 * A debug window for auto mode that lets a tester pause the background task and add waits before
 * and after data is locked when a download succeeds. Each control writes its setting straight into
 * static members of ApplicationFramework, where other code reads it. The two checkboxes and the
 * two seconds boxes all feed one handler, which rewrites both wait values at once. Button actions,
 * setting changes and messages received under the "debug" key are all appended to a timestamped
 * log box. Disposing the window puts every shared setting back to its default.
 */
using SignIn.Common.Extensions;
using SignIn.Framework;
using static SignIn.Framework.Builtin;
using SignIn.Framework.Resource;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components
{
    public class FrmAutoModeDebugHelper : Form
    {
        private IContainer components;
        private Button btnPause;
        private RichTextBox rtbLogs;
        private CheckBox cbPausePreLock;
        private CheckBox cbPausePostLock;
        /// <summary>
        /// Both seconds boxes start disabled, with a range of 1 to 600 and a value of 5, as set in
        /// InitializeComponent.
        /// </summary>
        private NumericUpDown ntbPreLockSeconds;
        private Label label1;
        private NumericUpDown ntbPostLockSeconds;
        private Label label2;

        public FrmAutoModeDebugHelper()
        {
            InitializeComponent();
            // Editing either seconds box also reruns the checkbox handler, so a new value takes
            // effect without toggling the checkbox.
            this.ntbPostLockSeconds.TextChanged += new EventHandler(this.cbPausePreLock_CheckedChanged);
            // These handlers are attached only after InitializeComponent has run, so setting the
            // initial value of 5 there neither changes a wait nor writes a log line.
            this.ntbPreLockSeconds.TextChanged += new EventHandler(this.cbPausePreLock_CheckedChanged);
            this.Disposed += FrmAutoModeDebugHelper_Disposed;
        }

        /// <summary>
        /// Closing the window must not leave the background task paused or the lock waits active,
        /// so all three shared settings return to their defaults here.
        /// </summary>
        private void FrmAutoModeDebugHelper_Disposed(object sender, EventArgs e)
        {
            ApplicationFramework.IsAutoModeDiffSynchTaskPaused = false;
            ApplicationFramework.DownloadSuccessedPreLockWaitSeconds = 0;
            ApplicationFramework.DownloadSuccessedPostLockWaitSeconds = 0;
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            // The pause toggle only applies in auto mode. Otherwise the flag stays unchanged.
            if (ApplicationFramework.CurrentParameter.IsAuto)
            {
                ApplicationFramework.IsAutoModeDiffSynchTaskPaused = !ApplicationFramework.IsAutoModeDiffSynchTaskPaused;
                // The button text shows the state the flag has just entered, so the label and the
                // flag stay in step.
                this.btnPause.Text = ApplicationFramework.IsAutoModeDiffSynchTaskPaused ? SR.GetResource("启动后台任务(暂停中)") : SR.GetResource("暂停后台任务(执行中)");
                this.WriteLog(SR.GetResource("后台任务") + (ApplicationFramework.IsAutoModeDiffSynchTaskPaused ? SR.GetResource("暂停中") : SR.GetResource("执行中")));
            }
            else
            {
                MessageBox.Show(SR.GetResource("只有智能模式才生效！"));
            }
        }

        private void WriteLog(string message)
        {
            this.SafeRunMethod(() => 
            {
                // Each entry is the current time in the shared debug format inside brackets, then
                // the message, then a newline.
                this.rtbLogs.AppendText($"[{DateTime.Now.ToString(DefaultValueConstants.DebugDateTimeStringFormater)}] " + message);
                this.rtbLogs.AppendText(Environment.NewLine);
            });
        }

        /// <summary>
        /// Both checkboxes and both seconds boxes share this handler. It recomputes both waits
        /// every time and logs the resulting pair.
        /// </summary>
        private void cbPausePreLock_CheckedChanged(object sender, EventArgs e)
        {
            this.ntbPreLockSeconds.Enabled = this.cbPausePreLock.Checked;
            // An unchecked box means no wait. A checked one passes the box value, which its range
            // keeps between 1 and 600; a value of 5 gives a 5 second wait.
            ApplicationFramework.DownloadSuccessedPreLockWaitSeconds = this.cbPausePreLock.Checked ? (int)this.ntbPreLockSeconds.Value : 0;

            // The post-lock wait follows the same rule as the pre-lock wait above: it is 0 when
            // unchecked and the box value when checked.
            this.ntbPostLockSeconds.Enabled = this.cbPausePostLock.Checked;
            ApplicationFramework.DownloadSuccessedPostLockWaitSeconds = this.cbPausePostLock.Checked ? (int)this.ntbPostLockSeconds.Value : 0;
            this.WriteDownloadSuccessPauseStateLog();
        }

        private void WriteDownloadSuccessPauseStateLog()
        {
            // The first placeholder is the pre-lock wait and the second is the post-lock wait;
            // with only the pre-lock box checked at 5, the line shows 5 and 0.
            var msg = string.Format(SR.GetResource("下载数据成功入库时，锁定数据前暂停[{0}]秒，锁定数据后暂停[{1}]秒..."), ApplicationFramework.DownloadSuccessedPreLockWaitSeconds, ApplicationFramework.DownloadSuccessedPostLockWaitSeconds);
            this.WriteLog(msg);
        }

        private void FrmAutoModeDebugHelper_Load(object sender, EventArgs e)
        {
            // Messages that ApplicationFramework passes to this handler under the "debug" key end
            // up in the log box.
            ApplicationFramework.RegisteHandler(this, "debug", new EventHandler<DebugHelpEventArgs>(this.RecivedDebugMessage));
        }

        private void RecivedDebugMessage(object sender, DebugHelpEventArgs e)
        {
            this.WriteLog(e.Message);
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so the null check is what keeps this
            // step from throwing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit and EndInit bracket the NumericUpDown setup, so Minimum, Maximum and Value are
        /// applied as one unit.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnPause = new Button();
            this.rtbLogs = new RichTextBox();
            this.cbPausePreLock = new CheckBox();
            this.cbPausePostLock = new CheckBox();
            this.ntbPreLockSeconds = new NumericUpDown();
            this.label1 = new Label();
            this.ntbPostLockSeconds = new NumericUpDown();
            this.label2 = new Label();
            ((ISupportInitialize)(this.ntbPreLockSeconds)).BeginInit();
            ((ISupportInitialize)(this.ntbPostLockSeconds)).BeginInit();
            this.SuspendLayout();
            // 
            // btnPause
            // 
            this.btnPause.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnPause.Location = new Point(92, 45);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new Size(95, 50);
            this.btnPause.TabIndex = 0;
            this.btnPause.Text = SR.GetResource("暂停后台任务(执行中)");
            this.btnPause.AccessibleName = "暂停后台任务(执行中)";
            this.btnPause.UseVisualStyleBackColor = true;
            this.btnPause.Click += new EventHandler(this.btnPause_Click);
            // 
            // rtbLogs
            // 
            this.rtbLogs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.rtbLogs.Location = new Point(12, 162);
            this.rtbLogs.Name = "rtbLogs";
            this.rtbLogs.Size = new Size(760, 388);
            this.rtbLogs.TabIndex = 1;
            this.rtbLogs.Text = "";
            // 
            // cbPausePreLock
            // 
            this.cbPausePreLock.AutoSize = true;
            this.cbPausePreLock.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.cbPausePreLock.Location = new Point(303, 45);
            this.cbPausePreLock.Name = "cbPausePreLock";
            this.cbPausePreLock.Size = new Size(171, 23);
            this.cbPausePreLock.TabIndex = 2;
            this.cbPausePreLock.Text = SR.GetResource("下载成功锁定数据前暂停");
            this.cbPausePreLock.AccessibleName = "下载成功锁定数据前暂停";
            this.cbPausePreLock.UseVisualStyleBackColor = true;
            this.cbPausePreLock.CheckedChanged += new EventHandler(this.cbPausePreLock_CheckedChanged);
            // 
            // cbPausePostLock
            // 
            this.cbPausePostLock.AutoSize = true;
            this.cbPausePostLock.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.cbPausePostLock.Location = new Point(303, 78);
            this.cbPausePostLock.Name = "cbPausePostLock";
            this.cbPausePostLock.Size = new Size(171, 23);
            this.cbPausePostLock.TabIndex = 3;
            this.cbPausePostLock.Text = SR.GetResource("下载成功锁定数据后暂停");
            this.cbPausePostLock.AccessibleName = "下载成功锁定数据后暂停";
            this.cbPausePostLock.UseVisualStyleBackColor = true;
            this.cbPausePostLock.CheckedChanged += new EventHandler(this.cbPausePreLock_CheckedChanged);
            // 
            // ntbPreLockSeconds
            // 
            this.ntbPreLockSeconds.Enabled = false;
            this.ntbPreLockSeconds.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.ntbPreLockSeconds.Location = new Point(475, 45);
            this.ntbPreLockSeconds.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
            this.ntbPreLockSeconds.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.ntbPreLockSeconds.Name = "ntbPreLockSeconds";
            this.ntbPreLockSeconds.Size = new Size(50, 25);
            this.ntbPreLockSeconds.TabIndex = 4;
            this.ntbPreLockSeconds.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label1.Location = new Point(529, 47);
            this.label1.Name = "label1";
            this.label1.Size = new Size(22, 19);
            this.label1.TabIndex = 5;
            this.label1.Text = SR.GetResource("秒");
            this.label1.AccessibleName = "秒";
            // 
            // ntbPostLockSeconds
            // 
            this.ntbPostLockSeconds.Enabled = false;
            this.ntbPostLockSeconds.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.ntbPostLockSeconds.Location = new Point(475, 76);
            this.ntbPostLockSeconds.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
            this.ntbPostLockSeconds.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.ntbPostLockSeconds.Name = "ntbPostLockSeconds";
            this.ntbPostLockSeconds.Size = new Size(50, 25);
            this.ntbPostLockSeconds.TabIndex = 6;
            this.ntbPostLockSeconds.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label2.Location = new Point(531, 78);
            this.label2.Name = "label2";
            this.label2.Size = new Size(22, 19);
            this.label2.TabIndex = 7;
            this.label2.Text = SR.GetResource("秒");
            this.label2.AccessibleName = "秒";
            // 
            // FrmAutoModeDebugHelper
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(784, 562);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ntbPostLockSeconds);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ntbPreLockSeconds);
            this.Controls.Add(this.cbPausePostLock);
            this.Controls.Add(this.cbPausePreLock);
            this.Controls.Add(this.rtbLogs);
            this.Controls.Add(this.btnPause);
            this.Name = "FrmAutoModeDebugHelper";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = SR.GetResource("智能模式测试帮助");
            this.AccessibleName = "智能模式测试帮助";
            this.Load += new EventHandler(this.FrmAutoModeDebugHelper_Load);
            ((ISupportInitialize)(this.ntbPreLockSeconds)).EndInit();
            ((ISupportInitialize)(this.ntbPostLockSeconds)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
