/*
 * Edits the screen layout for one section: ReloadStyle loads a ScreenStyle through StyleManager,
 * rewrites that section's HTML file, and ApplyStyleToEditor turns each style item into a child
 * control of panelEditorContianer. The user then changes the layout with the left toolbox
 * (background and insert-field buttons) and with the right-click menu, which acts on the control
 * that ShowMenu stored in _selControl. GetStyleFromEditor reads the panel's controls back into a
 * new ScreenStyle, which HasChanged compares with OldStyle and SaveChange writes out before
 * raising SaveScreenStyleChanged. ShowRealInfo and BuildShowRealInfoScriptArgs take the same
 * '^'/'~' data string and either fill the bound labels and pictures directly or build the JSON for
 * a page's renderDataToScreen call. The section constructor must be used, and ReloadStyle must run
 * before GetStyleFromEditor, because that method reads OldStyle.
 */
using ExpApp.Classes;
using ExpApp.GraphElement;
using ExpApp.Properties;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ExpApp.V2.Editors
{
    public partial class UcScreenStyleEditor : UserControl, IStyleEditor
    {
        /// <summary>
        /// Raised only by SaveChange, after the style has been written, with the section, the style
        /// as loaded (OldStyle) and the style just saved.
        /// </summary>
        public event EventHandler<SaveScreenStyleChangedEventArgs> SaveScreenStyleChanged;

        //会议名称字段
        public const string EventNameFlagName = "{会议名称}";
        //签到状态字段
        protected const string SignTypeFlagName = "{签到状态}";

        //默认背景图
        protected const string ScreenDefaultBgImageFileName = "";
        /// <summary>
        /// Style as last loaded; within this class only ReloadStyle assigns it, so after SaveChange
        /// it still holds the loaded style until the next reload. GetStyleFromEditor copies its
        /// ScreenType and StyleName, so it must not be null there.
        /// </summary>
        protected ScreenStyle OldStyle { get; private set; }
        /// <summary>
        /// Key handed to StyleManager for loading and saving, and also the base name of the HTML
        /// file in StyleHtmlFullPath.
        /// </summary>
        protected string CurrentSection { get; private set; }
        protected StyleManager StyleManager { get; private set; }

        private bool _isPreview;

        /// <summary>
        /// Passed to ConvertToControl, stored as the "editstate" tag entry of new controls, and
        /// used to decide whether the toolbox is built and whether the panel is read-only;
        /// ShowPreview clears it and StopPreview sets it again.
        /// </summary>
        protected virtual bool CanEdit { set; get; }

        /// <summary>
        /// Resolves to &lt;application base
        /// directory&gt;/&lt;StyleManager.ConfigPath&gt;/&lt;section&gt;.html; for a section
        /// "Welcome" the file is Welcome.html in the config folder.
        /// </summary>
        protected readonly string StyleHtmlFullPath;

        /// <summary>
        /// Captions for the insert-field buttons in the toolbox; the section constructor replaces
        /// null with an empty list so the toolbox loop can always enumerate it.
        /// </summary>
        private readonly IList<string> _fields;
        /// <summary>
        /// 右键点击的控件
        /// </summary>
        private Control _selControl;

        /// <summary>
        /// Used without a section or manager, so StyleManager, CurrentSection and _fields stay
        /// unset and CanEdit stays false; only the other constructor prepares the control for
        /// ReloadStyle.
        /// </summary>
        public UcScreenStyleEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both arguments are checked before any state is set; the HTML path is computed after
        /// InitializeComponent because it needs StyleManager.ConfigPath.
        /// </summary>
        public UcScreenStyleEditor(string section, StyleManager manager,
            IList<string> fields = null)
        {
            if (string.IsNullOrEmpty(section))
            {
                throw new ArgumentNullException("section");
            }
            if (manager == null)
            {
                throw new ArgumentNullException("manager");
            }

            this.CurrentSection = section;
            StyleManager = manager;

            this._fields = fields ?? new List<string>();

            InitializeComponent();
            var styleFolderPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, this.StyleManager.ConfigPath);
            this.StyleHtmlFullPath = Path.Combine(styleFolderPath, CurrentSection + ".html");
            // OnLoad reads this flag to decide whether the toolbox gets built, so it has to be
            // true before the control loads.
            this.CanEdit = true;
        }
        /// <summary>
        /// The panel is unlocked first, then the toolbox is built according to CanEdit, then the
        /// style is loaded; ApplyStyleToEditor sets IsReadOnly again from CanEdit at the end.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            panelEditorContianer.IsReadOnly = false;
            this.InitLeftTool();
            if (!this.DesignMode)
            {
                ReloadStyle();
            }
        }

        /// <summary>
        /// 确保存在
        /// </summary>
        /// <param name="mustRefresh"></param>
        protected void EnsureExistStyleHtml(bool mustRefresh = false)
        {
                    // The HTML file is written when it is missing or when a refresh is forced;
                    // ReloadStyle always forces it, so each reload rewrites the file from
                    // OldStyle.
                    if (!File.Exists(StyleHtmlFullPath) || mustRefresh)
                    {
                        //创建一个html文件
                        StyleManager.SaveStyleToHtlm(CurrentSection, OldStyle);
                    }
        }

        /// <summary>
        /// When the style has no items the argument string is empty, so the script sent is
        /// "renderDataToScreen();".
        /// </summary>
        protected void ShowRealInfoToCefBrowser(string newText,SignIn.Cef.UcCefBrowser ucCefBrowser)
        {
             string jsonStr = BuildShowRealInfoScriptArgs(newText);

             ucCefBrowser.SafeExecScript(string.Format("renderDataToScreen({0});", jsonStr));
        }

        /// <summary>
        /// The script runs through eval; nothing happens while the browser has no document loaded.
        /// </summary>
        public void ExecScript(WebBrowser browser,string script)
        {
            if (browser.Document != null)
            {
                browser.Document.InvokeScript("eval", new object[] { script });
            }
        }

        /// <summary>
        ///  通过js在外部网页显示客户端发送过来的数据
        /// </summary>
        /// <param name="newText"></param>
        /// <param name="browser"></param>
        protected void ShowRealInfoToWebBrowser(string newText,WebBrowser browser)
        {
            string strJson = BuildShowRealInfoScriptArgs(newText);
            ExecScript(browser,string.Format("renderDataToScreen({0});", strJson));
        }

        /// <summary>
        /// newText holds entries split by '^', each "key~value"; for "{A}~x^{B}" the dictionary
        /// becomes {A}=x and {B}="" since a missing '~' gives an empty value. Empty keys and
        /// "{eventid}" are skipped, and a repeated key keeps its last value because Remove runs
        /// before Add.
        /// </summary>
        private string BuildShowRealInfoScriptArgs(string newText)
        {
            if (OldStyle != null && OldStyle.StyleItems != null && OldStyle.StyleItems.Any())
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                for (int i = 0; i < newText.Split('^').Length; i++)
                {
                    var item = (newText.Split('^')[i] ?? "");
                    var arr = item.Split('~');
                    var value = arr.Length > 1 ? arr[1] : string.Empty;
                    if (!string.IsNullOrEmpty(arr[0]) && !arr[0].Equals("{eventid}"))
                    {
                        dic.Remove(arr[0]);
                        dic.Add(arr[0], value);
                    }
                }
                // A missing or empty meeting name is filled with FrmMain's current event name.
                if (!dic.ContainsKey(EventNameFlagName) || string.IsNullOrEmpty(dic[EventNameFlagName] ?? ""))
                {
                    dic.Remove(EventNameFlagName);
                    dic.Add(EventNameFlagName, FrmMain.Current.CurrentParameter.EventName);
                }

                // One JSON entry is made per distinct macrodef found in the style items' Hashtable
                // tags, and a macrodef missing from the data gets "". The ContainsKey check stops
                // Add from throwing when two items share a macrodef.
                Dictionary<string, string> jsonDic = new Dictionary<string, string>();
                foreach (var item in OldStyle.StyleItems)
                {
                    Hashtable itemtable = item.Tag as Hashtable;
                    if (itemtable != null && itemtable.ContainsKey("macrodef") && itemtable["macrodef"] != null && !string.IsNullOrEmpty(itemtable["macrodef"].ToString()))
                    {
                        var MacroDef = itemtable["macrodef"].ToString();
                        if (!jsonDic.ContainsKey(MacroDef))
                        {
                            var strValue = dic.ContainsKey(MacroDef) ? dic[MacroDef] : "";
                            // For the sign-status field the received value is an INI key in the
                            // "Setting" section: its text becomes the value, and the color comes
                            // from the same key with "txt" replaced by "btn" plus "Color", so
                            // "txtLate" reads "btnLateColor"; the color goes out as an HTML color
                            // string under "<macrodef>_ForeColor".
                            if (MacroDef.Equals(SignTypeFlagName) && dic.ContainsKey(MacroDef))
                            {
                                strValue = IniHelper.IniReadValueDefault("Setting", dic[MacroDef], StyleManager.ConfigPath);
                                Color init_color = Color.FromArgb(SafeGetInt(IniHelper.IniReadValueDefault("Setting", dic[MacroDef].Replace("txt", "btn") + "Color", StyleManager.ConfigPath)));
                                jsonDic[MacroDef+"_ForeColor"] = ColorTranslator.ToHtml(init_color);
                            }
                            jsonDic.Add(MacroDef, strValue);
                        }
                    }
                }
                return Newtonsoft.Json.JsonConvert.SerializeObject(jsonDic);
            }

            // Without style items nothing is parsed and the empty string is returned.
            return "";
        }

        /// <summary>
        /// Order matters: the HTML file is regenerated from the style just loaded, and only then
        /// are the controls rebuilt from that style.
        /// </summary>
        public virtual void ReloadStyle()
        {
            //读取现有样式
            OldStyle = StyleManager.LoadStyle(CurrentSection);

            //将当前界面的样式存到html中
            EnsureExistStyleHtml(true);

            //根据读取的样式进行渲染
            ApplyStyleToEditor(OldStyle);
        }

        /// <summary>
        /// The layout is read from the current controls before they are rebuilt, so unsaved edits
        /// survive the switch; CanEdit is cleared first so ConvertToControl and IsReadOnly get the
        /// preview state.
        /// </summary>
        public virtual void ShowPreview()
        {
            //设置为预览状态
            CanEdit = false;
            _isPreview = true;

            ExitEditStateToolBox();

            var newStyle = GetStyleFromEditor();
            ApplyStyleToEditor(newStyle);
        }

        /// <summary>
        /// Mirror of ShowPreview: edit mode is set first, then the current layout is rebuilt as
        /// editable controls and the toolbox is shown again.
        /// </summary>
        public virtual void StopPreview()
        {
            //设置为编辑状态
            CanEdit = true;
            _isPreview = false;

            EnterEditStateToolBox();

            var newStyle = GetStyleFromEditor();
            ApplyStyleToEditor(newStyle);
        }

        /// <summary>
        /// Compares a fresh snapshot with OldStyle through EqualsTo; the snapshot's Width and
        /// Heigth come from the main form's current size.
        /// </summary>
        public bool HasChanged()
        {
            var newStyle = GetStyleFromEditor();
            return !newStyle.EqualsTo(OldStyle);
        }

        /// <summary>
        /// Saves the current snapshot under the section, then raises SaveScreenStyleChanged;
        /// OldStyle itself is not replaced here.
        /// </summary>
        public void SaveChange()
        {
            var newStyle = GetStyleFromEditor();
            StyleManager.SaveStyle(CurrentSection, newStyle);

            OnSaveScreenStyleChanged(newStyle);
        }

        protected virtual void OnSaveScreenStyleChanged(ScreenStyle newStyle)
        {
            if (SaveScreenStyleChanged != null)
            {
                SaveScreenStyleChanged(this, new SaveScreenStyleChangedEventArgs(CurrentSection, OldStyle, newStyle));
            }
        }

        /// <summary>
        /// Null, empty or unparsable input gives 0; "-16777216" gives -16777216, which
        /// Color.FromArgb turns into opaque black.
        /// </summary>
        internal static int SafeGetInt(object obj)
        {
            int result = 0;
            if (obj != null && !string.IsNullOrEmpty(obj.ToString()))
            {
                int.TryParse(obj.ToString(), out result);
            }
            return result;
        }

        /// <summary>
        /// 显示真实内容
        /// </summary>
        /// <param name="newText"></param>
        public virtual void ShowRealInfo(string newText)
        {
            // Same parsing as BuildShowRealInfoScriptArgs; the difference is that a non-empty
            // incoming meeting name is written back to FrmMain's current parameters.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            for (int i = 0; i < newText.Split('^').Length; i++)
            {
                var item = (newText.Split('^')[i] ?? "");
                var arr = item.Split('~');
                var value = arr.Length > 1 ? arr[1] : string.Empty;
                if (!string.IsNullOrEmpty(arr[0]) && !arr[0].Equals("{eventid}"))
                {
                    dic.Remove(arr[0]);
                    dic.Add(arr[0], value);
                }
            }
            if (!dic.ContainsKey(EventNameFlagName) || string.IsNullOrEmpty(dic[EventNameFlagName] ?? ""))
            {
                dic.Remove(EventNameFlagName);
                dic.Add(EventNameFlagName, FrmMain.Current.CurrentParameter.EventName);
            }
            else
            {
                //不为空则表明是从客户端请求数据回来的
                FrmMain.Current.CurrentParameter.EventName = dic[EventNameFlagName] ?? "";
            }

            panelEditorContianer.BeginUpdate();
            //设置控件信息
            foreach (Control item in panelEditorContianer.Controls)
            {
                if (item is Label && item.Tag is Hashtable
                    && (item.Tag as Hashtable).ContainsKey("macrodef"))
                {
                    // A sign-status label gets its text and fore color from the INI file, looked
                    // up by the received value, in the same way as the JSON path.
                    if((item.Tag as Hashtable)["macrodef"] + "" == SignTypeFlagName && dic.ContainsKey(SignTypeFlagName))//当设置的控件是签到内容时
                    {
                        //修改签到内容
                        item.Text = IniHelper.IniReadValueDefault("Setting", dic[SignTypeFlagName],
                            StyleManager.ConfigPath);
                        Color init_color = Color.FromArgb(SafeGetInt(IniHelper.IniReadValueDefault("Setting", dic[SignTypeFlagName].Replace("txt", "btn")+"Color",
                            StyleManager.ConfigPath)));
                        item.ForeColor = init_color;
                    }
                    else
                    {
                        // Any other bound label shows the matching value, or an empty text when
                        // the data has no entry for its macrodef.
                        item.Text = dic.ContainsKey((item.Tag as Hashtable)["macrodef"] + "") ? dic[(item.Tag as Hashtable)["macrodef"] + ""] : "";
                    }
                }
                else if (item is PictureBox && item.Tag is Hashtable
                   && (item.Tag as Hashtable).ContainsKey("macrodef"))
                {
                    // The old image is disposed before it is replaced; the value is treated as a
                    // file path and loaded only when that file exists, otherwise the picture is
                    // cleared.
                    if ((item as PictureBox).Image != null)
                    {
                        (item as PictureBox).Image.Dispose();
                    }
                    if (dic.ContainsKey((item.Tag as Hashtable)["macrodef"] + "") && !string.IsNullOrEmpty(dic[(item.Tag as Hashtable)["macrodef"] + ""]) && File.Exists(dic[(item.Tag as Hashtable)["macrodef"] + ""]))
                    {
                        (item as PictureBox).Image = new Bitmap(dic[(item.Tag as Hashtable)["macrodef"] + ""]);
                    }
                    else
                    {
                        (item as PictureBox).Image = null;
                    }
                }
            }
            panelEditorContianer.EndUpdate();
        }

        #region 应用样式

        /// <summary>
        /// An ARGB of 0 or of Color.Transparent counts as unset and falls back to
        /// ScreenStyle.DefaultBackColor.
        /// </summary>
        protected virtual void ApplyScreenBackgroundSetting(ScreenStyle style)
        {
            Color bgColor;
            if (style.BackgroundColorArgb != 0 && style.BackgroundColorArgb != Color.Transparent.ToArgb())
            {
                bgColor = Color.FromArgb(style.BackgroundColorArgb);
            }
            else
            {
                bgColor = ScreenStyle.DefaultBackColor;
            }

            panelEditorContianer.BackColor = bgColor;

            Image bgImage;
            // With an image name that fails to load, the panel keeps whatever image it already
            // had; only an empty name clears it.
            if (!string.IsNullOrEmpty(style.BackgroundImageName))
            {
                if (TrySafeLoadBgImage(style.BackgroundImageName, out bgImage))
                {
                    panelEditorContianer.BackgroundImage = bgImage;
                }
            }
            else
            {
                panelEditorContianer.BackgroundImage = null;
            }
            // The control copies the panel's background so the area outside the panel matches it.
            this.BackColor = panelEditorContianer.BackColor;
            this.BackgroundImage = panelEditorContianer.BackgroundImage;
        }

        /// <summary>
        /// Controls are rebuilt only when the style has items; a null or empty list leaves the
        /// current controls in place. An item whose Name already exists in the panel is skipped, so
        /// the first item with that name wins.
        /// </summary>
        protected virtual void ApplyStyleItems(ScreenStyle style)
        {
            if (style.StyleItems != null && style.StyleItems.Any())
            {
                panelEditorContianer.SuspendLayout();

                panelEditorContianer.Controls.Clear();

                //创建控件
                Control conn;
                foreach (var ctrl in style.StyleItems)
                {
                    conn = ctrl.ConvertToControl(CanEdit);
                    if (!panelEditorContianer.Controls.ContainsKey(conn.Name))
                    {
                        //给控件添加鼠标右键事件
                        conn.MouseClick += ShowMenu;
                        panelEditorContianer.AddControl(conn);
                    }
                }

                panelEditorContianer.ResumeLayout(false);
            }
        }

        /// <summary>
        /// IsReadOnly is set last, after the rebuilt controls are in the panel.
        /// </summary>
        protected virtual void ApplyStyleToEditor(ScreenStyle style)
        {
            //应用背景
            ApplyScreenBackgroundSetting(style);

            //应用控件
            ApplyStyleItems(style);

            panelEditorContianer.IsReadOnly = !CanEdit;
        }

        #endregion

        /// <summary>
        /// A path that does not exist as given is tried again relative to the base directory and
        /// config folder. The file is read fully into memory so the bitmap does not depend on the
        /// open file, and Tag keeps the path as passed in so GetStyleFromEditor saves the same name
        /// back. Any exception is logged and reported as false with a null image.
        /// </summary>
        protected bool TrySafeLoadBgImage(string path, out Image bgImage)
        {
            try
            {
                var imagePath = path;
                if (!string.IsNullOrEmpty(imagePath))
                {
                    //检查是否有全路径
                    if (!File.Exists(imagePath))
                    {
                        imagePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, this.StyleManager.ConfigPath, imagePath);
                    }
                    if (File.Exists(imagePath))
                    {
                        using (FileStream fsImg = new FileStream(imagePath, FileMode.Open, FileAccess.Read))
                        {
                            byte[] imgByte = new byte[fsImg.Length];
                            fsImg.Read(imgByte, 0, imgByte.Length);
                            fsImg.Close();
                            MemoryStream ms = new MemoryStream(imgByte);
                            bgImage = new Bitmap(ms);
                            bgImage.Tag = path;
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLog("加载背景图出现错误", ex);
            }
            bgImage = null;
            return false;
        }

        #region 右键菜单

        /// <summary>
        /// 显示鼠标菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ShowMenu(object sender, MouseEventArgs e)
        {
            // Nothing happens for controls the panel says cannot be edited, and only a right click
            // opens the menu; _selControl stays set for all menu handlers.
            if (panelEditorContianer.CheckCanEdit(sender as Control) == false)
            {
                return;
            }

            if (e.Button == MouseButtons.Right)//
            {
                this._selControl = sender as Control;
                this.InitRightMenu(_selControl);
                menuElem.Show(sender as Control, e.X, e.Y);
            }
        }

        /// <summary>
        /// Every item is shown first, then items are hidden by exact type, so a subclass of Label,
        /// PictureBox or Panel keeps the full menu. A picture keeps only Top and Delete; a region
        /// Panel hides the text, color and font items.
        /// </summary>
        private void InitRightMenu(Control selControl)
        {
            foreach (ToolStripItem item in menuElem.Items)
            {
                item.Visible = true;
            }
            if (selControl.GetType() == typeof(PictureBox))
            {
                //隐藏修改文字内容
                menuElemChangeText.Visible = false;
                //隐藏设置字体颜色
                menuElemColor.Visible = false;
                //隐藏设置背景颜色
                menuElemBgColor.Visible = false;
                //隐藏设置文字样式
                menuElemFont.Visible = false;
                toolStripSeparator1.Visible = false;
            }
            else if (selControl.GetType() == typeof(Label))
            {
                //隐藏设置背景颜色
                menuElemBgColor.Visible = false;
                //隐藏设置字体颜色
                if (selControl.Text == SignTypeFlagName)//当控件是签到内容时
                { menuElemColor.Click -= ElemColorChange; }
                else
                { menuElemColor.Click -= ElemColorChange; menuElemColor.Click += ElemColorChange;} 
            }
            else if (selControl.GetType() == typeof(Panel))//区域背景
            {
                //隐藏修改文字内容
                menuElemChangeText.Visible = false;
                //隐藏设置字体颜色
                menuElemColor.Visible = false;
                //隐藏设置文字样式
                menuElemFont.Visible = false;
            }
        }
        /// <summary>
        /// 修改文字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ElemTextChange(object sender, EventArgs e)
        {
            if (_selControl == null) return;
            FormInputDialog input = new FormInputDialog();
            var strFiled =  _selControl.Text;

            // For a label bound to a "{...}" macrodef, the dialog is filled with the macrodef
            // instead of the shown text; the result is written only to Text, and the tag's
            // macrodef stays unchanged.
            if (_selControl is Label && _selControl.Tag is Hashtable && (_selControl.Tag as Hashtable).ContainsKey("macrodef") && ((_selControl.Tag as Hashtable)["macrodef"] + "").StartsWith("{") && ((_selControl.Tag as Hashtable)["macrodef"] + "").EndsWith("}"))//当控件绑定字段时编辑字段名
            {
                strFiled = (_selControl.Tag as Hashtable)["macrodef"] + "";
            }
            input.SetInput(strFiled);
            var selLabel = _selControl as Label;
            if (selLabel != null) input.SetTextAlign(selLabel.TextAlign);
            if (input.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
                _selControl.Text = input.GetInput();
                if (selLabel != null) selLabel.TextAlign = input.GetTextAlign();
            }
            input.Dispose();
        }
        /// <summary>
        /// 设置颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ElemColorChange(object sender, EventArgs e)
        {
            if (this._selControl == null) return;
            ColorDialog odlg = new ColorDialog();
            odlg.AllowFullOpen = true;
            odlg.FullOpen = true;
            odlg.ShowHelp = true;
            odlg.Color = _selControl.ForeColor;
            var dlgResult = odlg.ShowDialog();
            // Any result other than Cancel applies the chosen color.
            if (!dlgResult.Equals(DialogResult.Cancel))
            {
                _selControl.ForeColor = odlg.Color;
            }
           
        }

        private void menuElemBgColor_Click(object sender, EventArgs e)
        {

            if (this._selControl == null) return;
            ColorDialog odlg = new ColorDialog();
            odlg.AllowFullOpen = true;
            odlg.FullOpen = true;
            odlg.ShowHelp = true;
            odlg.Color = _selControl.ForeColor;
            var dlgResult = odlg.ShowDialog();
            if (!dlgResult.Equals(DialogResult.Cancel))
            {
                    _selControl.BackColor = odlg.Color;
            }
        }
        /// <summary>
        /// 设置文字样式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ElemFontChange(object sender, EventArgs e)
        {
            if (_selControl == null) return;
            FontDialog fd = new FontDialog();
            fd.ShowColor = false;
            fd.Font = _selControl.Font;
            if (fd.ShowDialog() != DialogResult.Cancel)
            {
                _selControl.Font = fd.Font;
            }
        }
        /// <summary>
        /// 置顶
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ElemTop(object sender, EventArgs e)
        {
            if (_selControl == null) return;
            // BringToFront also moves the control to the front of the panel's Controls collection,
            // which is the order GetStyleFromEditor reads, so the saved item order changes too.
            _selControl.BringToFront();
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ElemDel(object sender, EventArgs e)
        {
            if (_selControl == null) return;
            // Once it is removed from the panel, the control is no longer read by
            // GetStyleFromEditor and is dropped from the saved style.
            _selControl.Parent.Controls.Remove(_selControl);
        }
        #endregion

        /// <summary>
        /// 加载设置背景菜单
        /// </summary>
        protected virtual void InitScreenSettingMenu()
        {
            // A header image, then three background buttons, then a "区域背景" button that uses the
            // insert-field handler; AddControlToPanel creates a Panel for that text.
            PictureBox pb = new PictureBox() { Image = Resources.tl_Bg, Location = new Point(0, 0), Margin = new Padding(0), Size = new Size(121, 46) };
            panelToolLeft.Controls.Add(pb);

            CreateLeftToolMenuItem("上传背景图", btnBgImg_Click);
            CreateLeftToolMenuItem("设置背景色", btnBgColor_Click);
            CreateLeftToolMenuItem("恢复默认背景", btnBgInit_Click);
            CreateLeftToolMenuItem("区域背景");
        }

        /// <summary>
        /// 初始化字段菜单
        /// </summary>
        protected virtual void InitFieldsSettingMenu()
        {
            // A header image followed by one insert button per field caption.
            PictureBox pb = new PictureBox() { Image = Resources.tl_Txt, Location = new Point(0, 0), Margin = new Padding(0), Size = new Size(121, 46) };
            panelToolLeft.Controls.Add(pb);
            foreach (var item in _fields)
            {
                CreateLeftToolMenuItem(item);
            }
        }

        /// <summary>
        /// 添加菜单底部
        /// </summary>
        protected virtual void InitMenuFoot()
        {
            // The footer is added before the height is recalculated, so it has to stay the last
            // item added.
            PictureBox pb = new PictureBox() { Image = Resources.textBt, Margin = new Padding(0), Size = new Size(121, 12) };
            panelToolLeft.Controls.Add(pb);
            ResetLeftToolHeight();
        }

        /// <summary>
        /// 加载左侧工具菜单
        /// </summary>
        protected virtual void InitLeftTool()
        {
            // The toolbox is rebuilt from scratch in header, fields, footer order; in read-only
            // mode it is only hidden.
            if (CanEdit)
            {
                panelToolLeft.Controls.Clear();
                this.InitScreenSettingMenu();
                this.InitFieldsSettingMenu();
                this.InitMenuFoot();

                btnLeftShrink.Location = new Point(122, 200);
            }
            else
                ExitEditStateToolBox();
        }

        /// <summary>
        /// Sums the item heights and caps the total at the main form height minus 240; with two
        /// 46px headers, four 36px buttons, three fields and a 12px footer the total is 356, below
        /// the cap of 528 for a 768px form. A total of 0 leaves the height unchanged.
        /// </summary>
        protected void ResetLeftToolHeight()
        {
            int toolHeight = 0;
            foreach (var item in panelToolLeft.Controls)
            {
                toolHeight += (item as Control).Height;
            }
            int maxHeight = FrmMain.Current.Height - 240;
            int realHeight = toolHeight > maxHeight ? maxHeight : toolHeight;
            if (realHeight > 0)
            {
                panelToolLeft.Height = realHeight;
            }
        }
        /// <summary>
        /// Buttons made through this overload insert a field named after their caption.
        /// </summary>
        protected virtual void CreateLeftToolMenuItem(string txt)
        {
            CreateLeftToolMenuItem(txt, btnInsertField_Click);
        }
        protected virtual void CreateLeftToolMenuItem(string txt, EventHandler eventHandler)
        {
            Button btn = new Button();
            btn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btn.BackColor = Color.FromArgb(242, 252, 246);
            btn.BackgroundImage = Resources.textBg;
            btn.FlatAppearance.BorderSize = 0;
            btn.FlatStyle = FlatStyle.Flat;
            btn.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            btn.BackgroundImageLayout = ImageLayout.Stretch;
            btn.Margin = new Padding(0);
            btn.Size = new Size(121, 36);
            // btnInsertField_Click reads the caption back from Tag as both the text and the
            // macrodef.
            btn.Tag = txt;
            btn.Text = txt;
            btn.UseVisualStyleBackColor = false;
            btn.Cursor = Cursors.Hand;
            btn.Click += eventHandler;
            panelToolLeft.Controls.Add(btn);
        }

        /// <summary>
        /// 进入编辑状态的工具箱
        /// </summary>
        protected void EnterEditStateToolBox()
        {
            panelToolLeft.Visible = true;
            btnLeftShrink.Visible = true;
        }

        /// <summary>
        /// 退出编辑状态的工具箱
        /// </summary>
        protected void ExitEditStateToolBox()
        {
            panelToolLeft.Visible = false;
            btnLeftShrink.Visible = false;
        }

        #region 应用背景
        /// <summary>
        /// 背景变化事件
        /// </summary>
        public event EventHandler BackgroundChanged;
        private void btnBgImg_Click(object sender, EventArgs e)
        {
            OpenFileDialog odlg = new OpenFileDialog();
            odlg.Multiselect = true;
            odlg.Title = String.Format("请选择拓展屏背景图片jpg格式，200K以内，最低分辨率:{0}*{1}", this.Bounds.Width, this.Bounds.Height);
            odlg.Filter = "图片文件|*.jpg;";
            if (odlg.ShowDialog() == DialogResult.OK)
            {
                // A file outside the startup folder is copied into the config folder under a new
                // GUID name; a file already below it is referenced by its name relative to the
                // config folder.
                var fileName = Guid.NewGuid() + ".jpg";
                var styleFolderPath = Path.Combine(System.Windows.Forms.Application.StartupPath, this.StyleManager.ConfigPath);
               if (!odlg.FileName.StartsWith(System.Windows.Forms.Application.StartupPath))//将用户选择的图片拷贝到配置文件夹下
                {
                    System.IO.File.Copy(odlg.FileName, Path.Combine(styleFolderPath, fileName), true);
                }
                else//用户选择配置文件夹内图片，获取文件名即可
                {
                    fileName = odlg.FileName.Replace(styleFolderPath + Path.DirectorySeparatorChar, "");
                }

                Image bgImage;
                // The image is loaded through the relative name so its Tag holds what the style
                // stores; BackgroundChanged is raised only when loading succeeds.
                if (TrySafeLoadBgImage(fileName, out bgImage))
                {
                    this.BackgroundImage = bgImage;
                    panelEditorContianer.BackgroundImage = bgImage;
                    this.OnBackgroundChanged();
                }
            }
        }
        /// <summary>
        /// 激发背景变化事件
        /// </summary>
        protected virtual void OnBackgroundChanged()
        {
            if (BackgroundChanged != null)
            {
                this.BackgroundChanged(this, new EventArgs());
            }
        }
        private void btnBgColor_Click(object sender, EventArgs e)
        {
            ColorDialog odlg = new ColorDialog();
            odlg.AllowFullOpen = true;
            odlg.FullOpen = true;
            odlg.ShowHelp = true;
            odlg.Color = this.BackColor;
            if (odlg.ShowDialog() == DialogResult.OK)
            {
                //检查当前是否使用背景图
                if (!string.IsNullOrEmpty(OldStyle.BackgroundImageName))
                {
                    var result = MessageBox.Show("确定要适用当前作为背景吗？\r\n警告：使用背景色时，设置的背景图片将会失效！", "提示", MessageBoxButtons.YesNo);
                    if (result.Equals(DialogResult.No))
                    {
                        return;
                    }
                }

                // Both the control and the panel drop their image so the chosen color is what
                // GetStyleFromEditor saves.
                this.BackColor = odlg.Color;
                this.BackgroundImage = null;
                panelEditorContianer.BackColor = odlg.Color;
                panelEditorContianer.BackgroundImage = null;
                this.OnBackgroundChanged();
            }
        }

        private void btnBgInit_Click(object sender, EventArgs e)
        {
            var result = MessageBox.Show("确定要恢复默认背景？", "提示", MessageBoxButtons.YesNo);
            if (result.Equals(DialogResult.Yes))
            {
                // Both the control and the panel drop their image and go back to the default
                // color; the background changes only after the user confirms.
                this.BackgroundImage = null;
                panelEditorContianer.BackgroundImage = null;
                panelEditorContianer.BackColor = ScreenStyle.DefaultBackColor;
                this.BackColor = ScreenStyle.DefaultBackColor;

                this.OnBackgroundChanged();
            }
        }
        #endregion
        /// <summary>
        /// 插入字段
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnInsertField_Click(object sender, EventArgs e)
        {
            // Each inserted item gets a new GUID name at left 20, top 300, width of this control
            // minus 40 (984 for 1024px), height 32, no font string and centered text.
            var btn = (Button)sender;
            int top = 300;
            string name = Guid.NewGuid().ToString();
            AddControlToPanel(name, btn.Tag + "", btn.Tag + "", 20, top, this.Width - 40, 32, "", 1, false);
        }

        protected virtual void AddControlToPanel(string name, string text, string macrodefStr, int left, int top,
            int width, int height, string font, int align, bool rotate)
        {
            // "{头像}" makes a 150x200 picture at 500,500 with a default image; "区域背景" makes a
            // 350x100 panel at 300,300 without a macrodef; any other text makes a label. The
            // "editstate" entry holds CanEdit as text.
            if (macrodefStr == "{头像}")
            {
                PictureBox pb = new PictureBox();
                pb.Name = name;
                pb.Text = text;
                pb.Left = 500;
                pb.Top = 500;
                pb.Width = 150;
                pb.Height = 200;
                pb.BorderStyle = BorderStyle.FixedSingle;
                pb.Tag = new Hashtable { { "macrodef", macrodefStr }, { "editstate", CanEdit + "" } };
                pb.MouseClick += ShowMenu;
                pb.Image = Resources.DefaultTx;
                pb.SizeMode = PictureBoxSizeMode.Zoom;
                panelEditorContianer.AddControl(pb);
            }else if (macrodefStr == "区域背景")
            {
                Panel pnl = new Panel();
                pnl.Name = name;
                pnl.Text = text;
                pnl.Left = 300;
                pnl.Top = 300;
                pnl.Width =350;
                pnl.Height = 100;
                pnl.BorderStyle = BorderStyle.FixedSingle;
                pnl.Tag = new Hashtable {  { "editstate", CanEdit + "" } };
                pnl.MouseClick += ShowMenu;
                pnl.BackColor = Color.Lavender;
                panelEditorContianer.AddControl(pnl);
            }
            else
            {
                FontConverter fontConverter = new FontConverter();

                Label label = new Label();
                label.Name = name;
                label.Text = text;
                // Only text in braces is stored as a macrodef, so a label with plain text is not
                // filled by ShowRealInfo.
                if (macrodefStr.StartsWith("{") && macrodefStr.EndsWith("}"))
                {
                    label.Tag = new Hashtable { { "macrodef", macrodefStr }, { "editstate", CanEdit + "" } };
                }
                else
                {
                    label.Tag = new Hashtable { { "editstate", CanEdit + "" } };
                }
                // Align 1 centers the text, 0 places it at the top center, and any other value
                // places it at the top right.
                label.TextAlign = align == 1 ? ContentAlignment.MiddleCenter : (align == 0 ? ContentAlignment.TopCenter : ContentAlignment.TopRight);
                label.BackColor = Color.Transparent;
                label.ForeColor = Color.Black;
                Font labelFont = fontConverter.ConvertFromInvariantString(font) as Font;
                // When the font string does not convert to a Font, the label uses 宋体 at 16pt for
                // the name "EventTitle" and 14pt otherwise.
                if (labelFont == null)
                {
                    labelFont = new Font("宋体", name == "EventTitle" ? 16f : 14f);
                }
                label.Font = labelFont;

                label.Left = left;
                label.Top = top;
                label.Width = width;
                label.Height = height;
                label.BorderStyle = BorderStyle.FixedSingle;
                label.MouseClick += ShowMenu;
                panelEditorContianer.AddControl(label);
            }
        }

        /// <summary>
        /// 伸缩菜单展开或透出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLeftShrink_Click(object sender, EventArgs e)
        {
            // A null Tag counts as expanded. Expanded hides the toolbox and moves the button to x
            // 0; collapsed shows it again and moves the button to x 122, just right of the 121px
            // toolbox, always at top 200; the Tag then flips.
            if (btnLeftShrink.Tag == null) btnLeftShrink.Tag = false;
            bool isCollapsed = (bool)btnLeftShrink.Tag;
            int top = 200;
            int x = 0;
            if (isCollapsed)
            {
                panelToolLeft.Visible = true;
                x = 121 + 1;
                btnLeftShrink.BackgroundImage = Resources.btnLeftShrink2;
            }
            else
            {
                panelToolLeft.Visible = false;
                x = 0;
                btnLeftShrink.BackgroundImage = Resources.btnLeftShrink1;
            }
            btnLeftShrink.Tag = !isCollapsed;
            btnLeftShrink.Location = new Point(x, top);
        }

        /// <summary>
        /// Returns the vertical middle of the toolbox content: the lowest item bottom, capped at
        /// the panel height, halved, plus the panel top; a bottom of 356 with top 120 gives 298.
        /// </summary>
        private int GetLeftShrinkTop()
        {
            int maxHeight = 0;
            foreach (Control ctrl in panelToolLeft.Controls)
            {
                maxHeight = ctrl.Bottom > maxHeight ? ctrl.Bottom : maxHeight;
            }

            int realHeight = maxHeight > panelToolLeft.Height ? panelToolLeft.Height : maxHeight;

            return realHeight / 2 + panelToolLeft.Top;
        }

        /// <summary>
        /// The background image name comes from the Tag set by TrySafeLoadBgImage, and an image
        /// without a Tag gives "". Controls that GeBase.ConvertToGe returns null for are left out,
        /// and the size comes from the main form.
        /// </summary>
        protected virtual ScreenStyle GetStyleFromEditor()
        {
            string bgImageName = panelEditorContianer.BackgroundImage != null && panelEditorContianer.BackgroundImage.Tag != null
                ? panelEditorContianer.BackgroundImage.Tag + "" : "";
            int argbColor = panelEditorContianer.BackColor.ToArgb();
            var items = new List<GeBase>();

            GeBase geBase;
            foreach (Control ctrl in panelEditorContianer.Controls)
            {
                geBase = GeBase.ConvertToGe(ctrl);
                if (geBase != null)
                {
                    items.Add(geBase);
                }
            }

            var style = new ScreenStyle
            {
                BackgroundColorArgb = argbColor,
                BackgroundImageName = bgImageName,
                ScreenType = this.OldStyle.ScreenType,
                StyleName = this.OldStyle.StyleName,
                StyleItems = items,
                Width = FrmMain.Current.Width,
                Heigth = FrmMain.Current.Height
            };
            return style;
        }

        public string GetIniMessage(string noticeType)
        {
            return IniHelper.IniReadValueDefault("Setting", noticeType, StyleManager.ConfigPath);;
        }

        /// <summary>
        /// First tries the key with "txt" replaced by "btn" plus "Color", then the unchanged key
        /// plus "Color"; "txtWelcome" reads "btnWelcomeColor" and then "txtWelcomeColor". A missing
        /// or unparsable value gives Color.FromArgb(0).
        /// </summary>
        public Color GetIniMessageForeColor(string noticeType)
        {
            var foreColor = IniHelper.IniReadValueDefault("Setting", noticeType.Replace("txt","btn") + "Color", StyleManager.ConfigPath);
            if (string.IsNullOrEmpty(foreColor))
            {
                foreColor = IniHelper.IniReadValueDefault("Setting", noticeType + "Color",
                    StyleManager.ConfigPath);
            }
            return Color.FromArgb(SafeGetInt(foreColor));
        }

        protected Control CreateOpButton(string name,string txt,Point location)
        {
            Hashtable hastable = new Hashtable();
            hastable.Add("editstate",true);

            Button btn = new Button()
            {
                Name = name,
                Text = txt,
                BackColor = Color.Transparent,
                ForeColor = Color.White,
                Height = 115, 
                Width = 115,
                Location = location,
                Font = new Font("微软雅黑", 14.25f, GraphicsUnit.Point),
                Tag = hastable
            };

            // The button is wrapped in a GeButton and rebuilt with ConvertToControl, so what goes
            // into the panel follows CanEdit like the loaded style items.
            var geBtn = new GeButton(btn);

            Control conn = geBtn.ConvertToControl(CanEdit);

            // When a control with that name already exists, nothing is added, but the converted
            // control is still returned.
            if (!panelEditorContianer.Controls.ContainsKey(conn.Name))
            {
                //给控件添加鼠标右键事件
                conn.MouseClick += ShowMenu;
                panelEditorContianer.AddControl(conn);
            }
            return conn;
        }
    }
}
