/*
 * Edits the system settings of an ExternalScreenStyle in a modal dialog. The constructor copies
 * the settings into the controls, and the save button checks the required texts before SaveConfig
 * writes every control back into the style's SystemSettingModel. Colours are kept in the BackColor
 * of the small swatch buttons, and fonts in the Tag of the font buttons. btnColor_Click and
 * btnFont_Click change those values, and SaveConfig reads them back. The caller's style object is
 * changed in place, and only on save. The form sets SystemSettingModel and never assigns the
 * SystemSetting string.
 */
using SignIn.Entity;
using SignIn.ExternalScreen.Classes;
using SignIn.Framework.Resource;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.ExternalScreen
{
    public partial class FrmScreenSetting : Form
    {
        /// <summary>
        /// A null style is rejected before anything is built, because both loading and saving read
        /// _currentStyle.
        /// </summary>
        public FrmScreenSetting(ExternalScreenStyle style)
        {
            if (style == null)
                throw new ArgumentNullException("style");

            _currentStyle = style;

            // The controls must exist before LoadConfigToEditor writes into them, so this order is
            // required.
            InitializeComponent();
            LoadConfigToEditor();
        }

        void LoadConfigToEditor()
        {
            // The defaults object is fetched once. It serves two purposes: it replaces the whole
            // settings when nothing can be loaded, and it fills individual fields that are unset.
            ExternalScreenSystemSetting defaultSS = ExternalScreenSystemSetting.GetDefaultNewSystemSetting();
            // With no parsed model, the serialized SystemSetting string is parsed for display.
            // If that is missing or fails, the editor shows the defaults.
            ExternalScreenSystemSetting ss = this._currentStyle.SystemSettingModel;
            if (ss == null && !System.String.IsNullOrEmpty(_currentStyle.SystemSetting))
            {
                try
                {
                    ss = Newtonsoft.Json.JsonConvert
                        .DeserializeObject<ExternalScreenSystemSetting>(_currentStyle.SystemSetting);
                } catch (System.Exception ex)
                {
                    Common.Logger.Error<FrmScreenSetting>("尝试加载当前系统配置样式信息时出错", ex);
                }
            }
            if (ss == null)
                ss = defaultSS;

            // The two radio buttons are hidden by the designer, yet the flag is still loaded here
            // and saved again by SaveConfig, so it survives an edit.
            if (ss.IsAsyncCommunication)
                this.rbAsynch.Checked = true;
            else
                this.rbSynch.Checked = true;

            this.tbSignInSuccess.Text = ss.SignInSuccessTitle;
            this.btnSignInSuccessForeColor.BackColor = ss.SignInSuccessTitleForeColor;
            this.btnSignInSuccessFont.Tag = ss.SignInSuccessTitleFont;
            this.tbSignInRepeat.Text = ss.SignInRepeatTitle;
            this.btnSignInRepeatForeColor.BackColor = ss.SignInRepeatTitleForeColor;
            this.btnSignInRepeatFont.Tag = ss.SignInRepeatTitleFont;
            // The stored value must lie in the control's range of 1 to 1000, because NumericUpDown
            // throws ArgumentOutOfRangeException when Value is set outside Minimum and Maximum.
            this.tbAutoBackIntervalSeconds.Value = ss.AutoBackIntervalSeconds;
            // A zero or negative interval is replaced by the default. For example, a stored 0
            // shows the default interval, while a stored 2.5 is shown as is.
            this.tbSuccessfulWaitInterval.Value = ss.SuccessfulWaitInterval <= 0
                ? defaultSS.SuccessfulWaitInterval
                : ss.SuccessfulWaitInterval;
            this.tbSignInNotFind.Text = ss.SignInNotFindJoinTitle;
            this.btnSignInNotFindForeColor.BackColor = ss.SignInNotFindJoinTitleForeColor;
            this.btnSignInNotFindFont.Tag = ss.SignInNotFindJoinTitleFont;
            // The input-error and mobile-repeat messages have no font button, so only their text
            // and colour are loaded.
            this.tbSignInErrorInput.Text = ss.SignInInputErrorTitle;
            this.btnSignInErrorInputForeColor.BackColor = ss.SignInInputErrorTitleForeColor;
            this.tbSignInNotAllow.Text = ss.SignInNotAllowTitle;
            this.btnSignInNotAllowForeColor.BackColor = ss.SignInNotAllowTitleForeColor;
            this.btnSignInNotAllowFont.Tag = ss.SignInNotAllowTitleFont;
            this.tbSignInMobileRepeat.Text = ss.SignInMobileRepeatTitle;
            this.btnSignInMobileRepeatForeColor.BackColor = ss.SignInMobileRepeatTitleForeColor;

            // The face prompts, the error limit and the wait message fall back to the defaults
            // when empty. The sign-in titles above are shown exactly as stored, even if they are
            // empty.
            this.tbMustHaveFaceText.Text = string.IsNullOrEmpty(ss.MustHaveFaceText)?
                defaultSS.MustHaveFaceText : ss.MustHaveFaceText;
            // Color.IsEmpty is true only for an unset Color, not for a real colour such as black.
            // A missing colour therefore takes the default, and any chosen colour is kept.
            this.btnMustHaveFaceForeColor.BackColor = ss.MustHaveFaceTextForeColor.IsEmpty?
                defaultSS.MustHaveFaceTextForeColor : ss.MustHaveFaceTextForeColor;
            // The default font is used only when the stored font is null.
            this.btnMustHaveFaceFont.Tag = ss.MustHaveFaceTextFont ?? defaultSS.MustHaveFaceTextFont;

            this.tbFaceIdentifyText.Text = string.IsNullOrEmpty(ss.FaceIdentifyText)?
                defaultSS.FaceIdentifyText : ss.FaceIdentifyText;
            this.btnFaceIdentifyForeColor.BackColor = ss.FaceIdentifyTextForeColor.IsEmpty? 
                defaultSS.FaceIdentifyTextForeColor : ss.FaceIdentifyTextForeColor;
            this.btnFaceIdentifyFont.Tag = ss.FaceIdentifyTextFont ?? defaultSS.FaceIdentifyTextFont;

            // A count of zero or less is replaced by the default, so a stored 0 shows the default
            // limit. The control has the NumericUpDown range of 0 to 100, so the value shown must
            // fall inside it.
            this.nudMaxErrorCount.Value = ss.IdentifyMaxErrorCount <= 0?
                defaultSS.IdentifyMaxErrorCount : ss.IdentifyMaxErrorCount;
            this.tbMaxErrorCountText.Text = string.IsNullOrEmpty(ss.IdentifyMaxErrorText) ?
                defaultSS.IdentifyMaxErrorText : ss.IdentifyMaxErrorText;

            this.cbEnableKeyboardSignIn.Checked = ss.EnableKeyboardSignIn;
            this.tbKbSignInTitle.Text = ss.KeyboardSignInTitle;
            this.btnKbTitleForeColor.BackColor = ss.KeyboardSignInTitleForeColor;
            this.tbKbSignInNotice.Text = ss.KeyboardSignInNotice;
            this.btnKbNoteForeColor.BackColor = ss.KeyboardSignInNoticeForeColor;

            this.cbEnableScanSignIn.Checked = ss.EnableScanCodeSignIn;
            this.tbScanSignInTitle.Text = ss.ScanCodeSignInTitle;
            this.btnScanCodeTitleForeColor.BackColor = ss.ScanCodeSignInTitleForeColor;
            this.tbScanSignInNotice.Text = ss.ScanCodeSignInNotice;
            this.btnScanCodeNoteForeColor.BackColor = ss.ScanCodeSignInNoticeForeColor;

            this.tbFaceSignInSuccessWaitMessage.Text = string.IsNullOrEmpty(ss.FaceSignInSuccessWaitMessage)?
                defaultSS.FaceSignInSuccessWaitMessage :ss.FaceSignInSuccessWaitMessage;
        }

        /// <summary>
        /// The parse repeats the one in LoadConfigToEditor. The edits then land on the object
        /// parsed from the stored string and not on a blank one, and the parsed model is attached
        /// to the style.
        /// </summary>
        void SaveConfig()
        {
            if (this._currentStyle.SystemSettingModel == null
                    && !System.String.IsNullOrEmpty(_currentStyle.SystemSetting))
            {
                try
                {
                    _currentStyle.SystemSettingModel = Newtonsoft.Json.JsonConvert
                        .DeserializeObject<ExternalScreenSystemSetting>(_currentStyle.SystemSetting);
                } catch (System.Exception ex)
                {
                    Common.Logger.Error<FrmScreenSetting>("尝试加载当前系统配置样式信息时出错", ex);
                }
            }

            // If there is no string, or it failed to parse, a fresh instance is attached. Any
            // fields this form does not set keep whatever that constructor gives them.
            if (this._currentStyle.SystemSettingModel == null)
                this._currentStyle.SystemSettingModel = new ExternalScreenSystemSetting();

            // ss refers to the style's own model, so each assignment below changes the caller's
            // object at once.
            var ss = this._currentStyle.SystemSettingModel;

            ss.IsAsyncCommunication = this.rbAsynch.Checked;

            ss.SignInSuccessTitle = this.tbSignInSuccess.Text;
            ss.SignInSuccessTitleForeColor = this.btnSignInSuccessForeColor.BackColor;
            // The font comes back through Tag. The "as" cast gives null if Tag holds no Font, and
            // null is then stored.
            ss.SignInSuccessTitleFont = this.btnSignInSuccessFont.Tag as System.Drawing.Font;
            ss.SignInRepeatTitle = this.tbSignInRepeat.Text;
            ss.SignInRepeatTitleForeColor = this.btnSignInRepeatForeColor.BackColor;
            ss.SignInRepeatTitleFont = this.btnSignInRepeatFont.Tag as System.Drawing.Font;
            // The decimal from the control is cast to int, which drops any fraction toward zero.
            ss.AutoBackIntervalSeconds = (int)this.tbAutoBackIntervalSeconds.Value;
            // This value is kept as a decimal, so a half-second step such as 1.5 is saved without
            // rounding.
            ss.SuccessfulWaitInterval = this.tbSuccessfulWaitInterval.Value;
            ss.SignInNotFindJoinTitle = this.tbSignInNotFind.Text;
            ss.SignInNotFindJoinTitleForeColor = this.btnSignInNotFindForeColor.BackColor;
            ss.SignInNotFindJoinTitleFont = this.btnSignInNotFindFont.Tag as System.Drawing.Font;
            ss.SignInInputErrorTitle = this.tbSignInErrorInput.Text;
            ss.SignInInputErrorTitleForeColor = this.btnSignInErrorInputForeColor.BackColor;
            ss.SignInNotAllowTitle = this.tbSignInNotAllow.Text;
            ss.SignInNotAllowTitleForeColor = this.btnSignInNotAllowForeColor.BackColor;
            ss.SignInNotAllowTitleFont = this.btnSignInNotAllowFont.Tag as System.Drawing.Font;
            ss.SignInMobileRepeatTitle = this.tbSignInMobileRepeat.Text;
            ss.SignInMobileRepeatTitleForeColor = this.btnSignInMobileRepeatForeColor.BackColor;

            ss.MustHaveFaceText = this.tbMustHaveFaceText.Text;
            ss.MustHaveFaceTextForeColor = this.btnMustHaveFaceForeColor.BackColor;
            ss.MustHaveFaceTextFont = this.btnMustHaveFaceFont.Tag as System.Drawing.Font;

            ss.FaceIdentifyText = this.tbFaceIdentifyText.Text;
            ss.FaceIdentifyTextForeColor = this.btnFaceIdentifyForeColor.BackColor;
            ss.FaceIdentifyTextFont = this.btnFaceIdentifyFont.Tag as System.Drawing.Font;
            // The same int cast applies here. A value of 8 from the spinner is saved as 8.
            ss.IdentifyMaxErrorCount = (int)this.nudMaxErrorCount.Value;
            ss.IdentifyMaxErrorText = this.tbMaxErrorCountText.Text;

            ss.EnableKeyboardSignIn = this.cbEnableKeyboardSignIn.Checked;
            ss.KeyboardSignInTitle = this.tbKbSignInTitle.Text;
            ss.KeyboardSignInTitleForeColor = this.btnKbTitleForeColor.BackColor;
            ss.KeyboardSignInNotice = this.tbKbSignInNotice.Text;
            ss.KeyboardSignInNoticeForeColor = this.btnKbNoteForeColor.BackColor;

            ss.EnableScanCodeSignIn = this.cbEnableScanSignIn.Checked;
            ss.ScanCodeSignInTitle = this.tbScanSignInTitle.Text;
            ss.ScanCodeSignInTitleForeColor = this.btnScanCodeTitleForeColor.BackColor;
            ss.ScanCodeSignInNotice = this.tbScanSignInNotice.Text;
            ss.ScanCodeSignInNoticeForeColor = this.btnScanCodeNoteForeColor.BackColor;

            ss.FaceSignInSuccessWaitMessage = this.tbFaceSignInSuccessWaitMessage.Text;
        }

        /// <summary>
        /// The ten required texts are checked in a fixed order, and only the first empty one is
        /// reported. IsNullOrWhiteSpace treats a text of only spaces as empty. The face prompts,
        /// the error-limit text and the wait message are not checked.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (System.String.IsNullOrWhiteSpace(this.tbSignInSuccess.Text))
            {
                MessageBox.Show(SR.GetResource("签到成功提示不能为空"));
                return;
            }
            if (System.String.IsNullOrWhiteSpace(this.tbSignInRepeat.Text))
            {
                MessageBox.Show(SR.GetResource("重复签到提示不能为空"));
                return;
            }
            if (System.String.IsNullOrWhiteSpace(this.tbSignInNotFind.Text))
            {
                MessageBox.Show(SR.GetResource("无匹配用户提示不能为空"));
                return;
            }
            if (System.String.IsNullOrWhiteSpace(this.tbSignInErrorInput.Text))
            {
                MessageBox.Show(SR.GetResource("输入格式不符提示不能为空"));
                return;
            }
            if (System.String.IsNullOrWhiteSpace(this.tbSignInNotAllow.Text))
            {
                MessageBox.Show(SR.GetResource("不在名单内提示不能为空"));
                return;
            }
            if (System.String.IsNullOrWhiteSpace(this.tbSignInMobileRepeat.Text))
            {
                MessageBox.Show(SR.GetResource("手机号重复提示不能为空"));
                return;
            }

            if (System.String.IsNullOrWhiteSpace(this.tbKbSignInTitle.Text))
            {
                MessageBox.Show(SR.GetResource("手动签到提示语不能为空"));
                return;
            }
            if (System.String.IsNullOrWhiteSpace(this.tbKbSignInNotice.Text))
            {
                MessageBox.Show(SR.GetResource("手动签到签到须知不能为空"));
                return;
            }
            if (System.String.IsNullOrWhiteSpace(this.tbScanSignInTitle.Text))
            {
                MessageBox.Show(SR.GetResource("扫码签到提示语不能为空"));
                return;
            }
            if (System.String.IsNullOrWhiteSpace(this.tbScanSignInNotice.Text))
            {
                MessageBox.Show(SR.GetResource("手动签到签到须知不能为空"));
                return;
            }

            // SaveConfig runs only after every check has passed, so a failed check leaves the
            // style untouched.
            SaveConfig();
            // On a form shown with ShowDialog, setting DialogResult closes the form and returns OK
            // to the caller.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Nothing is written back to the style. Edits made in the controls are dropped,
            // because loading never changed the style.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// One handler serves every colour swatch. The button's own BackColor is both the starting
        /// colour in the dialog and where the chosen colour is stored.
        /// </summary>
        private void btnColor_Click(object sender, EventArgs e)
        {
            var btn = sender as Button;
            if (btn != null)
            {
                var colorDialog = new ColorDialog() 
                {
                    AllowFullOpen = true,
                    FullOpen = true,
                    ShowHelp = true,
                    Color = btn.BackColor,
                };

                var result = colorDialog.ShowDialog();
                // Only Cancel leaves the colour as it was. Any other result applies the colour
                // picked in the dialog.
                if (!result.Equals(DialogResult.Cancel))
                    btn.BackColor = colorDialog.Color;
            }
        }

        /// <summary>
        /// One handler serves every font button. The dialog starts from the font kept in the
        /// button's Tag, and SaveConfig later reads that Tag.
        /// </summary>
        private void btnFont_Click(object sender, EventArgs e)
        {
            var btn = sender as Button;
            if (btn != null)
            {
                var dialog = new FontDialog()
                {
                    ShowHelp = true,
                    Font = btn.Tag as Font
                };

                var result = dialog.ShowDialog();
                // As with colours, any result except Cancel replaces the Tag with the chosen font.
                if (!result.Equals(DialogResult.Cancel))
                    btn.Tag = dialog.Font;
            }
        }
    }
}
