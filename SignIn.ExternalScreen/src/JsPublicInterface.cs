/*
 * Exposes a COM-visible object that script in the page hosted by a WinForms WebBrowser calls, and
 * that pushes script back into that page. The constructor points the service helper at the given
 * address and hooks navigation so each loaded page is told it runs inside the client. It then
 * calls refreshEvent, which fetches the current event and derives the folder and file paths the
 * other methods use. Files live in two places: a per-event config folder and a shared htmls\html
 * show folder. Writes go to both, and reads prefer the show copy, refilling it from the config
 * copy. Methods that need the event retry refreshEvent while it is still null, and the dialog
 * methods return small JSON or CSS-style strings to the page.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using SignIn.Entity;
using SignIn.ExternalScreen.Classes;
using static SignIn.Framework.Builtin;
using SignIn.Framework.Config;
using System.Linq;
using System.Drawing;
using SignIn.Framework.Helper;
using SignIn.Framework.Helper.LanService;
using CDTO = SignIn.Communication.DTO.Civil;
using LDTO = SignIn.Communication.DTO.Local;

namespace SignIn.ExternalScreen
{
    /// <summary>
    /// 转换为COM组件
    /// </summary>
    [ComVisible(true)]
    public class JsPublicInterface
    {
        /// <summary>
        /// Base URL handed to QDServiceHelper once in the constructor; later service calls use it
        /// implicitly.
        /// </summary>
        private readonly string _serviceAddress;
        /// <summary>
        /// Null until a fetch succeeds; its EventId names the config subfolder and is checked
        /// against the EventId stored in style.bin.
        /// </summary>
        private CLEvent _currentEvent;
        /// <summary>
        /// This and the path fields below are assigned only by refreshEvent after a successful
        /// fetch, so they keep their earlier values, or null, when a fetch fails.
        /// </summary>
        private string _configDirPath;
        private string _showDirPath;
        /// <summary>
        /// Lives in the shared show folder, so its EventId records which event the show-folder
        /// files belong to.
        /// </summary>
        private string _showStyleConfigBinFullPath;
        private string _configBgImageFullPath;
        private string _showBgImageFullPath;
        private string _welcomeFullPath;
        private string _signinFullPath;
        /// <summary>
        /// Either the style read from style.bin when it matches the current event, or a fresh
        /// default; configSystemSetting hands this object to its form.
        /// </summary>
        private ExternalScreenStyle _currentStyle;

        /// <summary>
        /// Target of every ExecScript call and owner window for every dialog and message box opened
        /// here.
        /// </summary>
        private readonly WebBrowser _ownerWebBrowser;

        public JsPublicInterface(string serviceAddress, WebBrowser ownerWebBrowser)
        {
            this._serviceAddress = serviceAddress;

            this._ownerWebBrowser = ownerWebBrowser;

            // Must come before refreshEvent so GetEvent goes to this address.
            QDServiceHelper.SetServiceBaseUrl(this._serviceAddress);


            // Both handlers send the same flag, once when navigation lands and again when the
            // document finishes loading.
            this._ownerWebBrowser.DocumentCompleted += _ownerWebBrowser_DocumentCompleted;
            this._ownerWebBrowser.Navigated += _ownerWebBrowser_Navigated;
            // Runs last because it needs the service URL and uses the browser as the owner of its
            // error box.
            this.refreshEvent();
        }

        void _ownerWebBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            ExecScript("window.isClient(true);");
        }

        void _ownerWebBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            ExecScript("window.isClient(true);");
        }


        private string GetConfigDirPath()
        {
            // Result is <base>\<ConfigFileDirName>\<EventId>, with 0 when no event is loaded; for
            // example, event 42 gives ...\<ConfigFileDirName>\42. The folder is created on demand
            // so later copies and writes have a target.
            var configBaseDirPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, $@"{ExtScreen.ConfigFileDirName}\{_currentEvent?.EventId ?? 0}");
            if (!Directory.Exists(configBaseDirPath))
            {
                Directory.CreateDirectory(configBaseDirPath);
            }
            return configBaseDirPath;
        }

        private string GetShowDirPath()
        {
            // Unlike the config folder this path does not include the event, so every event shares
            // it; that is why refreshEvent clears it on an event change.
            var htmlBaseDirPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"htmls\html");
            if (!Directory.Exists(htmlBaseDirPath))
            {
                Directory.CreateDirectory(htmlBaseDirPath);
            }
            return htmlBaseDirPath;
        }

        /// <summary>
        /// Both helpers combine a bare file name with the folder chosen by refreshEvent.
        /// </summary>
        private string GetConfigHtmlFullName(string fileName)
        {
            return Path.Combine(this._configDirPath, fileName);
        }

        private string GetShowHtmlFullName(string fileName)
        {
            return Path.Combine(this._showDirPath, fileName);
        }

        /// <summary>
        /// Returns false with style still null when style.bin is absent or deserializing it throws,
        /// so callers fall back to a default style.
        /// </summary>
        private bool TryLoadUsingStyle(out ExternalScreenStyle style)
        {
            style = null;
            if (File.Exists(this._showStyleConfigBinFullPath))
            {
                try
                {
                    style =
                        SerializeHelper.DesrializeFromBinFile<ExternalScreenStyle>(this
                            ._showStyleConfigBinFullPath);
                    return true;
                }
                catch
                {

                }
            }
            return false;
        }


        /// <summary>
        /// 上传背景图片，上传后自动替换默认的背景图片
        /// </summary>
        public string uploadBgImage()
        {
            // Retries the event fetch once; if it still fails, no dialog opens and only the file
            // name is returned.
            if (this._currentEvent == null)
            {
                this.refreshEvent();
            }
            if (this._currentEvent == null)
            {
                return ExtScreen.BgImageFileName;
            }

            // Title appends the browser size as the minimum resolution, e.g. 1920*1080.
            var dialog = new OpenFileDialog
            {
                Title = SignIn.Framework.Resource.SR.GetResource("请选择拓展屏背景图片jpg格式，200K以内，最低分辨率:") +
                        _ownerWebBrowser.Width.ToString() + "*" + _ownerWebBrowser.Height.ToString(),
                Filter = SignIn.Framework.Resource.SR.GetResource("图片文件|*.jpg")
            };

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Each copy is skipped when the chosen file already lies under that folder, since
                // it may be the destination itself; otherwise overwrite replaces the previous
                // background in both folders.
                if (!dialog.FileName.StartsWith(this._configDirPath))
                {
                    File.Copy(dialog.FileName, this._configBgImageFullPath, true);
                }

                if (!dialog.FileName.StartsWith(this._showDirPath))
                {
                    File.Copy(dialog.FileName, this._showBgImageFullPath, true);
                }

            }
            // Returns only the file name, the same on cancel as on success.
            return ExtScreen.BgImageFileName;
        }


        /// <summary>
        /// 获取背景图
        /// </summary>
        /// <returns></returns>
        public string getBgImage()
        {
            // Rebuilds the show copy on every call: delete, then copy from the config folder, or
            // when no config copy exists write the embedded bg resource to both folders so later
            // calls take the copy branch.
            if (File.Exists(this._showBgImageFullPath))
            {
                File.Delete(this._showBgImageFullPath);
            }


            //如果源文件中有，优先使用源文件,否则使用默认的
            if (File.Exists(this._configBgImageFullPath))
            {
                File.Copy(this._configBgImageFullPath, this._showBgImageFullPath, true);
            }
            else
            {
                var bmp = Properties.Resources.bg;
                bmp.Save(this._showBgImageFullPath);
                bmp.Save(this._configBgImageFullPath);
            }

            return ExtScreen.BgImageFileName;
        }

        /// <summary>
        /// 使用默认图片
        /// </summary>
        public string resetDefaultBgImage()
        {
            // Unlike getBgImage this also discards the config copy, so an uploaded background is
            // lost and both folders end up with the embedded default.
            if (File.Exists(this._showBgImageFullPath))
            {
                File.Delete(this._showBgImageFullPath);
            }

            if (File.Exists(this._configBgImageFullPath))
            {
                File.Delete(this._configBgImageFullPath);
            }

            var bmp = Properties.Resources.bg;
            bmp.Save(this._showBgImageFullPath);
            bmp.Save(this._configBgImageFullPath);

            return ExtScreen.BgImageFileName;
        }

        public void showWinMessage(string msg)
        {
            MessageBox.Show(msg);
        }

        public void refreshEvent()
        {
            // On a null result the error box is shown and the method returns early; the path
            // fields and _currentStyle stay as they were.
            _currentEvent = QDServiceHelper.GetEvent(0);
            if (_currentEvent == null)
            {
                MessageBox.Show(this._ownerWebBrowser, SignIn.Framework.Resource.SR.GetResource("获取会议信息失败，请检查配置！"), SignIn.Framework.Resource.SR.GetResource("错误"), MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            // The config folder depends on _currentEvent, which is why the paths are derived only
            // after the fetch above.
            _configDirPath = GetConfigDirPath();

            _showDirPath = GetShowDirPath();

            _showStyleConfigBinFullPath = Path.Combine(_showDirPath, @"style.bin");

            _welcomeFullPath = Path.Combine(_showDirPath, ExtScreen.WelcomeHtmlFileName);

            _signinFullPath = Path.Combine(_showDirPath, ExtScreen.SingleSignInHtmlFileName);

            _configBgImageFullPath = Path.Combine(this._configDirPath, ExtScreen.BgImageFileName);
            _showBgImageFullPath = Path.Combine(this._showDirPath, ExtScreen.BgImageFileName);

            ExternalScreenStyle style = null;
            bool isLoaded = this.TryLoadUsingStyle(out style);

            // Short-circuit keeps style.EventId from being read when loading failed. A missing
            // file or a style from another event means the show files are stale: saved EventId "7"
            // with current event 42 removes style.bin, the background and both pages from the show
            // folder. Event 42's config folder is untouched, so getBgImage and getHtmlByName
            // refill from it.
            if (!isLoaded || style.EventId != _currentEvent.EventId.ToString())
            {
                //删除相应文件，并使用默认样式

                File.Delete(this._showStyleConfigBinFullPath);

                File.Delete(this._showBgImageFullPath);

                File.Delete(this._welcomeFullPath);

                File.Delete(this._signinFullPath);

                // This default is not written to disk here; it exists only in _currentStyle.
                style = new ExternalScreenStyle
                {
                    EventId = _currentEvent.EventId.ToString(),
                    FileConfigName = SignIn.Framework.Resource.SR.GetResource("默认样式"),
                    Version = 1,
                    SystemSettingModel = ExternalScreenSystemSetting.GetDefaultNewSystemSetting()
                };
            }

            this._currentStyle = style;
        }

        /// <summary>
        /// 获取拓展主题需要显示的字段内容
        /// </summary>
        /// <returns></returns>
        public string getFields()
        {
            if (this._currentEvent == null)
            {
                this.refreshEvent();
            }
            // A null or empty field list both give "[]", so the page always receives a JSON array.
            if (this._currentEvent != null && this._currentEvent.Fields != null &&
                this._currentEvent.Fields.Any())
            {
                return JSONHelper.Serialize(this._currentEvent.Fields);
            }
            else
            {
                return "[]";
            }
        }

        public string getCurrentEvent()
        {
            if (this._currentEvent == null)
            {
                this.refreshEvent();
            }

            if (this._currentEvent != null)
            {
                return JSONHelper.Serialize(this._currentEvent);
            }

            // Empty string, not JSON, when no event could be fetched.
            return "";
        }

        /// <summary>
        /// Matched case-insensitively against the page's name argument; any other value, including
        /// null, selects the sign-in page.
        /// </summary>
        const string WelcomeScreenHtmlKeyName = "welcome";

        const string SignInScreenHtmlKeyName = "signin";

        /// <summary>
        /// 保存拓展屏欢迎界面和签到界面
        /// </summary>
        /// <param name="name"></param>
        /// <param name="html"></param>
        public void saveHtml(string name, string html)
        {
            // Only "welcome", in any case, maps to welcome.html; every other name writes
            // signin.html.
            var fileName =
                (WelcomeScreenHtmlKeyName.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                    ? "welcome.html"
                    : "signin.html";

            //删除原有的
            var showFullName = this.GetShowHtmlFullName(fileName);

            // Writes the show copy first and then the config copy with the same text. The show
            // copy is what getHtmlByName reads, and the config copy survives refreshEvent clearing
            // the show folder.
            if (File.Exists(showFullName))
            {
                File.Delete(showFullName);
            }

            using (var sw = new StreamWriter(showFullName))
            {
                sw.Write(html);
                sw.Flush();
            }

            //删除原有的
            var sourceFullName = this.GetConfigHtmlFullName(fileName);

            if (File.Exists(sourceFullName))
            {
                File.Delete(sourceFullName);
            }

            using (var sw = new StreamWriter(sourceFullName))
            {
                sw.Write(html);
                sw.Flush();
            }
        }

        /// <summary>
        /// 获取拓展屏主题HTML内容
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string getHtmlByName(string name)
        {
            var fileName =
                (WelcomeScreenHtmlKeyName.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                    ? ExtScreen.WelcomeHtmlFileName
                    : ExtScreen.SingleSignInHtmlFileName;

            // A missing show copy is first restored from the config copy, which is how pages
            // return after refreshEvent deleted them.
            var showFullName = this.GetShowHtmlFullName(fileName);
            if (!File.Exists(showFullName))
            {
                var sourceFullName = this.GetConfigHtmlFullName(fileName);
                if (File.Exists(sourceFullName))
                {
                    File.Copy(sourceFullName, showFullName);
                }
            }
            string html;
            if (File.Exists(showFullName))
            {
                //先获取文件流
                var htmlFile = new FileInfo(showFullName);
                using (var sr = new StreamReader(htmlFile.Open(FileMode.Open)))
                {
                    html = sr.ReadToEnd();
                }
            }
            else
            {
                // Empty string when neither copy exists.
                return "";
            }

            return html;
        }


        /// <summary>
        /// 检查是否需要保存
        /// </summary>
        /// <param name="name"></param>
        /// <param name="newHtml"></param>
        public bool checkNeedSave(string name, string newHtml)
        {
            //获取之前的html

            var oldHtml = getHtmlByName(name);

            // Case is ignored, so an edit that only changes letter case, e.g. Welcome to welcome,
            // reports no save needed. A missing page reads as "", so any non-empty html needs
            // saving.
            return !oldHtml.Equals(newHtml, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// 同步同一会议下其他客户端的样式
        /// </summary>
        public void syncStyle()
        {
            if (this._currentEvent == null)
            {
                this.refreshEvent();
            }
            if (this._currentEvent == null)
            {
                return;
            }
            // The form gets the same config folder and show-folder style.bin path that the other
            // methods read from.
            FrmSyncStyle sync = new FrmSyncStyle(this._currentEvent.EventId, this._configDirPath,
                this._showStyleConfigBinFullPath);
            sync.ShowDialog(this._ownerWebBrowser);
        }

        /// <summary>
        /// 上传拓展屏样式
        /// </summary>
        public void uploadStyle()
        {
            if (this._currentEvent == null)
            {
                this.refreshEvent();
            }
            if (this._currentEvent == null)
            {
                return;
            }
            ExternalScreenStyle style = null;
            // Unlike refreshEvent, this keeps a loaded style even when its EventId differs from
            // the current event; only a missing or unreadable file falls back to a default.
            bool isLoaded = this.TryLoadUsingStyle(out style);

            if (!isLoaded)
            {
                style = new ExternalScreenStyle
                {
                    EventId = _currentEvent.EventId.ToString(),
                    FileConfigName = SignIn.Framework.Resource.SR.GetResource("默认样式"),
                    Version = 1,
                    SystemSettingModel = ExternalScreenSystemSetting.GetDefaultNewSystemSetting()
                };
            }


            FrmUploadStyle upload = new FrmUploadStyle(style, this._configDirPath,
                this._showStyleConfigBinFullPath);
            upload.ShowDialog(this._ownerWebBrowser);
        }

        public void configSystemSetting()
        {
            // Passes the shared _currentStyle instance rather than rereading style.bin.
            FrmScreenSetting setting = new FrmScreenSetting(this._currentStyle);
            setting.ShowDialog(this._ownerWebBrowser);
        }

        /// <summary>
        /// 设置字体
        /// </summary>
        /// <returns></returns>
        public string setFontStyle(string fontFamily, string fontSize, string fontWeight, string fontStyle)
        {
            FontDialog dialog = new FontDialog();

            // The page's CSS values become a Font to preselect in the dialog. On cancel that
            // parsed font is returned, so the page still gets normalized values.
            Font sourceFont = this.GetFont(fontFamily, fontSize, fontWeight, fontStyle);

            dialog.Font = sourceFont;

            if (dialog.ShowDialog(this._ownerWebBrowser) == DialogResult.OK)
            {
                sourceFont = dialog.Font;
            }

            return this.GetFontJson(sourceFont);
        }

        private Font GetFont(string fontFamily, string fontSize, string fontWeight, string fontStyle)
        {
            // For a CSS family list only the first entry is kept, with quotes stripped; "\"Foo
            // Sans\", serif" becomes Foo Sans.
            if (fontFamily.Contains(","))
            {
                fontFamily =
                    fontFamily.Substring(0, fontFamily.IndexOf(",",
                        StringComparison.InvariantCultureIgnoreCase)).Replace("\"", "").Replace("'", "");
            }

            // The family name reported by the resolved font is used, not the raw input.
            var systemInstalledFonts = FontHelper.GetFontByName(fontFamily);

            var name = systemInstalledFonts.FontFamily.Name;
            var fontsize = 0.0f;

            var graphicsUnit = GraphicsUnit.Pixel;

            // The number before px or pt is parsed: "24px" gives 24 pixels and "12pt" gives 12
            // points. A missing, zero or negative number, or any other unit, leaves 0, which falls
            // back to 16 pixels.
            if (fontSize != null && fontSize.Contains("px"))
            {
                var size = fontSize.IndexOf("px", StringComparison.InvariantCultureIgnoreCase);
                float sizePanel;
                if (size > 0 && float.TryParse(fontSize.Substring(0, size), out sizePanel) && sizePanel > 0)
                {
                    fontsize = sizePanel;
                }
            }
            else if (fontSize != null && fontSize.Contains("pt"))
            {
                var size = fontSize.IndexOf("pt", StringComparison.InvariantCultureIgnoreCase);
                float sizePanel;
                if (size > 0 && float.TryParse(fontSize.Substring(0, size), out sizePanel) && sizePanel > 0)
                {
                    fontsize = sizePanel;
                    graphicsUnit = GraphicsUnit.Point;
                }
            }


            var style = FontStyle.Regular;

            int weight;

            // Numeric weights above 400, e.g. "700" or "600", set Bold. A keyword such as "bold"
            // is not numeric and stays regular.
            if (int.TryParse(fontWeight, out weight) && weight > 400)
            {
                style = style | FontStyle.Bold;
            }

            // Case-sensitive substring test, so only "italic" sets Italic; "oblique" stays
            // upright.
            if (!string.IsNullOrEmpty(fontStyle) && fontStyle.Contains("italic"))
            {
                style = style | FontStyle.Italic;
            }

            return new Font(name, fontsize > 0 ? fontsize : 16.0f, style, graphicsUnit);
        }

        /// <summary>
        /// 获取字体样式字符串
        /// </summary>
        /// <param name="font"></param>
        /// <returns></returns>
        private string GetFontJson(Font font)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{");

            // Size is always reported in points through SizeInPoints, so a 16px font on a 96 DPI
            // screen comes back as "12pt". Weight collapses to "700" or "400".
            sb.Append(string.Format("\"FontFamliy\":\"{0}\",", font.FontFamily.Name));
            sb.Append(string.Format("\"FontSize\":\"{0}pt\",", font.SizeInPoints));
            sb.Append(string.Format("\"FontWeight\":\"{0}\",", font.Bold ? "700" : "400"));
            sb.Append(string.Format("\"FontStyle\":\"{0}\"", font.Italic ? "italic" : "normal"));

            sb.Append("}");

            return sb.ToString();
        }

        /// <summary>
        /// 设置文字设置
        /// </summary>
        /// <param name="displayName"></param>
        /// <param name="align"></param>
        /// <param name="customTxt"></param>
        /// <returns></returns>
        public string setContentStyle(string displayName, string align, string customTxt)
        {
            // Non-empty custom text takes precedence over the display name as the dialog's
            // starting content.
            var content = string.IsNullOrEmpty(customTxt) ? displayName : customTxt;

            var alignStyle = GetContentAlignment(align);

            FrmContentStyle frm = new FrmContentStyle(content, alignStyle);

            frm.ShowDialog(_ownerWebBrowser);

            // Backslashes are escaped before quotes so the escapes just added are not doubled;
            // null content becomes an empty string.
            return "{\"Align\":\"" + GetHtmlAlignment(frm.Alignment) + "\",\"CustomText\":\"" + (frm.Content ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"}";
        }

        private ContentAlignment GetContentAlignment(string align)
        {
            // Only "left" and "right" map to side alignments; anything else, including null, is
            // centered. GetHtmlAlignment reverses this, so left, right and center survive a round
            // trip.
            switch (align)
            {
                case "left":
                    return ContentAlignment.MiddleLeft;
                case "right":
                    return ContentAlignment.MiddleRight;
                default:
                    return ContentAlignment.MiddleCenter;
            }
        }

        private string GetHtmlAlignment(ContentAlignment align)
        {
            switch (align)
            {
                case ContentAlignment.MiddleLeft:
                    return "left";
                case ContentAlignment.MiddleRight:
                    return "right";
                default:
                    return "center";
            }
        }

        /// <summary>
        /// 设置颜色配置
        /// </summary>
        /// <param name="oldColor"></param>
        /// <returns></returns>
        public string setForeColor(string oldColor)
        {
            // Accepts "rgb(226,230,18)" or a bare "226,230,18" in any case, and needs the first
            // three parts to be integers from 0 to 255. Otherwise, or on cancel, the input is
            // returned unchanged without a dialog, with null turned into "".
            oldColor = string.IsNullOrEmpty(oldColor) ? "" : oldColor;
            //226,230,18

            var colors = oldColor.ToUpper().Replace("RGB", "")
                .Replace("(", "")
                .Replace(")", "")
                .Split(new[]
                {
                    ","
                }, StringSplitOptions.RemoveEmptyEntries);

            int r, g, b;

            if (colors.Length >= 3 && int.TryParse(colors[0], out r) && int.TryParse(colors[1], out g) &&
                int.TryParse(colors[2], out b) && r >= 0 && r <= 255 && g >= 0 && g <= 255 && b >= 0 && b <= 255)
            {
                //如果读取成功 3个都是合法颜色 整数

                var color = Color.FromArgb(r, g, b);

                ColorDialog dialog = new ColorDialog
                {
                    FullOpen = true,
                    Color = color
                };

                var result = dialog.ShowDialog(_ownerWebBrowser);

                if (result == DialogResult.OK)
                {
                    var sc = dialog.Color;
                    // The result is always in the compact rgb(r,g,b) form, with no spaces.
                    return $"rgb({sc.R},{sc.G},{sc.B})";
                }
            }

            return oldColor;
        }

        /// <summary>
        /// 执行脚本
        /// </summary>
        /// <param name="script"></param>
        public void ExecScript(string script)
        {
            //调用权限应该是public的
            _ownerWebBrowser.Document.InvokeScript("eval", new[]
            {
                script
            });
        }

        /// <summary>
        /// Drives the page's engine object through ExecScript.
        /// </summary>
        public void GotoWelcomeEditModel()
        {
            this.ExecScript("engine.setEditMode(true);");
        }

        public void ShowSignInResult(string resultJoinJson, bool isRepeat)
        {
            // The JSON goes into a single-quoted JS literal, so backslashes are doubled before
            // quotes are escaped. isRepeat arrives in the page as the string "True" or "False",
            // not a JS boolean.
            var escapedJson = (resultJoinJson ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
            this.ExecScript("engine.showSignInResult('" + escapedJson + "','" + isRepeat.ToString() + "');");
        }
    }
}
