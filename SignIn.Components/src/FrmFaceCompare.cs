/*
 * Hosts a fixed-size face comparison window whose only content is a user control filling the
 * client area, built with the sign-in view passed in. On close, the control's CloseForm runs
 * during FormClosing, then FormClosed disposes the form.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SignIn.Components.UserRegion.SignInRegion;
using SignIn.Framework.Resource;
using SignIn.ViewInterfaces;

namespace SignIn.Components
{
    /// <summary>
    /// 人脸识别界面
    /// </summary>
    public class FrmFaceCompare : Form
    {
        private UcFaceCompare _ucFaceCompare;
        private ISignInView _signInView;
        private IContainer components;
        
        public FrmFaceCompare(ISignInView pSignInView)
        {
            InitializeComponent();
            _signInView = pSignInView;
            _ucFaceCompare = new UcFaceCompare(_signInView) { Dock = DockStyle.Fill };
            Controls.Add(_ucFaceCompare);
        }

        private void FrmFaceCompare_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Lets the hosted control run its close logic while it is still attached, before the
            // window goes away.
            _ucFaceCompare.CloseForm();
        }

        private void FrmFaceCompare_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the form and its child controls once the window has closed.
            Dispose();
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
            SuspendLayout();
            // 
            // FrmFaceCompare
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(784, 589);
            MaximizeBox = false;
            MaximumSize = new Size(800, 628);
            MinimizeBox = false;
            MinimumSize = new Size(800, 628);
            Name = "FrmFaceCompare";
            ShowIcon = false;
            Text = SR.GetResource("人脸识别");
            AccessibleName = "人脸识别";
            FormClosing += FrmFaceCompare_FormClosing;
            FormClosed += FrmFaceCompare_FormClosed;
            ResumeLayout(false);
        }
    }
}
