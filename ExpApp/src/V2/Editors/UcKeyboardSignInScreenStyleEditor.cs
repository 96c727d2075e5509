/*
 * A sign-in screen editor with an on-screen numeric keypad, a notice panel and three keyboard
 * colour templates (Default, Light, Dark) that can be switched at run time. Keypad buttons build
 * an entry string in labelCode; OK passes a non-empty entry to the DoSignIn hook, and the close
 * buttons call DoClose, both of which subclasses can override. The chosen template name is held in
 * _styleName: ApplyStyleToEditor reads it from a loaded ScreenStyle, and GetStyleFromEditor writes
 * it back, so the name survives a load/save round trip. A floating template menu appears from a
 * left-panel button and hides about two seconds after the mouse leaves, driven by timerHideMenu
 * and _mouseLeaveSeconds. Notice texts and colours come from the INI file at the current config
 * path and are reloaded on ShowRealInfo and ReloadStyle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ExpApp.Classes;
using ExpApp.Properties;
using SignIn.Components.BaseControls;

namespace ExpApp.V2.Editors
{
    public partial class UcKeyboardSignInScreenStyleEditor : UcScreenStyleEditor
    {
        /// <summary>
        /// These names are both the switch cases in ChangeKeyboardTemplete and the values stored in
        /// ScreenStyle.StyleName, so renaming one changes how saved styles are read back.
        /// </summary>
        public const string DefaultTempName = "Default";
        public const string LightTempName = "Light";
        public const string DarkTempName = "Dark";

        /// <summary>
        /// Stays null until ChangeKeyboardTemplete first runs; after that it is never null or
        /// empty.
        /// </summary>
        private string _styleName;
        /// <summary>
        /// Set only outside design mode by InitScreenSettingMenu; ShowKeyboardTempleteSettingMenu
        /// reads its Y position, so the menu must be built before it can be shown.
        /// </summary>
        private Button _kbTempleteButton;
        /// <summary>
        /// Counts hide-timer ticks since the mouse left; it is reset to zero whenever the timer is
        /// started or stopped.
        /// </summary>
        private int _mouseLeaveSeconds;

        public UcKeyboardSignInScreenStyleEditor()
        {

        }

        /// <summary>
        /// The key "KeyboardSignInSrc" goes to the base editor together with the style manager and
        /// optional field list; the designer controls are built after the base constructor returns.
        /// </summary>
        public UcKeyboardSignInScreenStyleEditor(StyleManager manager, IList<string> fields = null)
            : base("KeyboardSignInSrc", manager, fields)
        {
            InitializeComponent();
        }

        protected override void InitScreenSettingMenu()
        {
            base.InitScreenSettingMenu();
            // The menu items and the template button reach the left tool panel only at run time,
            // not in the designer.
            if (!DesignMode)
            {
                CreateLeftToolMenuItem("屏幕参数设置", btnSignInScreenSetting_Click);

                // The template button is added straight to panelToolLeft, and the field keeps it
                // so the floating menu can line up with it.
                Button button = CreateKeyboardStyleSettingButton();
                panelToolLeft.Controls.Add(button);
                _kbTempleteButton = button;
            }
        }

        private void btnSignInScreenSetting_Click(object sender, EventArgs e)
        {
            FrmSignInScreenSetting frm = new FrmSignInScreenSetting(StyleManager);
            // The style is reloaded only when the settings dialog closes with OK; a cancelled
            // dialog changes nothing.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                FrmMain.Current.ReloadStyleBySettingChanged();
            }
        }

        protected override void ApplyStyleToEditor(ScreenStyle style)
        {
            // The panels are brought to the front after the base has applied the style; the
            // existing comment explains why they must sit above the background.
            base.ApplyStyleToEditor(style);

            // 界面控件，不受风格管理，所以固定显示在背景图片的上面一层
            panelKeyB.BringToFront();
            panelNote.BringToFront();
            panelToolLeft.BringToFront();
            // A null or empty StyleName falls back to Default inside ChangeKeyboardTemplete.
            ChangeKeyboardTemplete(style.StyleName);
        }

        protected override ScreenStyle GetStyleFromEditor()
        {
            ScreenStyle result = base.GetStyleFromEditor();
            // Copies back the template name last applied, so a style saved here keeps the keyboard
            // choice made in the menu.
            result.StyleName = _styleName;
            return result;
        }

        private Button CreateKeyboardStyleSettingButton()
        {
            Button btnNext = new Button();
            btnNext.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            btnNext.BackColor = Color.FromArgb(242, 252, 246);
            btnNext.BackgroundImage = Resources.textBg;
            btnNext.FlatAppearance.BorderSize = 0;
            btnNext.FlatStyle = FlatStyle.Flat;
            btnNext.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            btnNext.BackgroundImageLayout = ImageLayout.Stretch;
            btnNext.Margin = new Padding(0);
            btnNext.Size = new Size(121, 36);
            // Tag repeats the caption text.
            btnNext.Tag = "键盘样式 >";
            btnNext.Text = "键盘样式 >";
            btnNext.UseVisualStyleBackColor = false;
            // Hovering opens the menu just as a click does, and leaving starts the hide countdown,
            // so the menu follows the pointer without a click.
            btnNext.MouseEnter += new EventHandler(this.btnKeyboardTemplet_MouseEnter);
            btnNext.MouseLeave += new EventHandler(this.btnKeyboardTemplet_MouseLeave);
            btnNext.Click += new EventHandler(this.btnKeyboardTemplet_Click);
            return btnNext;
        }

        private void btnKeyboardTemplet_Click(object sender, EventArgs e)
        {
            ShowKeyboardTempleteSettingMenu();
        }

        private void btnKeyboardTemplet_MouseEnter(object sender, EventArgs e)
        {
            ShowKeyboardTempleteSettingMenu();
        }

        private void btnKeyboardTemplet_MouseLeave(object sender, EventArgs e)
        {
            StartHideMenuTimer();
        }


        /// <summary>
        /// With the 1000 ms interval set in the designer, the first tick brings the count to 1 and
        /// does nothing, and the second tick brings it to 2 (&gt;1) and hides the menu, which is
        /// about two seconds after the mouse left.
        /// </summary>
        private void timerHideMenu_Tick(object sender, EventArgs e)
        {
            _mouseLeaveSeconds++;
            if (_mouseLeaveSeconds > 1)
            {
                HideSignInScreenSettingMenu();
            }
        }

        private void StartHideMenuTimer()
        {
            _mouseLeaveSeconds = 0;
            timerHideMenu.Enabled = true;
        }

        private void StopHideMenuTimer()
        {
            _mouseLeaveSeconds = 0;
            timerHideMenu.Enabled = false;
        }

        private void ShowKeyboardTempleteSettingMenu()
        {
            // Cancelling the countdown here keeps the menu open when the pointer moves from the
            // template button onto a menu entry, because each entry's MouseEnter also calls this
            // method.
            StopHideMenuTimer();
            if (!tableLayoutPanelMenu.Visible)
            {
                // X sits one pixel to the right of the left tool panel; Y adds the button's offset
                // inside that panel to the panel's own top, so the menu's top edge lines up with
                // the template button. The position is only recalculated when the menu is hidden.
                tableLayoutPanelMenu.Location = new Point(panelToolLeft.Width + 1, _kbTempleteButton.Location.Y + panelToolLeft.Location.Y);
                tableLayoutPanelMenu.Visible = true;
                tableLayoutPanelMenu.BringToFront();
            }
        }

        private void HideSignInScreenSettingMenu()
        {
            tableLayoutPanelMenu.Visible = false;
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // Only the window message with code 528 hides the floating layer; all other messages
            // are left to the base handling alone.
            if (m.Msg == 528)
            {
                HideFloatLayer();
            }
        }

        private void HideFloatLayer()
        {
            if (!DesignMode)
            {
                StopHideMenuTimer();
                // The client rectangle is turned into screen coordinates so it can be compared
                // with MousePosition, which is in screen coordinates; the menu stays open while
                // the pointer is inside it.
                if (!tableLayoutPanelMenu.RectangleToScreen(tableLayoutPanelMenu.ClientRectangle).Contains(MousePosition))
                {
                    HideSignInScreenSettingMenu();
                }
            }
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            ChangeKeyboardTemplete(DefaultTempName);
        }

        private void btnLightColor_Click(object sender, EventArgs e)
        {
            ChangeKeyboardTemplete(LightTempName);
        }

        private void btnDarkColor_Click(object sender, EventArgs e)
        {
            ChangeKeyboardTemplete(DarkTempName);
        }

        /// <summary>
        /// Stores the name before switching, so an unknown name such as "Foo" is drawn with the
        /// Default look while "Foo" is still what GetStyleFromEditor returns.
        /// </summary>
        private void ChangeKeyboardTemplete(string tempName)
        {
            _styleName = tempName;
            if (string.IsNullOrEmpty(_styleName))
            {
                _styleName = DefaultTempName;
            }
            switch (_styleName)
            {
                case LightTempName:
                    ChangeToLignt();
                    break;
                case DarkTempName:
                    ChangeToDark();
                    break;
                default:
                    ChangeToDefault();
                    break;
            }
        }

        private void ChangeNumButtonDefault(MouseEnterStyleExButton btn)
        {
            btn.BackgroundImage = Resources.btnNumBg1;
            btn.MouseEnterBackgroundImage = Resources.btnNumBg1_over;
            btn.ForeColor = Color.White;
            btn.MouseEnterForeColor = Color.Empty;
        }

        private void ChangeToDefault()
        {
            labelCode.ForeColor = Color.FromArgb(255, 128, 0);
            // The active template's menu entry gets the highlight colour (0,131,201) and the other
            // two get the plain background (242,246,252); each ChangeTo method follows the same
            // pattern.
            btnDefault.BackColor = Color.FromArgb(0, 131, 201);
            btnLightColor.BackColor = Color.FromArgb(242, 246, 252);
            btnDarkColor.BackColor = Color.FromArgb(242, 246, 252);
            ChangeNumButtonDefault(btnNum1);
            ChangeNumButtonDefault(btnNum2);
            ChangeNumButtonDefault(btnNum3);
            ChangeNumButtonDefault(btnNum4);
            ChangeNumButtonDefault(btnNum5);
            ChangeNumButtonDefault(btnNum6);
            ChangeNumButtonDefault(btnNum7);
            ChangeNumButtonDefault(btnNum8);
            ChangeNumButtonDefault(btnNum9);
            ChangeNumButtonDefault(btnNum0);
            ChangeNumButtonDefault(btnNum00);
            // btnClose2 gets the same background as the digit keys, and its icon is then set
            // separately through Image.
            ChangeNumButtonDefault(btnClose2);

            btnClose2.Image = Resources.btnCloseBg1;

            btnBack.BackgroundImage = Resources.btn2NumBg1;
            btnBack.ForeColor = Color.White;
            btnBack.MouseEnterForeColor = Color.Empty;

            btnClear.BackgroundImage = Resources.btn2NumBg1;
            btnClear.ForeColor = Color.White;
            btnClear.MouseEnterForeColor = Color.Empty;

            btnOk.BackgroundImage = Resources.btnEnterBg1;
            btnOk.ForeColor = Color.White;
            btnOk.MouseEnterForeColor = Color.Empty;

            panelKeyB.BackgroundImage = Resources.keyboardBg1;
        }

        private void ChangeNumButtonLignt(MouseEnterStyleExButton btn)
        {
            btn.BackgroundImage = Resources.btnNumBg2;
            btn.MouseEnterBackgroundImage = Resources.btnNumBg2_over;
            btn.ForeColor = Color.Black;
            btn.MouseEnterForeColor = Color.White;
        }

        private void ChangeToLignt()
        {
            labelCode.ForeColor = Color.FromArgb(255, 128, 0);
            btnDefault.BackColor = Color.FromArgb(242, 246, 252);
            btnLightColor.BackColor = Color.FromArgb(0, 131, 201);
            btnDarkColor.BackColor = Color.FromArgb(242, 246, 252);
            ChangeNumButtonLignt(btnNum1);
            ChangeNumButtonLignt(btnNum2);
            ChangeNumButtonLignt(btnNum3);
            ChangeNumButtonLignt(btnNum4);
            ChangeNumButtonLignt(btnNum5);
            ChangeNumButtonLignt(btnNum6);
            ChangeNumButtonLignt(btnNum7);
            ChangeNumButtonLignt(btnNum8);
            ChangeNumButtonLignt(btnNum9);
            ChangeNumButtonLignt(btnNum0);
            ChangeNumButtonLignt(btnNum00);
            ChangeNumButtonLignt(btnClose2);

            btnClose2.Image = Resources.btnCloseBg2;

            btnBack.BackgroundImage = Resources.btn2NumBg2;
            btnBack.ForeColor = Color.Black;
            btnBack.MouseEnterForeColor = Color.White;

            btnClear.BackgroundImage = Resources.btn2NumBg2;
            btnClear.ForeColor = Color.Black;
            btnClear.MouseEnterForeColor = Color.White;

            btnOk.BackgroundImage = Resources.btnEnterBg2;
            btnOk.ForeColor = Color.White;
            btnOk.MouseEnterForeColor = Color.White;

            panelKeyB.BackgroundImage = Resources.keyboardBg2;
        }

        private void ChangeNumButtonDark(MouseEnterStyleExButton btn)
        {
            btn.BackgroundImage = Resources.btnNumBg3;
            btn.MouseEnterBackgroundImage = Resources.btnNumBg3_over;
            btn.ForeColor = Color.FromArgb(255, 79, 112);
            btn.MouseEnterForeColor = Color.White;
        }

        private void ChangeToDark()
        {
            labelCode.ForeColor = Color.FromArgb(255, 79, 112);
            btnDefault.BackColor = Color.FromArgb(242, 246, 252);
            btnLightColor.BackColor = Color.FromArgb(242, 246, 252);
            btnDarkColor.BackColor = Color.FromArgb(0, 131, 201);
            ChangeNumButtonDark(btnNum1);
            ChangeNumButtonDark(btnNum2);
            ChangeNumButtonDark(btnNum3);
            ChangeNumButtonDark(btnNum4);
            ChangeNumButtonDark(btnNum5);
            ChangeNumButtonDark(btnNum6);
            ChangeNumButtonDark(btnNum7);
            ChangeNumButtonDark(btnNum8);
            ChangeNumButtonDark(btnNum9);
            ChangeNumButtonDark(btnNum0);
            // btnClose2 is left out of the helper here because its fore colours are not changed;
            // only its background, hover background and icon are set below.
            ChangeNumButtonDark(btnNum00);

            btnClose2.BackgroundImage = Resources.btnNumBg3;
            btnClose2.MouseEnterBackgroundImage = Resources.btnNumBg3_over;
            btnClose2.Image = Resources.btnCloseBg3;

            btnBack.BackgroundImage = Resources.btn2NumBg3;
            btnBack.ForeColor = Color.FromArgb(255, 79, 112);
            btnBack.MouseEnterForeColor = Color.White;

            btnClear.BackgroundImage = Resources.btn2NumBg3;
            btnClear.ForeColor = Color.FromArgb(255, 79, 112);
            btnClear.MouseEnterForeColor = Color.White;

            btnOk.BackgroundImage = Resources.btnEnterBg3;
            btnOk.ForeColor = Color.White;

            panelKeyB.BackgroundImage = Resources.keyboardBg3;
        }

        /// <summary>
        /// Every digit key, including 00, is wired to this one handler, which appends the button's
        /// Tag, not its Text: with "12" shown, pressing 00 gives "1200".
        /// </summary>
        private void btnNum1_Click(object sender, EventArgs e)
        {
            MouseEnterStyleExButton btn = sender as MouseEnterStyleExButton;
            if (btn != null)
            {
                // Buttons with a null Tag add nothing; btnClose2 has Tag "0" but is wired to its
                // own handler, so it never appends.
                if (btn.Tag != null)
                {
                    labelCode.Text += btn.Tag.ToString();
                }
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(labelCode.Text))
            {
                // Removes the last character, so "123" becomes "12"; an empty entry is left as it
                // is, which keeps Substring from getting a length of -1.
                labelCode.Text = labelCode.Text.Substring(0, labelCode.Text.Length - 1);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            labelCode.Text = "";
        }

        private void btnClose2_Click(object sender, EventArgs e)
        {
            DoClose();
        }

        /// <summary>
        /// An empty hook for subclasses; both btnClose and btnClose2 end up here.
        /// </summary>
        protected virtual void DoClose()
        {}

        private void btnOk_Click(object sender, EventArgs e)
        {
            string code = labelCode.Text;
            // An empty entry never reaches DoSignIn, so the OK button does nothing until at least
            // one key has been pressed.
            if (!string.IsNullOrEmpty(code))
            {
                DoSignIn(code);
            }
        }

        protected virtual void DoSignIn(string code)
        {}

        protected override void ApplyScreenBackgroundSetting(ScreenStyle style)
        {
            base.ApplyScreenBackgroundSetting(style);
            // The base call may set panel colours, so both panels are set back to transparent
            // afterwards to let the screen background show through.
            panelKeyB.BackColor = Color.Transparent;
            panelNote.BackColor = Color.Transparent;
        }

        public override void ShowRealInfo(string newText)
        {
            base.ShowRealInfo(newText);
            LoadNotice("txtSdtitle");
        }

        protected virtual void LoadNotice(string noticeType)
        {
            // Every value comes from the "Setting" section of the INI file at the current
            // configuration path; noticeType chooses which key fills lblMessage.
            labNote.Text = IniHelper.IniReadValueDefault("Setting", "txtSdcont", FrmMain.Current.CurrentParameter.ConfigPath);
            String message = IniHelper.IniReadValueDefault("Setting", noticeType, FrmMain.Current.CurrentParameter.ConfigPath);
            lblMessage.Text = message;
            // The stored value is read as a packed ARGB integer for Color.FromArgb, and the same
            // key colours both the note body and its title.
            labNote.ForeColor = Color.FromArgb(SafeGetInt(IniHelper.IniReadValueDefault("Setting", "txtSdcontColor", FrmMain.Current.CurrentParameter.ConfigPath)));
            lblNoteTitle.ForeColor = Color.FromArgb(SafeGetInt(IniHelper.IniReadValueDefault("Setting", "txtSdcontColor", FrmMain.Current.CurrentParameter.ConfigPath)));

            if (noticeType == "txtSdtitle")
            {
                lblMessage.ForeColor = Color.FromArgb(SafeGetInt(IniHelper.IniReadValueDefault("Setting", "txtSdtitleColor", FrmMain.Current.CurrentParameter.ConfigPath)));
            }
            else
            {
                // For any other notice key, the colour key is built by replacing "txt" with "btn"
                // and adding "Color"; for example "txtX" becomes "btnXColor".
                lblMessage.ForeColor = Color.FromArgb(SafeGetInt(IniHelper.IniReadValueDefault("Setting", noticeType.Replace("txt", "btn") + "Color", FrmMain.Current.CurrentParameter.ConfigPath)));
            }
            // Clearing the entry means each notice reload also discards any partly typed code.
            labelCode.Text = "";
        }

        public override void ReloadStyle()
        {
            base.ReloadStyle();
            LoadNotice("txtSdtitle");
            // Runs after the base reload and the notice reload.
            ResetLeftToolHeight();
        }

    }
}
