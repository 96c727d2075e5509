/*
 * Shows an image in a borderless dialog centered on its parent, with a close label in the
 * top-right corner. When an image is given, the form takes the image's size, scaled down to a
 * maximum width if one is set, and draws the image zoomed as its background.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SignIn.Components.BaseControls;
using SignIn.Framework.Resource;

namespace SignIn.Components
{
    
    public class FrmViewImage : Form
    {
        private readonly Image _image;
        private readonly int _maxWidth;
        private IContainer components;
        private MouseEnterStyleExLabel lblClose;
        private ToolTip toolTip1;
        
        public FrmViewImage(Image image,int maxWidth=0)
        {
            _image = image;
            _maxWidth = maxWidth;
            InitializeComponent();

            if (_image!=null)
            {
                Size = GetRealSize();
                BackgroundImage = _image;
                BackgroundImageLayout = ImageLayout.Zoom;
            }
        }

        private Size GetRealSize()
        {
            var size = _image.Size;

            // Only shrinks. A maxWidth of 0, or one at least the image width, keeps the original
            // size. For example, 1280x960 with maxWidth 640 gives a height of 640/1280*960 = 480,
            // so 640x480. The cast truncates fractional heights.
            if (_maxWidth > 0 && _maxWidth<size.Width)
            {
                var height = ((double) _maxWidth/size.Width)*size.Height;
                return new Size(_maxWidth,(int)height );
            }

            return size;
        }

      
        private void lblClose_Click(object sender, EventArgs e)
        {
            // When shown with ShowDialog, setting DialogResult closes the form.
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

        private void InitializeComponent()
        {
            components = new Container();
            lblClose = new MouseEnterStyleExLabel();
            toolTip1 = new ToolTip(components);
            SuspendLayout();
            // 
            // lblClose
            // 
            lblClose.ActionDescription = null;
            lblClose.ActionName = null;
            lblClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblClose.BackColor = Color.Transparent;
            lblClose.BackgroundImage = Properties.Resources.icon_cancel;
            lblClose.BackgroundImageLayout = ImageLayout.Zoom;
            lblClose.Location = new Point(568, 9);
            lblClose.MouseEnterBackColor = Color.Empty;
            lblClose.MouseEnterBackgroundImage = null;
            lblClose.MouseEnterFont = null;
            lblClose.MouseEnterForeColor = Color.Empty;
            lblClose.Name = "lblClose";
            lblClose.NotSupportBackgroundImage = null;
            lblClose.NotSupportFont = null;
            lblClose.NotSupportForeColor = Color.Empty;
            lblClose.NotSupportLanClientModel = false;
            lblClose.NotSupportOfflineModel = false;
            lblClose.NotSupportPartialClientModel = false;
            lblClose.Size = new Size(60, 60);
            lblClose.TabIndex = 0;
            toolTip1.SetToolTip(lblClose, SR.GetResource("点击关闭界面"));
            lblClose.ToolTipText = null;
            lblClose.Click += lblClose_Click;
            // 
            // FrmViewImage
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(640, 480);
            ControlBox = false;
            Controls.Add(lblClose);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmViewImage";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = SR.GetResource("系统设置");
            AccessibleName = "系统设置";
            ResumeLayout(false);
        }
    }
}
