/*
 * Borderless window that covers the chosen monitor and shows htmls\StyleEditor.html from the
 * application folder in a WebBrowser. The form is passed as ObjectForScripting, which needs
 * ComVisible, so the page script can call its public members.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SignIn.Framework.Resource;

namespace SignIn.ExternalScreen
{
    [ComVisible(true)]
    public partial class FrmStyleEditor : Form
    {
        readonly int _screenIndex;

        public FrmStyleEditor(int screenIndex)
        {
            InitializeComponent();

            _screenIndex = screenIndex;

            webBrowser.ObjectForScripting = this;
            webBrowser.AllowWebBrowserDrop = false;
            webBrowser.ScriptErrorsSuppressed = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            // The index must be valid for Screen.AllScreens, otherwise an IndexOutOfRangeException
            // is thrown here.
            Screen getFormInScreen = Screen.AllScreens[_screenIndex];
            Location = getFormInScreen.Bounds.Location;
            Size = getFormInScreen.Bounds.Size;

            base.OnLoad(e);

            var htmlPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "htmls\\StyleEditor.html");
            webBrowser.Url = new Uri(htmlPath);
        }
    }
}
