/*
 * Loads the sign-in screen settings from the "Setting" section of the INI file at the style
 * manager's ConfigPath into the form's controls, lets the user edit them, and writes them back
 * under the same keys. The settings are status messages with a color each, a delay value, and an
 * enable flag, prompt text and notes text for each sign-in mode. Each color lives only in the
 * BackColor of its small swatch button between loading and saving, and the shared color handler
 * changes that BackColor. button1 saves and closes with OK. button2 closes with Cancel without
 * writing.
 */
using ExpApp.Classes;
using ExpApp.V2.Editors;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ExpApp.V2
{
    public partial class FrmSignInScreenSetting : Form
    {
        /// <summary>
        /// Supplies ConfigPath, the INI file that every read and write in this form uses.
        /// </summary>
        private readonly StyleManager _styleManager;
        public FrmSignInScreenSetting(StyleManager manager)
        {
            // InitializeComponent must run first so the controls exist, and _styleManager must be
            // set before LoadIni because every read uses its ConfigPath.
            InitializeComponent();
            _styleManager = manager;
            LoadIni();
        }

        /// <summary>
        /// Reads each key and assigns it to its control in a fixed order. Each key name must match
        /// the one button1_Click writes, or a saved value will not come back.
        /// </summary>
        private void LoadIni()
        {
            // If any read throws, the message box reports it. Controls assigned before the failing
            // key keep their loaded values, and the rest keep their designer defaults.
            try
            {
                txtSuccess.Text = IniHelper.IniReadValueDefault("Setting", "txtSuccess", _styleManager.ConfigPath);
                // Colors are stored as the signed integer from Color.ToArgb and rebuilt with
                // Color.FromArgb. For example, opaque red is stored as -65536 (0xFFFF0000).
                btnSuccessColor.BackColor = Color.FromArgb(UcScreenStyleEditor.SafeGetInt(IniHelper.IniReadValueDefault("Setting", "btnSuccessColor",
                                                                _styleManager.ConfigPath)));
                txtYs.Text = IniHelper.IniReadValueDefault("Setting", "txtYs", _styleManager.ConfigPath);
                txtCf.Text = IniHelper.IniReadValueDefault("Setting", "txtCf", _styleManager.ConfigPath);
                btnCfColor.BackColor = Color.FromArgb(UcScreenStyleEditor.SafeGetInt(IniHelper.IniReadValueDefault("Setting", "btnCfColor",
                                                                _styleManager.ConfigPath)));
                txtNoUser.Text = IniHelper.IniReadValueDefault("Setting", "txtNoUser", _styleManager.ConfigPath);
                btnNoUserColor.BackColor = Color.FromArgb(UcScreenStyleEditor.SafeGetInt(IniHelper.IniReadValueDefault("Setting", "btnNoUserColor",
                                                                _styleManager.ConfigPath)));
                txtErrorInput.Text = IniHelper.IniReadValueDefault("Setting", "txtErrorInput", _styleManager.ConfigPath);
                btnErrorInputColor.BackColor = Color.FromArgb(UcScreenStyleEditor.SafeGetInt(IniHelper.IniReadValueDefault("Setting", "btnErrorInputColor",
                                                                _styleManager.ConfigPath)));
                txtOutside.Text = IniHelper.IniReadValueDefault("Setting", "txtOutside", _styleManager.ConfigPath);
                btnOutsideColor.BackColor = Color.FromArgb(UcScreenStyleEditor.SafeGetInt(IniHelper.IniReadValueDefault("Setting", "btnOutsideColor",
                                                                _styleManager.ConfigPath)));
                txtRepeat.Text = IniHelper.IniReadValueDefault("Setting", "txtRepeat", _styleManager.ConfigPath);
                btnRepeatColor.BackColor = Color.FromArgb(UcScreenStyleEditor.SafeGetInt(IniHelper.IniReadValueDefault("Setting", "btnRepeatColor",
                                                                _styleManager.ConfigPath)));
                // Check boxes are stored as "1" or "0". Any text other than exactly "1" leaves the
                // box unchecked.
                cbKbSignIn.Checked = IniHelper.IniReadValueDefault("Setting", "cbKbSignIn", _styleManager.ConfigPath).Equals("1");

                // 手动签到
                txtSdtitle.Text = IniHelper.IniReadValueDefault("Setting", "txtSdtitle", _styleManager.ConfigPath);
                // The title and notes colors for this group are stored under txt...Color keys, not
                // under the button names.
                btnKbTitleForeColor.BackColor = Color.FromArgb(UcScreenStyleEditor.SafeGetInt(IniHelper.IniReadValueDefault("Setting", "txtSdtitleColor", _styleManager.ConfigPath)));
                txtSdcont.Text = IniHelper.IniReadValueDefault("Setting", "txtSdcont", _styleManager.ConfigPath);
                btnKbNoteForeColor.BackColor = Color.FromArgb(UcScreenStyleEditor.SafeGetInt(IniHelper.IniReadValueDefault("Setting", "txtSdcontColor", _styleManager.ConfigPath)));
                // 微信签到
                ckbWx.Checked = IniHelper.IniReadValueDefault("Setting", "ckbWx", _styleManager.ConfigPath).Equals("1");
                txtWxtitle.Text = IniHelper.IniReadValueDefault("Setting", "txtWxtitle", _styleManager.ConfigPath);
                txtWxcont.Text = IniHelper.IniReadValueDefault("Setting", "txtWxcont", _styleManager.ConfigPath);
                // 扫码签到
                ckbSm.Checked = IniHelper.IniReadValueDefault("Setting", "ckbSm", _styleManager.ConfigPath).Equals("1");
                txtSmtitle.Text = IniHelper.IniReadValueDefault("Setting", "txtSmtitle", _styleManager.ConfigPath);
                btnScanQrTitleForeColor.BackColor = Color.FromArgb(UcScreenStyleEditor.SafeGetInt(IniHelper.IniReadValueDefault("Setting", "txtSmtitleColor", _styleManager.ConfigPath)));
                txtSmcont.Text = IniHelper.IniReadValueDefault("Setting", "txtSmcont", _styleManager.ConfigPath);
                btnScanQrNoteForeColor.BackColor = Color.FromArgb(UcScreenStyleEditor.SafeGetInt(IniHelper.IniReadValueDefault("Setting", "txtSmcontColor", _styleManager.ConfigPath)));

                // rbSynch is checked in the designer, so any value other than "1" leaves
                // synchronous mode selected. Both radio buttons are hidden in the designer, so
                // this value is carried through without the user seeing it.
                rbAsynch.Checked = IniHelper.IniReadValueDefault("Setting", "communicationMode", _styleManager.ConfigPath).Equals("1");
            }
            catch (Exception e)
            {
                MessageBox.Show("加载配置有误！\r\n原因：" + e.ToString());
            }
        }

        /// <summary>
        /// Saves every control's value in the same key scheme LoadIni reads, then closes the form
        /// with OK.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // Looks only at the form's own Controls collection, not at controls nested inside
                // the group boxes. A match shows a message and returns before anything is written.
                if (Controls.Cast<Control>().Any(control => (control is TextBox || control is RichTextBox) && string.IsNullOrEmpty(control.Text)))
                {
                    MessageBox.Show("当前配置窗口文本框不能为空！请检查输入文字");
                    return;
                }

                IniHelper.IniWriteValueDefault("Setting", "txtSuccess", txtSuccess.Text, _styleManager.ConfigPath);
                IniHelper.IniWriteValueDefault("Setting", "btnSuccessColor", btnSuccessColor.BackColor.ToArgb() + "", _styleManager.ConfigPath);
                // If SafeGetInt returns 0 for the delay text, "10" is written instead of the text.
                // Otherwise the text is written as typed.
                IniHelper.IniWriteValueDefault("Setting", "txtYs", (UcScreenStyleEditor.SafeGetInt(txtYs.Text).Equals(0) ? "10" : txtYs.Text)
                    , _styleManager.ConfigPath);

                IniHelper.IniWriteValueDefault("Setting", "txtCf", txtCf.Text, _styleManager.ConfigPath);
                IniHelper.IniWriteValueDefault("Setting", "btnCfColor", btnCfColor.BackColor.ToArgb() + "", _styleManager.ConfigPath);
                IniHelper.IniWriteValueDefault("Setting", "txtNoUser", txtNoUser.Text, _styleManager.ConfigPath);
                IniHelper.IniWriteValueDefault("Setting", "btnNoUserColor", btnNoUserColor.BackColor.ToArgb() + "", _styleManager.ConfigPath);
                IniHelper.IniWriteValueDefault("Setting", "txtErrorInput", txtErrorInput.Text, _styleManager.ConfigPath);
                IniHelper.IniWriteValueDefault("Setting", "btnErrorInputColor", btnErrorInputColor.BackColor.ToArgb() + "", _styleManager.ConfigPath);
                IniHelper.IniWriteValueDefault("Setting", "txtOutside", txtOutside.Text, _styleManager.ConfigPath);
                IniHelper.IniWriteValueDefault("Setting", "btnOutsideColor", btnOutsideColor.BackColor.ToArgb() + "", _styleManager.ConfigPath);
                IniHelper.IniWriteValueDefault("Setting", "txtRepeat", txtRepeat.Text, _styleManager.ConfigPath);
                IniHelper.IniWriteValueDefault("Setting", "btnRepeatColor", btnRepeatColor.BackColor.ToArgb() + "", _styleManager.ConfigPath);
                // Flags are written as "1" or "0", the two values LoadIni compares against.
                IniHelper.IniWriteValueDefault("Setting", "cbKbSignIn", cbKbSignIn.Checked ? "1" : "0", _styleManager.ConfigPath);

                IniHelper.IniWriteValueDefault("Setting", "txtSdtitle", txtSdtitle.Text, _styleManager.ConfigPath);
                IniHelper.IniWriteValueDefault("Setting", "txtSdtitleColor", btnKbTitleForeColor.BackColor.ToArgb() + "", _styleManager.ConfigPath);
                IniHelper.IniWriteValueDefault("Setting", "txtSdcont", txtSdcont.Text, _styleManager.ConfigPath);
                IniHelper.IniWriteValueDefault("Setting", "txtSdcontColor", btnKbNoteForeColor.BackColor.ToArgb() + "", _styleManager.ConfigPath);

                IniHelper.IniWriteValueDefault("Setting", "ckbWx", ckbWx.Checked ? "1" : "0", _styleManager.ConfigPath);
                IniHelper.IniWriteValueDefault("Setting", "txtWxtitle", txtWxtitle.Text, _styleManager.ConfigPath);
                IniHelper.IniWriteValueDefault("Setting", "txtWxcont", txtWxcont.Text, _styleManager.ConfigPath);

                IniHelper.IniWriteValueDefault("Setting", "ckbSm", ckbSm.Checked ? "1" : "0", _styleManager.ConfigPath);
                IniHelper.IniWriteValueDefault("Setting", "txtSmtitle", txtSmtitle.Text, _styleManager.ConfigPath);
                IniHelper.IniWriteValueDefault("Setting", "txtSmtitleColor", btnScanQrTitleForeColor.BackColor.ToArgb() + "", _styleManager.ConfigPath);
                IniHelper.IniWriteValueDefault("Setting", "txtSmcont", txtSmcont.Text, _styleManager.ConfigPath);
                IniHelper.IniWriteValueDefault("Setting", "txtSmcontColor", btnScanQrNoteForeColor.BackColor.ToArgb() + "", _styleManager.ConfigPath);

                // Writes "1" only when asynchronous mode is selected, which matches the comparison
                // in LoadIni.
                IniHelper.IniWriteValueDefault("Setting", "communicationMode", rbAsynch.Checked ? "1" : "0", _styleManager.ConfigPath);
            }
            catch (Exception exc)
            {
                // A failed write is logged and shown to the user. Keys written before the failure
                // stay in the file.
                Logger.WriteLog("保存配置出错！",exc);
                MessageBox.Show("保存配置有误！\r\n原因：" + exc.ToString());
            }
            // Only the early return for empty text skips this line. Setting DialogResult closes
            // the form when it is shown with ShowDialog.
            DialogResult = DialogResult.OK;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Closes without writing, so any edits and color choices made in this session are
            // discarded.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// One handler serves every color swatch button wired to it in the designer. The sender
        /// tells it which button's BackColor to edit.
        /// </summary>
        private void btnCfColor_Click(object sender, EventArgs e)
        {
            // The dialog opens on the button's current color, so accepting it without changes
            // keeps the same value.
            var cd = new ColorDialog
            {
                AllowFullOpen = true,
                FullOpen = true,
                ShowHelp = true,
                Color = (sender as Button).BackColor
            };
            // Any result other than Cancel applies the picked color to the sender button. That
            // BackColor is what button1_Click later saves.
            var blog = cd.ShowDialog();
            if (!blog.Equals(DialogResult.Cancel))
            {
                (sender as Button).BackColor = cd.Color;
            }
        }

        /// <summary>
        /// Wired to groupBox4's Enter event in the designer. Its body is empty, so entering the
        /// group does nothing.
        /// </summary>
        private void groupBox4_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to ckbSm's CheckedChanged event. Its body is empty, so toggling the box changes no
        /// other control.
        /// </summary>
        private void ckbSm_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
