using System.ComponentModel;
using ExpApp.Classes;
using ExpApp.V2.Editors;
using SignIn.Framework.Helper.LanService;

namespace ExpApp.V2.Views
{
    /// <summary>
    /// The keyboard sign-in screen as shown: the keypad of its style editor with editing off; a typed code is sent
    /// to the main program as the touch screen's reading, as the scan view does.
    /// </summary>
    public class UcCefKbSignInScreenView : UcKeyboardSignInScreenStyleEditor
    {
        public UcCefKbSignInScreenView(StyleManager manager) : base(manager)
        {
        }

        protected override bool CanEdit
        {
            get { return false; }
            set { base.CanEdit = false; }
        }

        protected override void DoSignIn(string code)
        {
            base.DoSignIn(code);
            this.LoadNotice("txtWaiting");
            var backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += (o, args) =>
            {
                QDServiceHelper.ExternalDeviceReadData("触摸屏", args.Argument.ToString());
            };
            backgroundWorker.RunWorkerAsync(code);
        }

        protected override void DoClose()
        {
            base.DoClose();
            this.Visible = false;
            FrmMain.Current.Goback();
        }
    }

    /// <summary>
    /// The QR-scan sign-in screen of the main form.
    /// </summary>
    public class UcCefScanQrCodeScreenView : UcScanQrcodeSignInScreenView
    {
        public UcCefScanQrCodeScreenView(StyleManager manager) : base(manager)
        {
        }
    }
}
