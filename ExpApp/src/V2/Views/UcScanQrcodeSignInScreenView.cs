/*
 * Shows the QR-code sign-in screen as a read-only view. CanEdit is always false, a sign-in code is
 * sent to the device service on a background thread after a waiting notice is shown, and closing
 * hides the control and returns through the main form.
 */
using System.ComponentModel;
using System.Media;
using System.Windows.Forms;
using SignIn.Framework.Helper;
using SignIn.Framework.Helper.LanService;
using Timer = System.Windows.Forms.Timer;

namespace ExpApp.V2.Views
{
    public class UcScanQrcodeSignInScreenView : Editors.UcScanQrcodeSignInScreenStyleEditor
    {
        /// <summary>
        /// Unlike the style-manager constructor, this one does not call StartAutoFoucsTimer.
        /// </summary>
        public UcScanQrcodeSignInScreenView()
        {
            InitializeComponent();
        }
        public UcScanQrcodeSignInScreenView(Classes.StyleManager manager) : base(manager)
        {
            InitializeComponent();

            StartAutoFoucsTimer();
        }

        protected override bool CanEdit
        {
            get
            {
                return false;
            }

            // The incoming value is ignored and the base is forced to false, so the view cannot be
            // made editable.
            set
            {
                base.CanEdit = false;
            }
        }

        protected override void DoSignIn(string code)
        {
            base.DoSignIn(code);

            this.LoadNotice("txtWaiting");

            BackgroundWorker backgroundWorker = new BackgroundWorker();
            // The service call runs on a worker thread, so the waiting notice stays responsive
            // while it completes.
            backgroundWorker.DoWork += (o, args) =>
            {
                QDServiceHelper.ExternalDeviceReadData("触摸屏", args.Argument.ToString());
            };
            // The code reaches DoWork as the worker argument.
            backgroundWorker.RunWorkerAsync(code);
        }

        protected override void DoClose()
        {
            base.DoClose();

            // The control is hidden before the main form navigates back.
            this.Visible = false;
            FrmMain.Current.Goback();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary>
        /// Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
        private System.ComponentModel.IContainer components;
    }
}
