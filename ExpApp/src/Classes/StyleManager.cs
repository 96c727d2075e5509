/*
 * Stores, loads and renders the screen layouts of one event. The constructor extracts embedded
 * default resources into the event folder, skipping any file that already exists. LoadStyle reads
 * a section's ini values and deserializes its element list, falling back once to the embedded
 * default when the list is empty. SaveStyle writes the same values back and then regenerates that
 * section's HTML page. The keyboard sign-in section gets a keypad page with its own script. The
 * other sections get absolutely positioned elements whose text and images the host fills at
 * runtime through renderDataToScreen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

using ExpApp.GraphElement;
using ExpApp.V2;
using ExpApp.V2.Editors;

namespace ExpApp.Classes
{
    /// <summary>
    /// Keeps each event's screen layouts under expConf\{eventId}, a path relative to the
    /// application base directory, where the ini, layout, asset and HTML files all land.
    /// </summary>
    public class StyleManager
    {
        /// <summary>
        /// The keypad script calls exit() and doSignIn(code) on a global object written literally
        /// with this same name, so renaming it means changing the script text too.
        /// </summary>
        public const string JsInterfaceName = "xxx_yyy";
        private readonly string _eventId;
        /// <summary>
        /// Relative path expConf\{eventId}. It is handed unchanged to IniHelper and
        /// SerializeHelper, and is combined with the base directory wherever this class touches the
        /// file system itself.
        /// </summary>
        private readonly string _configPath;
        /// <summary>
        /// Listed first among the default files extracted into a new event folder.
        /// </summary>
        private const string ScreenDefaultBgImageFileName = "bg.jpg";

        public string ConfigPath
        {
            get { return _configPath; }
        }

        /// <summary>
        /// Each value is used as the ini section name, as the name passed to SerializeHelper for
        /// the element list, and as the base name of the generated .html file.
        /// </summary>
        public static class Sections
        {
            public const string WelcomeSection = "WelComeSrc";
            public const string SignInResultSection = "SignSrc";
            public const string KeyboardSignInSection = "KeyboardSignInSrc";
            public const string ScanQrcodeSignInSection = "ScanQrcodeSignInSrc";
        }

        /// <summary>
        /// Keys read and written inside every section by InnerLoadStyle and SaveStyle.
        /// </summary>
        public static class ConfigKeyNames
        {
            public const string BgColorKey = "backgroundcolor";
            public const string BgImageKey = "backgroundsrc";
            public const string StyleNameKey = "name";
            public const string WidthKey = "width";
            public const string HeightKey = "height";
        }

        /// <summary>
        /// Extraction runs on every construction, but EnsureConfigExists writes only files that are
        /// absent, so edited layouts and assets are kept.
        /// </summary>
        public StyleManager(string eid)
        {
            _eventId = eid;
            _configPath = Path.Combine("expConf", eid);
            EnsureConfigExists();
        }

        /// <summary>
        /// Numeric values go through SafeGetInt. The recursive call passes false, so there is at
        /// most one retry. Extraction writes the section's .bin only when it is missing, so an
        /// existing file that deserializes to an empty list is read again as it is.
        /// </summary>
        private ScreenStyle InnerLoadStyle(string section, bool ifEmptyLoadDefault = false)
        {
            string name = IniHelper.IniReadValueDefault(section, ConfigKeyNames.StyleNameKey, _configPath);
            string bgImageName = IniHelper.IniReadValueDefault(section, ConfigKeyNames.BgImageKey, _configPath);
            string bgColorArgbStr = IniHelper.IniReadValueDefault(section, ConfigKeyNames.BgColorKey, _configPath);
            int height = UcScreenStyleEditor.SafeGetInt(IniHelper.IniReadValueDefault(section, ConfigKeyNames.HeightKey, _configPath));
            int width = UcScreenStyleEditor.SafeGetInt(IniHelper.IniReadValueDefault(section, ConfigKeyNames.WidthKey, _configPath));
            List<GeBase> items = SerializeHelper.DesrializeFromFile<List<GeBase>>(Path.Combine(_configPath, section));
            if (ifEmptyLoadDefault)
            {
                if (items == null || items.Count <= 0)
                {
                    EnsureConfigExists(section);
                    return InnerLoadStyle(section, false);
                }
            }
            // Heigth is the property name ScreenStyle exposes. BackgroundColorArgb keeps the raw
            // integer, and 0 or Transparent is treated as unset when HTML is built.
            return new ScreenStyle
            {
                StyleName = name,
                BackgroundColorArgb = UcScreenStyleEditor.SafeGetInt(bgColorArgbStr),
                BackgroundImageName = bgImageName,
                StyleItems = items,
                Heigth = height,
                Width = width
            };
        }

        /// <summary>
        /// With no section name, it extracts the full default set: background, conf.ini, the four
        /// section layouts, the stylesheets and the keypad button images. With a name, it extracts
        /// only that section's .bin. Each file has its own try block, so one failure is logged and
        /// the rest are still extracted.
        /// </summary>
        private void EnsureConfigExists(string sectionName = "")
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _configPath);
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);

            List<string> files;
            if (!string.IsNullOrEmpty(sectionName))
            {
                files = new List<string> { sectionName + ".bin" };
            }
            else
            {
                files = new List<string>
                            {
                                ScreenDefaultBgImageFileName,
                                "conf.ini",
                                "SignSrc.bin",
                                "WelComeSrc.bin",
                                "KeyboardSignInSrc.bin",
                                "ScanQrcodeSignInSrc.bin",
                                "default.css",
                                "light.css",
                                "dark.css",
                                "core.css",
                                "btn2NumBg1.png",
                                "btn2NumBg2.png",
                                "btn2NumBg3.png",
                                "btnCloseBg1.png",
                                "btnCloseBg2.png",
                                "btnCloseBg3.png",
                                "btnEnterBg1.png",
                                "btnEnterBg2.png",
                                "btnEnterBg3.png",
                                "btnNumBg1.png",
                                "btnNumBg2.png",
                                "btnNumBg3.png",
                                "btnNumBg1_over.png",
                                "btnNumBg2_over.png",
                                "btnNumBg3_over.png",
                                "keyboardBg1.png",
                                "keyboardBg2.png",
                                "keyboardBg3.png"
                            };
            }

            foreach (string file in files)
            {
                try
                {
                    string path = Path.Combine(folder, file);
                    if (!File.Exists(path))
                    {
                        // Resources are looked up as "ExpApp.res." plus the file name. When no
                        // such resource exists, GetManifestResourceStream returns null. Reading
                        // Length then throws, and the catch below logs the file and moves on.
                        Stream input = Assembly.GetExecutingAssembly().GetManifestResourceStream("ExpApp.res." + file);
                        using (input)
                        {
                            // The whole resource is buffered using the stream's reported Length
                            // before the file is created.
                            byte[] readBytes = new byte[input.Length];
                            input.Read(readBytes, 0, (int)input.Length);
                            input.Close();
                            // FileMode.Create is safe to use here because the file was just
                            // checked to be absent.
                            using (var fs = new FileStream(path, FileMode.Create))
                            {
                                fs.Write(readBytes, 0, readBytes.Length);
                                fs.Flush();
                                fs.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.WriteLog("释放系统文件" + file + "失败！", ex);
                }
            }
        }

        /// <summary>
        /// Only the keyboard sign-in section gets the keypad page. Every other section uses the
        /// generic builder. The page is written to {section}.html in the event folder, and append
        /// is false so the file is replaced each time.
        /// </summary>
        public void SaveStyleToHtlm(string section, ScreenStyle style)
        {
            string html;
            if (section == Sections.KeyboardSignInSection)
                html = BuildKeyboardSignInScreenHtml(style);
            else
                html = BuildHtml(style);
            string targetPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _configPath);
            targetPath = Path.Combine(targetPath, section + ".html");
            using (StreamWriter sw = new StreamWriter(targetPath, false))
            {
                sw.Write(html);
                sw.Flush();
                sw.Close();
            }
        }

        /// <summary>
        /// The generic page embeds renderDataToScreen and scales the design to the main window.
        /// Zoom is the main form's width divided by the design width, which is 1920 when unset. For
        /// example, a 1280-pixel-wide form with a 1920 design gives a zoom of about 0.667. The zoom
        /// is formatted with the invariant culture so CSS always gets a dot as the decimal
        /// separator.
        /// </summary>
        private string BuildHtml(ScreenStyle style)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("<!DOCTYPE html><html><head>    <title>扩展屏</title>    <meta charset='utf-8' /> {0}</head>", BuildRenderJavascript()));
            // An ARGB of 0 or Transparent counts as unset and falls back to
            // ScreenStyle.DefaultBackColor.
            Color bg = style.BackgroundColorArgb == 0 || style.BackgroundColorArgb == Color.Transparent.ToArgb() ? ScreenStyle.DefaultBackColor : Color.FromArgb(style.BackgroundColorArgb);
            var width = style.Width <= 0 ? 1920 : style.Width;
            var zoom = FrmMain.Current.Width / (double)width;
            sb.Append(string.Format("<body onselectstart='return false;' style=\"width: 100%; height: 100%; background-image: url('{0}'); background-color: rgba({1}, {2}, {3}, {4});overflow: hidden;zoom:{5};\">", style.BackgroundImageName, bg.R, bg.G, bg.B, bg.A, zoom.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            if (style.StyleItems != null && style.StyleItems.Any())
            {
                foreach (var item in style.StyleItems)
                {
                    // Elements with these four names are left out of generic pages. The keypad
                    // page keeps every element.
                    if (item.Name == "btnPrint" || item.Name == "btnSrcWel" || item.Name == "btnJianPan" || item.Name == "btnSaoma")
                    {
                        continue;
                    }
                    sb.Append(BuildHtmlItem(item));
                }
            }
            sb.Append(@"</body></html>");
            return sb.ToString();
        }

        /// <summary>
        /// The head links core.css and {styleName}.css, with "Default" standing in for an empty
        /// style name. Zoom is fixed at 1, so keypad pages are not scaled to the window.
        /// </summary>
        private string BuildKeyboardSignInScreenHtml(ScreenStyle style)
        {
            StringBuilder sb = new StringBuilder();
            string styleName = string.IsNullOrEmpty(style.StyleName) ? "Default" : style.StyleName;
            sb.Append(string.Format("<!DOCTYPE html><html><head>    <title>扩展屏</title>    <meta charset='utf-8' /> <link rel='stylesheet' type='text/css' href='core.css'> <link rel='stylesheet' type='text/css' href='{0}.css'> {1} {2}</head>", styleName, BuildRenderJavascript(), BuildKeyboardSignInOperationScript()));
            Color bg = style.BackgroundColorArgb == 0 || style.BackgroundColorArgb == Color.Transparent.ToArgb() ? ScreenStyle.DefaultBackColor : Color.FromArgb(style.BackgroundColorArgb);
            var zoom = 1;
            sb.Append(string.Format("<body onselectstart='return false;' style=\"width: 100%; height: 100%; background-image: url('{0}');zoom:{5}; background-color: rgba({1}, {2}, {3}, {4});overflow: hidden;\">", style.BackgroundImageName, bg.R, bg.G, bg.B, bg.A, zoom));
            if (style.StyleItems != null && style.StyleItems.Any())
            {
                foreach (var item in style.StyleItems)
                {
                    sb.Append(BuildHtmlItem(item));
                }
            }
            // Dark selects the third close image, Light the second, and any other name, including
            // an empty one, the first.
            string closeBtnBgClass = styleName == "Dark" ? "btnCloseBg3.png" : (style.StyleName == "Light" ? "btnCloseBg2.png" : "btnCloseBg1.png");
            // The prompt colour comes from the Setting section's txtSdtitleColor in the main
            // form's current config path, not from this event's folder.
            Color closeMsgFontColor =
                Color.FromArgb(UcScreenStyleEditor.SafeGetInt(IniHelper.IniReadValueDefault("Setting", "txtSdtitleColor", FrmMain.Current.CurrentParameter.ConfigPath)));
            // Placeholder {0} is the close image, and {1} to {4} are the prompt colour's RGBA
            // components. The doubled quotes in the verbatim string give input("00"), which
            // appends two zeros.
            sb.Append(string.Format(@"<div class='seating_bg'>
	            <span class='close' onclick='exitScreen()'></span>
	            <div class='txt'>
			        <p id='msg' name='msg' style='color:rgba({1}, {2}, {3}, {4});'>请输入签到码：</p>
			        <input id='code' name='code' type='text'>
	            </div>
	             <div class='number'>
			        <ul>
				        <li onclick='input(1)'>1</li>
                        <li onclick='input(2)'>2</li>
                        <li onclick='input(3)'>3</li>
                        <li onclick='input(4)'>4</li>
                        <li onclick='input(5)'>5</li>
                        <li onclick='input(6)'>6</li>
                        <li onclick='input(7)'>7</li>
                        <li onclick='input(8)'>8</li>
                        <li onclick='input(9)'>9</li>
                        <li onclick='exitScreen()'><img src='{0}'></li>
                        <li onclick='input(0)'>0</li>
                        <li onclick='input(""00"")'>00</li>
			        </ul>
			        <ol>
                        <li onclick='backspace()'>退格</li>
                        <li onclick='clearall()'>清除</li>
				        <li class='agree' onclick='doSignIn()'>确认</li>
			        </ol>
		        </div>
	        </div>", closeBtnBgClass, closeMsgFontColor.R, closeMsgFontColor.G, closeMsgFontColor.B, closeMsgFontColor.A));
            sb.Append(@"</body></html>");
            return sb.ToString();
        }

        /// <summary>
        /// input appends a digit string and backspace removes the last character. exitScreen asks
        /// the host to exit and reloads the page if that call throws. doSignIn ignores an empty
        /// code and clears the field before passing the code to the host. loadMessage lets the host
        /// replace the prompt text and colour.
        /// </summary>
        private string BuildKeyboardSignInOperationScript()
        {
            return @"<script type='text/javascript'>
                            function input(num) {
                                var tbCode = document.getElementById('code');
                                tbCode.value = tbCode.value + num;
                            }

                            function clearall() {
                                var tbCode = document.getElementById('code');
                                tbCode.value = '';
                            }

                            function backspace() {
                                var tbCode = document.getElementById('code');
                                var value = tbCode.value;
                                if (value && value.length > 0) {
                                    tbCode.value = value.substr(0, value.length - 1);
                                }
                            }

                            function exitScreen() {
                                try{
                                    xxx_yyy.exit();
                                }
                                catch(e){
                                    location.reload();
                                }
                            }
                            
                            function doSignIn() {
                                try{
                                    var code = document.getElementById('code').value;
                                    if (code && code.length > 0) {
                                        clearall();
                                        xxx_yyy.doSignIn(code);
                                    }
                                }
                                catch(e){
                                    location.reload();
                                }
                            }
                            
                            function loadMessage(msg, msgColor) {
                                var p = document.getElementById('msg');
                                if (p) {
                                    p.innerText = msg;
                                    p.style.color = msgColor;
                                }
                            }
            </script>";
        }

        /// <summary>
        /// renderDataToScreen evaluates its argument into an object and, for each field, updates
        /// every element whose class equals the field name. DIVs receive the text plus an optional
        /// colour from field + '_ForeColor'. IMGs receive the value as src and are hidden when it
        /// is empty. For example, a null photo field becomes '' and hides the image.
        /// </summary>
        private string BuildRenderJavascript()
        {
            return @"
            <script type='text/javascript'>
                function renderDataToScreen(kvs) {
                    var data = eval(kvs);
                    if (data) {
                        for (var field in data) {
                            var elements = document.getElementsByClassName(field);
                            var value = data[field];
                            if (!value) value = '';
                            if (elements && elements.length > 0) {
                                for (var i = 0; i < elements.length; i++) {
                                    var e = elements[i];
                                    if (e.nodeName == 'DIV') {
                                        e.innerText = value;
                                        var color = data[field + '_ForeColor'];
                                        if (color) {
                                            e.style.color = color;
                                        }
                                    } else if (e.nodeName == 'IMG') {
                                        e.src = value;
                                        if (value == '') {
                                            e.style.display = 'none';
                                        } else {
                                            e.style.display = '';
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            </script>";
        }

        /// <summary>
        /// Matches on the enum name, so MiddleLeft gives "left", BottomRight gives "right", and
        /// TopCenter gives "center".
        /// </summary>
        private string GetHtmlTextAlignment(ContentAlignment align)
        {
            string s = align.ToString().ToUpper();
            if (s.Contains("LEFT")) return "left";
            if (s.Contains("RIGHT")) return "right";
            return "center";
        }

        /// <summary>
        /// TopLeft gives "text-top", BottomCenter gives "text-bottom", and any Middle value gives
        /// "middle".
        /// </summary>
        private string GetHtmlTextVerticalAlignment(ContentAlignment align)
        {
            string s = align.ToString().ToUpper();
            if (s.Contains("TOP")) return "text-top";
            if (s.Contains("BOTTOM")) return "text-bottom";
            return "middle";
        }

        /// <summary>
        /// Images are handled first. For other elements, a non-empty "macrodef" entry in a
        /// Hashtable Tag replaces the element name as the CSS class. That class is the key
        /// renderDataToScreen later matches data fields against. A null item yields an empty
        /// string.
        /// </summary>
        private string BuildHtmlItem(GeBase item)
        {
            if (item is GePic)
            {
                return BuildHtmlImageItem(item as GePic);
            }
            StringBuilder sb = new StringBuilder();
            if (item != null)
            {
                var itemName = item.Name;
                var hash = item.Tag as Hashtable;
                if (hash != null && hash.ContainsKey("macrodef") && hash["macrodef"] != null &&
                    !string.IsNullOrEmpty(hash["macrodef"].ToString()))
                {
                    itemName = hash["macrodef"].ToString();
                }
                // When the macro compared here is set and the main form has current parameters,
                // the event name is written as both class and text. Otherwise the element's own
                // text is used.
                if (itemName == "{会议名称}" && FrmMain.Current != null && FrmMain.Current.CurrentParameter != null)
                {
                    sb.Append(string.Format("<div class=\"{0}\" style=\"{1}\">{2}</div>",
                        FrmMain.Current.CurrentParameter.EventName,
                        GetItemHtmlStyle(item),
                        FrmMain.Current.CurrentParameter.EventName));
                }
                else
                {
                    sb.Append(string.Format("<div class=\"{0}\" style=\"{1}\">{2}</div>", itemName, GetItemHtmlStyle(item), item.Text));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// The image is emitted hidden and without a src. It appears only after renderDataToScreen
        /// supplies a non-empty value for its class.
        /// </summary>
        private string BuildHtmlImageItem(GePic pic)
        {
            StringBuilder sb = new StringBuilder();
            var itemName = pic.Name;
            var hash = pic.Tag as Hashtable;
            if (hash != null && hash.ContainsKey("macrodef") && hash["macrodef"] != null && !string.IsNullOrEmpty(hash["macrodef"].ToString()))
            {
                itemName = hash["macrodef"].ToString();
            }
            sb.Append(
                string.Format("<img class=\"{0}\" style=\"border: 0; display:none; {1}\"/>",
                              itemName,
                              GetItemHtmlStyle(pic)));
            return sb.ToString();
        }

        /// <summary>
        /// Position and size are absolute pixel values taken from the element. Bold maps to weight
        /// 700 and anything else to 400. Only GeLabel elements add text and vertical alignment.
        /// </summary>
        private string GetItemHtmlStyle(GeBase item)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("position: absolute;");
            sb.Append(string.Format("left: {0}px; top: {1}px; height: {2}px; width: {3}px;", item.Location.X, item.Location.Y, item.Height, item.Width));
            sb.Append(string.Format("background-color: rgba({0},{1},{2},{3});", item.BgColor.R, item.BgColor.G, item.BgColor.B, item.BgColor.A));
            sb.Append(string.Format("color:rgba({0},{1},{2},{3});", item.FontColor.R, item.FontColor.G, item.FontColor.B, item.FontColor.A));
            if (item.FontStyle != null)
            {
                sb.Append(string.Format("font-family:{0};font-size:{1}pt;font-style:{3};font-weight:{2};", item.FontStyle.FontFamily.Name, item.FontStyle.SizeInPoints, item.FontStyle.Bold ? 700 : 400, item.FontStyle.Italic ? "italic" : "normal"));
            }
            if (item is GeLabel)
            {
                GeLabel label = (GeLabel)item;
                sb.Append(string.Format("text-align:{0};vertical-align:{1};", GetHtmlTextAlignment(label.ContentAlign), GetHtmlTextVerticalAlignment(label.ContentAlign)));
            }
            return sb.ToString();
        }

        /// <summary>
        /// A null or empty section throws ArgumentNullException. Otherwise the load falls back to
        /// the embedded default when the element list is empty.
        /// </summary>
        public ScreenStyle LoadStyle(string section)
        {
            if (string.IsNullOrEmpty(section))
                throw new ArgumentNullException("section");
            return InnerLoadStyle(section, true);
        }

        /// <summary>
        /// Ini values are written first, with a null background image stored as an empty string and
        /// sizes stored as text. The element list is serialized next, and the HTML is regenerated
        /// last. If an earlier step throws, the page is not regenerated.
        /// </summary>
        public void SaveStyle(string section, ScreenStyle style)
        {
            IniHelper.IniWriteValueDefault(section, ConfigKeyNames.StyleNameKey, style.StyleName, _configPath);
            IniHelper.IniWriteValueDefault(section, ConfigKeyNames.BgColorKey, style.BackgroundColorArgb.ToString(), _configPath);
            IniHelper.IniWriteValueDefault(section, ConfigKeyNames.BgImageKey, style.BackgroundImageName ?? "", _configPath);
            IniHelper.IniWriteValueDefault(section, ConfigKeyNames.HeightKey, style.Heigth + "", _configPath);
            IniHelper.IniWriteValueDefault(section, ConfigKeyNames.WidthKey, style.Width + "", _configPath);
            SerializeHelper.SerializeToFile(style.StyleItems, Path.Combine(_configPath, section));

            SaveStyleToHtlm(section, style);
        }

        /// <summary>
        /// The per-screen pairs below only pass a fixed Sections constant to LoadStyle or
        /// SaveStyle.
        /// </summary>
        public ScreenStyle LoadWelcomeScreenStyle()
        {
            return LoadStyle(Sections.WelcomeSection);
        }

        public void SaveWelcomeScreenStyle(ScreenStyle style)
        {
            SaveStyle(Sections.WelcomeSection, style);
        }

        public ScreenStyle LoadSignInResultScreenStyle()
        {
            return LoadStyle(Sections.SignInResultSection);
        }

        public void SaveSignInResultScreenStyle(ScreenStyle style)
        {
            SaveStyle(Sections.SignInResultSection, style);
        }

        public ScreenStyle LoadKeyboradScreenStyle()
        {
            return LoadStyle(Sections.KeyboardSignInSection);
        }

        public void SaveKeyboradScreenStyle(ScreenStyle style)
        {
            SaveStyle(Sections.KeyboardSignInSection, style);
        }

        public ScreenStyle LoadScanQrcodeScreenStyle()
        {
            return LoadStyle(Sections.ScanQrcodeSignInSection);
        }

        public void SaveScanQrcodeScreenStyle(ScreenStyle style)
        {
            SaveStyle(Sections.ScanQrcodeSignInSection, style);
        }
    }
}
