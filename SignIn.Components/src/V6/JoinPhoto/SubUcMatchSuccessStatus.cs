/*
 * Shows a green-bordered success panel with an OK icon and one message label. Unlike the other
 * status panels, it derives from UserControl, takes no data, and formats nothing. The caller
 * supplies the whole message through StatusMessage.
 */
using SignIn.Components.BaseControls;
using SignIn.Components.Properties;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components.V6.JoinPhoto
{
    /// <summary>
    /// V6导入头像，匹配照片成功的状态
    /// </summary>
    public class SubUcMatchSuccessStatus : UserControl
    {
        private IContainer components;
        private RoundPanel roundPanel1;
        private PictureBox picIcon;
        private Label lblInfo;

        public SubUcMatchSuccessStatus()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示的提示信息
        /// </summary>
        public string StatusMessage
        {
            get
            {
                return lblInfo.Text;
            }
            set
            {
                // The designer text holds a literal {0} that nothing here replaces, so callers
                // must pass text that is already formatted.
                lblInfo.Text = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel is 110 pixels high, shorter than the 185-pixel status panels, because it holds
        /// only the icon and one label.
        /// </summary>
        private void InitializeComponent()
        {
            this.roundPanel1 = new RoundPanel();
            this.picIcon = new PictureBox();
            this.lblInfo = new Label();
            this.roundPanel1.SuspendLayout();
            ((ISupportInitialize)this.picIcon).BeginInit();
            this.SuspendLayout();
            // roundPanel1
            this.roundPanel1.BackColor = Color.Transparent;
            this.roundPanel1.BorderColor = Color.FromArgb(34, 172, 56);
            this.roundPanel1.BorderStyle = BorderStyle.FixedSingle;
            this.roundPanel1.Controls.Add(this.lblInfo);
            this.roundPanel1.Controls.Add(this.picIcon);
            this.roundPanel1.Curvature = 3;
            this.roundPanel1.Dock = DockStyle.Fill;
            this.roundPanel1.Location = new Point(0, 0);
            this.roundPanel1.Name = "roundPanel1";
            this.roundPanel1.Opacity = 0;
            this.roundPanel1.Selected = false;
            this.roundPanel1.SelectedBorderColor = Color.Empty;
            this.roundPanel1.Size = new Size(822, 110);
            this.roundPanel1.TabIndex = 0;
            // picIcon
            this.picIcon.Image = Resources.icon_ok_green_48x48;
            this.picIcon.Location = new Point(43, 31);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new Size(48, 48);
            this.picIcon.TabIndex = 0;
            this.picIcon.TabStop = false;
            // lblInfo
            this.lblInfo.AccessibleName = "可上传头像：{0}个";
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new Font("微软雅黑", 20f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblInfo.ForeColor = Color.FromArgb(22, 42, 52);
            this.lblInfo.Location = new Point(113, 41);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(178, 27);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.Text = "可上传头像：{0}个";
            // SubUcMatchSuccessStatus
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.roundPanel1);
            this.Name = "SubUcMatchSuccessStatus";
            this.Size = new Size(822, 110);
            this.roundPanel1.ResumeLayout(false);
            this.roundPanel1.PerformLayout();
            ((ISupportInitialize)this.picIcon).EndInit();
            this.ResumeLayout(false);
        }
    }
}
