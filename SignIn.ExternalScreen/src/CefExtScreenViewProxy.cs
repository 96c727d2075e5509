/*
 * Connects the hosted web page of the external sign-in screen to the sign-in services: the page
 * calls the public methods, and the class answers with strings or JSON, or pushes script back
 * through ExecScript. The constructor loads the current event, then that event's style file and
 * templates, so `_currentEvent` and `_currentStyle` are set before any page call; the style's
 * SystemSettingModel supplies the texts, colors, switches and wait times used throughout. Code and
 * keyboard sign-ins run on BackgroundWorker threads through QDServiceHelper. Face frames go to a
 * lazily built identify engine whose completion event routes to a single-person or multi-person
 * handler, which signs in, suspends the engine and parks results under GUID keys for the page to
 * fetch once. GotoExternalScreen picks the template and decides between single-face and multi-face
 * mode, discarding the engine when the mode flips so the next use builds the other kind.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using SignIn.Cef;
using SignIn.Common;
using SignIn.Common.Extensions;
using SignIn.Components.BaseControls;
using SignIn.Entity;
using SignIn.ExternalScreen.Business;
using SignIn.ExternalScreen.Classes;
using SignIn.ExternalScreen.Constants;
using SignIn.ExternalScreen.Entites;
using SignIn.ExternalScreen.Services;
using SignIn.FaceIdentify;
using SignIn.FaceIdentify.Engines;
using SignIn.FaceIdentify.Extensions;
using SignIn.FaceIdentify.Model;
using SignIn.FaceIdentify.Model.Results;
using SignIn.Framework;
using SignIn.Framework.Constants;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.Helper.LanService;
using SignIn.Framework.Interface;
using SignIn.Framework.Monitors;
using SignIn.Presenters;
using SignIn.Framework.Resource;
using SignIn.Framework.Resource.EventImages;
using SignIn.OpenCV;

namespace SignIn.ExternalScreen
{
    /// <summary>
    /// Marks the type COM-visible; its public methods are the calls the page makes through the
    /// proxy registered under the name "signin" passed to the base constructor.
    /// </summary>
    [ComVisible(true)]
    public class CefExtScreenViewProxy : AbstractSupportLocalCookieCefJsProxy
    {
        #region pfields
        /// <summary>
        /// 当前屏幕类型
        /// </summary>
        private ScreenType _currentScreenType { get; set; }

        /// <summary>
        /// 是否为单人识别方案
        /// </summary>
        public bool IsSinglePersonFaceIdentify { get; set; }

        /// <summary>
        /// 当前会议
        /// </summary>
        private CLEvent _currentEvent;

        /// <summary>
        /// 当前签到点
        /// </summary>
        private CLSpot _activedSpot;

        /// <summary>
        /// 当前样式配置文件文件夹路径
        /// </summary>
        private string _configDirPath;

        /// <summary>
        /// 当前配置的配置文件绝对路径
        /// </summary>
        private string _styleConfigBinFullPath;

        /// <summary>
        /// 签到的配置文件名称
        /// </summary>
        private const string ConfigBinFileName = "setting.xml";

        /// <summary>
        /// 当前使用的样式
        /// </summary>
        private ExternalScreenStyle _currentStyle;

        /// <summary>
        /// 当前屏幕的容器容器
        /// </summary>
        private readonly UcCefWebScreen _ownerCefWebScreen;

        /// <summary>
        /// 模板所在的目录
        /// </summary>
        private readonly string _templateDirPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "htmls\\html\\template");


        /// <summary>
        /// 运行模板文件名功能类
        /// </summary>
        private TemplateFilePathManager _templateFilePathManager;

        /// <summary>
        /// 运行模板功能类
        /// </summary>
        private TemplateManager _templateManager;

        /// <summary>
        /// 扩展屏是否可以签到
        /// </summary>
        private bool _canExtScreenSignIn = false;

        /// <summary>
        /// 签到人数统计类
        /// </summary>
        private SignInJoinCounter _signInJoinCounter;
        #endregion

        #region 人脸识别属性

        /// <summary>
        /// Built on first use by GetDefaultFaceIdentityEngine, whose kind is fixed by
        /// IsSinglePersonFaceIdentify at that moment; ReleaseDefaultFaceIdentityEngine sets it back
        /// to null so the next use rebuilds it.
        /// </summary>
        private IFaceIdentifyEngine _defaultFaceIdentityEngine;

        /// <summary>
        /// Failed or empty identify results parked under a fresh GUID; the page receives only the
        /// id in a script call and pulls the result with GetFaceIdentityResult, which removes it,
        /// so each entry is read at most once.
        /// </summary>
        private readonly ConcurrentDictionary<string, FaceIdentifyResult> _faceIdentityResults = new ConcurrentDictionary<string, FaceIdentifyResult>();

        /// <summary>
        /// Holds either a face list (List&lt;PersonFace&gt;) or a multi-face result list
        /// (List&lt;SignInResultHtmlViewModel&gt;) under a GUID key; GetFaceIdentityTempData
        /// removes and serializes whichever is stored, so the page must know from the script call
        /// which kind it asked for.
        /// </summary>
        private readonly ConcurrentDictionary<string, object> _faceIdentityTempDictionary=new ConcurrentDictionary<string, object>();

        /// <summary>
        /// Switched by StartRecordIdentifyFailedImage and StopRecordIdentifyFailedImage;
        /// RecordIdentifyFailedImage writes frames to disk only while it is true.
        /// </summary>
        private bool _recordIdentifyFailedImage;

        #endregion

        #region 构造函数，加载connerPath

        /// <summary>
        /// The order is required: RefreshEvent must run first because both template managers read
        /// `_currentEvent`; if the event cannot be fetched, RefreshEvent throws and the proxy is
        /// never constructed.
        /// </summary>
        public CefExtScreenViewProxy(UcCefWebScreen webScreen)
            : base(webScreen.WebView, "signin", "")
        {
            RefreshEvent();
            _ownerCefWebScreen = webScreen;
            _templateManager = new TemplateManager(_currentEvent);
            _templateFilePathManager = new TemplateFilePathManager(_currentEvent.EventId);
            // Each network state change is forwarded to the page as
            // `viewContainer.networkStateChanged()` through DefaultMonitor_NetworkStateChanged.
            NetworkStatusMonitor.DefaultMonitor.NetworkStateChanged += DefaultMonitor_NetworkStateChanged;
            // Prepares the hint-tone player that PlaySound later uses for success, repeat and
            // failure tones.
            SignInHintToneEngine.DefaultHintToneManager.Init();
            // Starts in single-person face mode; GotoExternalScreen switches to multi-person only
            // for the CabinetsMultiFace screen type.
            IsSinglePersonFaceIdentify = true;
        }

        /// <summary>
        /// 刷新当前会议信息
        /// </summary>
        public void RefreshEvent()
        {
            // A null event is turned into an exception rather than left in place, because most
            // members dereference `_currentEvent` without checking it.
            _currentEvent = QDServiceHelper.GetEvent(0);
            if (_currentEvent == null)
                throw new SignInBaseException(SR.GetResource("获取会议信息失败，请检查配置！"), null);
            // The style is reloaded as well, since its folder and file path are derived from the
            // event id.
            RefreshUsingStyleFromLocal();
        }
        #endregion

        #region 页面初始化获取配置

        /// <summary>
        /// 刷新本地样式,有需要好用扩展样式类
        /// </summary>
        private void RefreshUsingStyleFromLocal()
        {
            // Sets both the config folder and the style file path that SaveHtml, SyncStyle,
            // UploadStyle and the setting setters write to.
            _configDirPath = GetConfigDirPath();
            _styleConfigBinFullPath = Path.Combine(_configDirPath, ConfigBinFileName);

            ExternalScreenStyle currentStyle;
            // When no readable style file exists, a default style with version 1 is built in
            // memory; it reaches disk only when a later save call writes it.
            if (!EventScreenStyleManager.TryLoadStyleFromLocal(_styleConfigBinFullPath, out currentStyle))
            {
                currentStyle = new ExternalScreenStyle
                {
                    EventId = _currentEvent.EventId.ToString(),
                    FileConfigName = SR.GetResource("默认样式"),
                    Version = 1,
                    SystemSettingModel = ExternalScreenSystemSetting.GetDefaultNewSystemSetting()
                };
            }
            _currentStyle = currentStyle;
            // With no name given, every screen type's template is copied into the config folder
            // when it is not already there.
            ReleaseSystemTemplete();
        }

        private string GetConfigDirPath()
        {
            // For event id 1024 this yields `<BaseDirectory><ConfigFileDirName>\1024`; the folder
            // is created on first need so later writes into it do not fail.
            string configDirPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Builtin.ExtScreen.ConfigFileDirName + "\\" + _currentEvent.EventId);
            if (!Directory.Exists(configDirPath))
            {
                Directory.CreateDirectory(configDirPath);
            }
            return configDirPath;
        }

        /// <summary>
        /// Performs no containment check itself; GetHtmlByName and SaveHtml run
        /// IsPathInsideDirectory on the result before touching the file.
        /// </summary>
        private string GetConfigHtmlFullPath(string fileName)
        {
            return Path.Combine(_configDirPath, fileName);
        }

        /// <summary>
        /// Both paths are normalized with GetFullPath, so segments such as `..\` are resolved
        /// before the prefix test and a name that climbs out of the folder is rejected.
        /// </summary>
        private static bool IsPathInsideDirectory(string path, string baseDir)
        {
            string fullPath = Path.GetFullPath(path);
            string root = Path.GetFullPath(baseDir);
            // Appending the separator keeps a sibling folder from matching: with base `C:\cfg\12`,
            // the path `C:\cfg\123\a.html` does not start with `C:\cfg\12\`. The folder path
            // itself also fails, which is why an empty name is rejected by callers.
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            // Compared ordinally and ignoring case, in line with Windows file-system behavior.
            return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 释放系统模板文件
        /// </summary>
        /// <param name="tempName">模板名称</param>
        private void ReleaseSystemTemplete(string tempName = null)
        {
            // A single named file is copied on demand, as GetHtmlByName does when one template is
            // missing.
            if (!string.IsNullOrEmpty(tempName))
            {
                CheckAndReleaseFileFromSystemResource(tempName);
                return;
            }
            foreach (var screenType in Builtin.ExtScreen.ScreenTypes.AllScreenTypes)
            {
                // Screen type names are turned into file names with the configured extension
                // before copying.
                string tname = GetSaveFileRealName(screenType);
                CheckAndReleaseFileFromSystemResource(tname);
            }
        }
        /// <summary>
        /// Copies a template from the application template folder into the event config folder only
        /// when the target is absent, so a file the user has edited is never replaced; a missing
        /// source is skipped silently and any I/O error is logged instead of thrown.
        /// </summary>
        private void CheckAndReleaseFileFromSystemResource(string fileName)
        {
            string file = Path.Combine(_configDirPath, fileName);
            if (!File.Exists(file))
            {
                string path = System.IO.Path.GetDirectoryName(file);
                try
                {
                    if (!string.IsNullOrEmpty(path))
                    {
                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                        }
                        string memFileName = Path.Combine(_templateDirPath, fileName);
                        if (File.Exists(memFileName))
                        {
                            // The overwrite flag only matters if the file appears between the
                            // existence check and the copy.
                            File.Copy(memFileName, file, true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(new Exception(SR.GetResource("释放系统文件") + fileName + SR.GetResource("失败！"), ex));
                }
            }
        }

        #endregion

        /// <summary>
        /// 把路径转换为相对路径
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private string GetRelativePath(string path)
        {
            // Turns an absolute path under the application folder into a page-relative URL by a
            // plain, case-sensitive text removal of BaseDirectory. Example: base `C:\app\` and
            // `C:\app\cfg\12\bg.jpg` give `../../cfg/12/bg.jpg`; a path outside the base keeps its
            // drive prefix. GetImageData reverses this by stripping `../../`.
            if (!string.IsNullOrWhiteSpace(path))
            {
                string baseDir = path.Replace(AppDomain.CurrentDomain.BaseDirectory, "");
                baseDir = baseDir.Replace("\\", "/");
                return string.Format("../../{0}", baseDir);
            }
            // Null, empty or whitespace input yields an empty string, which the page treats as no
            // image.
            return "";
        }

        /// <summary>
        /// 处理从网页上传背景图
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="fileData"></param>
        /// <returns></returns>
        public string UploadBgImage(string filename, string fileData)
        {
            // Expects a data URL such as `data:image/png;base64,AAAA`; only the text after the
            // first comma is decoded, and input without a comma returns an empty string.
            try
            {
                var imgbase64Arr = fileData.Split(',');
                if (imgbase64Arr.Length <= 1)
                {
                    return "";
                }
                byte[] bytes = Convert.FromBase64String(imgbase64Arr[1]);
                // Loading the bytes into a Bitmap rejects data that is not an image, and that
                // failure goes to the catch below.
                var img = new Bitmap(new MemoryStream(bytes));
                // A GUID name with the uploaded file's extension keeps uploads from overwriting
                // each other; only the extension of the given name is used.
                string fileName = Guid.NewGuid().ToString("N") + Path.GetExtension(filename);
                fileName = Path.Combine(_configDirPath, fileName);
                img.Save(fileName);
                return GetRelativePath(fileName);
            }
            catch
            {
                // Any decode, image or save failure is reported to the page as an empty string
                // instead of an exception.
                return "";
            }
        }

        /// <summary>
        /// 恢复成默认背景图片
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string ResetDefaultBgImage(string name)
        {
            // A name without an extension gets `.jpg`, e.g. `bg1` becomes `<config
            // folder>\bg1.jpg`; the containment check runs after this so the final name is the one
            // tested.
            string configFilePath = Path.Combine(_configDirPath, name);
            if (string.IsNullOrEmpty(Path.GetExtension(configFilePath)))
            {
                configFilePath += ".jpg";
            }
            if (!IsPathInsideDirectory(configFilePath, _configDirPath))
            {
                return "";
            }
            try
            {
                // Unlike ResetCardScreenBgImage, the resource is released on every call, not only
                // when the file is missing; a failure is logged and the relative path is still
                // returned.
                ExtScreenHelper.ReleaseSystemResouce("bg", configFilePath);
            }
            catch (Exception ex)
            {
                Logger.Error<CefExtScreenViewProxy>(SR.GetResource("释放系统文件") + name + SR.GetResource("出错！"), ex);
            }
            return GetRelativePath(configFilePath);
        }

        /// <summary>
        /// Restores the card screen background under the fixed name `defaultCardBg.png`, releasing
        /// it only when the file does not already exist, and returns its page-relative path even if
        /// the release failed.
        /// </summary>
        public string ResetCardScreenBgImage()
        {
            string configFilePath = Path.Combine(_configDirPath, "defaultCardBg.png");
            try
            {
                if (!File.Exists(configFilePath))
                {
                    ExtScreenHelper.ReleaseSystemResouce("defaultCardBg", configFilePath);
                }
            }
            catch (Exception ex)
            {
                Logger.Error<CefExtScreenViewProxy>(SR.GetResource("释放系统文件") + "defaultCardBg.png" + SR.GetResource("出错！"), ex);
            }
            return GetRelativePath(configFilePath);
        }

        #region 样式功能

        /// <summary>
        /// Sends the page only the fields the event's permissions allow it to display.
        /// </summary>
        public string GetFields()
        {
            return JSONHelper.Serialize(GetAuthorizedFields());
        }

        /// <summary>
        /// 获取当前有权限的字段
        /// </summary>
        /// <returns></returns>
        private List<CLEventUserJoinField> GetAuthorizedFields()
        {
            // With no permission list every event field is returned; otherwise only fields marked
            // IsDisplay remain, plus hidden companion fields.
            var fields = GetEventFields();
            //根据权限选择
            if (_currentEvent != null && _currentEvent.EventFiledsPermissions != null && _currentEvent.EventFiledsPermissions.Any())
            {
                fields = fields.Where(t => _currentEvent.EventFiledsPermissions.Any(x => (t.FieldName == x.FieldName && x.IsDisplay))).ToList();
                // A visible category name pulls in the category id field as well, e.g. permissions
                // showing JoinCateName yield that field and JoinCateId, each added at most once.
                if (_currentEvent.EventFiledsPermissions.Any(t => t.FieldName == CLEventUserJoinField.JoinCateNameField.FieldName && t.IsDisplay))
                {
                    if (fields.All(t => t.FieldName != CLEventUserJoinField.JoinCateIdField.FieldName))
                    {
                        fields.Add(CLEventUserJoinField.JoinCateIdField);
                    }
                }
                // A visible ticket title pulls in the ticket id and ticket price fields, each
                // added only if not already in the list.
                if (_currentEvent.EventFiledsPermissions.Any(t => t.FieldName == CLEventUserJoinField.TicketTitleField.FieldName && t.IsDisplay))
                {
                    if (fields.All(t => t.FieldName != CLEventUserJoinField.TicketIdField.FieldName))
                    {
                        fields.Add(CLEventUserJoinField.TicketIdField);
                    }
                    if (fields.All(t => t.FieldName != CLEventUserJoinField.TicketPriceField.FieldName))
                    {
                        fields.Add(CLEventUserJoinField.TicketPriceField);
                    }
                }
            }
            return fields;
        }

        /// <summary>
        /// 获取没有权限的字段
        /// 目前主要用户不显示
        /// </summary>
        /// <returns></returns>
        private List<CLEventUserJoinField> GetUnauthorizedFields()
        {
            // Mirror of GetAuthorizedFields for fields marked not to display, with the same
            // companion rules; with no permission list the result is empty, so nothing is hidden.
            if (_currentEvent != null && _currentEvent.EventFiledsPermissions != null && _currentEvent.EventFiledsPermissions.Any())
            {
                var fields = GetEventFields();
                fields = fields.Where(t => _currentEvent.EventFiledsPermissions.Any(x => t.FieldName == x.FieldName && x.IsDisplay == false)).ToList();
                if (_currentEvent.EventFiledsPermissions.Any(t => t.FieldName == CLEventUserJoinField.JoinCateNameField.FieldName && t.IsDisplay == false))
                {
                    if (fields.All(t => t.FieldName != CLEventUserJoinField.JoinCateIdField.FieldName))
                    {
                        fields.Add(CLEventUserJoinField.JoinCateIdField);
                    }
                }
                if (_currentEvent.EventFiledsPermissions.Any(t => t.FieldName == CLEventUserJoinField.TicketTitleField.FieldName && t.IsDisplay == false))
                {
                    if (fields.All(t => t.FieldName != CLEventUserJoinField.TicketIdField.FieldName))
                    {
                        fields.Add(CLEventUserJoinField.TicketIdField);
                    }
                    if (fields.All(t => t.FieldName != CLEventUserJoinField.TicketPriceField.FieldName))
                    {
                        fields.Add(CLEventUserJoinField.TicketPriceField);
                    }
                }
                return fields;
            }
            return new List<CLEventUserJoinField>();
        }

        /// <summary>
        /// 获取本会议所填的字段
        /// </summary>
        /// <returns></returns>
        private List<CLEventUserJoinField> GetEventFields()
        {
            // Returns an empty list when the event has no fields, so callers never get null.
            var fields = new List<CLEventUserJoinField>();
            if (_currentEvent == null)
            {
                // Reloads the event if it has been cleared; RefreshEvent throws when the service
                // returns none.
                RefreshEvent();
            }
            if (_currentEvent != null && _currentEvent.Fields != null && _currentEvent.Fields.Any())
            {
                // The returned field objects are changed in place, so the renamed IsSignIn display
                // name is what any holder of these objects sees.
                var jFields = _currentEvent.GetCurrentFields(0, true);
                CLEventUserJoinField isSignInField = jFields.FirstOrDefault(t => t.FieldName == "IsSignIn");
                if (isSignInField != null)
                {
                    isSignInField.DisplayName = SR.GetResource("签到状态");
                }
                fields.AddRange(jFields);
            }
            return fields;
        }

        /// <summary>
        /// Returns the event as JSON, reloading it first if needed; the empty-string branch is
        /// reached only if `_currentEvent` is still null.
        /// </summary>
        public string GetCurrentEvent()
        {
            if (_currentEvent == null)
            {
                RefreshEvent();
            }
            if (_currentEvent != null)
            {
                return JSONHelper.Serialize(_currentEvent);
            }
            return "";
        }

        /// <summary>
        /// Maps a screen name to its stored HTML file, refusing names that resolve outside the
        /// config folder; a missing file is first restored from the system template, then read and
        /// passed through ReplaceHtmlContent. Returns an empty string when the path is rejected or
        /// the file still does not exist.
        /// </summary>
        public string GetHtmlByName(string name)
        {
            var tname = GetSaveFileRealName(name);
            string htmlpath = GetConfigHtmlFullPath(tname);
            if (!IsPathInsideDirectory(htmlpath, _configDirPath))
            {
                return "";
            }
            //如果在这个地址当前用的模板文件不存在，则新建文件
            if (!File.Exists(htmlpath))
            {
                ReleaseSystemTemplete(tname);
            }
            if (File.Exists(htmlpath))
            {
                var info = new FileInfo(htmlpath);
                using (var sr = new StreamReader(info.Open(FileMode.Open)))
                {
                    var html = sr.ReadToEnd();
                    html = ReplaceHtmlContent(html);
                    return html;
                }
            }
            return "";
        }

        /// <summary>
        /// 替换配置资源文件目录
        /// 2016-11-24
        /// 由于配置资源文件目录更改为ExternalScreenConfig,故需要此处兼容
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        private string ReplaceHtmlContent(string content)
        {
            // Rewrites resource folders of the form `ExternalScreenConfigsV` plus exactly three
            // digits to the current folder name, e.g. `ExternalScreenConfigsV102/12/bg.jpg`
            // becomes `<ConfigFileDirName>/12/bg.jpg`; the IndexOf test skips the regex when the
            // marker is absent.
            if (!string.IsNullOrEmpty(content) && content.IndexOf("ExternalScreenConfigsV") > -1)
            {
                content = Regex.Replace(content, "ExternalScreenConfigsV\\d{3}", Builtin.ExtScreen.ConfigFileDirName);
            }
            return content;
        }

        /// <summary>
        /// Writes the page's HTML for a screen name into the config folder, silently ignoring names
        /// that resolve outside it, and then also saves the current style file so both stay in
        /// step.
        /// </summary>
        public void SaveHtml(string name, string html)
        {
            var tname = GetSaveFileRealName(name);
            string htmlpath = GetConfigHtmlFullPath(tname);
            if (!IsPathInsideDirectory(htmlpath, _configDirPath))
            {
                return;
            }
            // The old file is deleted first so the StreamWriter starts from an empty file.
            if (File.Exists(htmlpath))
            {
                File.Delete(htmlpath);
            }
            using (var sw = new StreamWriter(htmlpath))
            {
                sw.Write(html);
                sw.Flush();
            }
            EventScreenStyleManager.SaveStyleToLocal(_currentStyle, _styleConfigBinFullPath);
        }

        /// <summary>
        /// 根据类型获取真实的文件名
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private string GetSaveFileRealName(string type)
        {
            // An empty type yields an empty name, whose combined path is the folder itself and is
            // then rejected by IsPathInsideDirectory.
            if (string.IsNullOrEmpty(type))
                return "";
            // The name is upper-cased before the suffix test, so the extension constant is matched
            // against upper-case text; a name lacking it gets the constant appended.
            if (!type.ToUpper().EndsWith(Builtin.ExtScreen.DefaultConfigFileExtension))
            {
                return type + Builtin.ExtScreen.DefaultConfigFileExtension;
            }
            return type;
        }

        /// <summary>
        /// Compares ignoring case, so an edit that only changes letter case counts as no change;
        /// GetHtmlByName may restore the template file as a side effect, and the stored HTML is
        /// compared after its folder names are rewritten.
        /// </summary>
        public bool CheckNeedSave(string name, string newHtml)
        {
            var oldHtml = GetHtmlByName(name);
            return !oldHtml.Equals(newHtml, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// 同步样式
        /// </summary>
        public bool SyncStyle()
        {
            // On OK the style is reloaded from the same file path the dialog was given, which also
            // refreshes `_configDirPath` and restores any missing templates.
            FrmSyncStyle frm = new FrmSyncStyle(_currentEvent.EventId, _configDirPath, _styleConfigBinFullPath);
            if (frm.ShowDialog(_ownerCefWebScreen) == DialogResult.OK)
            {
                RefreshUsingStyleFromLocal();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 上传，
        /// </summary>
        public void UploadStyle()
        {
            // Opens the upload dialog with the current style and paths; its result is not used.
            FrmUploadStyle frm = new FrmUploadStyle(_currentStyle, _configDirPath, _styleConfigBinFullPath);
            frm.ShowDialog(_ownerCefWebScreen);
        }

        /// <summary>
        /// 系统设置
        /// </summary>
        public bool ConfigSystemSetting()
        {
            // The dialog receives the live style object; the style file is written only when the
            // dialog returns OK, and the result is reported to the page.
            var frm = new FrmScreenSetting(_currentStyle);

            bool isSuccess = frm.ShowDialog(_ownerCefWebScreen) == DialogResult.OK;
            if (isSuccess)
            {
                EventScreenStyleManager.SaveStyleToLocal(_currentStyle, _styleConfigBinFullPath);
            }
            return isSuccess;
        }
        #endregion

        #region 修改样式互动
        /// <summary>
        /// Opens a font dialog preset from the page's CSS values and returns JSON for the chosen
        /// font, or for the preset font when the dialog is cancelled.
        /// </summary>
        public string SetFontStyle(string fontFamily, string fontSize, string fontWeight, string fontStyle)
        {
            var dialog = new FontDialog { Font = GetFont(fontFamily, fontSize, fontWeight, fontStyle) };
            if (dialog.ShowDialog(_ownerCefWebScreen) == DialogResult.OK)
            {
                var selFont = dialog.Font;
                return GetFontJson(selFont);
            }
            return GetFontJson(dialog.Font);
        }

        private Font GetFont(string fontFamily, string fontSize, string fontWeight, string fontStyle)
        {
            // Only the first family of a CSS list is kept, with quotes removed: `'Foo Sans',
            // serif` becomes `Foo Sans`.
            if (fontFamily.Contains(","))
            {
                fontFamily = fontFamily.Substring(0, fontFamily.IndexOf(",", StringComparison.InvariantCultureIgnoreCase)).Replace("\"", "").Replace("'", "");
            }
            // FontHelper resolves the name to an installed family, and that family's name is what
            // the Font is built with.
            string tempFamliy = FontHelper.GetFontByName(fontFamily).FontFamily.Name;//保险起见，在获取一次新的字体名称

            float emSize = 0;
            GraphicsUnit unit = GraphicsUnit.Pixel;
            // `24px` gives 24 in pixel units and `18pt` gives 18 in points; any other, unparsable
            // or non-positive size leaves emSize at 0, which becomes 16 pixels below.
            if (fontSize.Contains("px"))
            {
                int index = fontSize.IndexOf("px", StringComparison.InvariantCultureIgnoreCase);
                float tempSize;
                if (index > 0 && float.TryParse(fontSize.Substring(0, index), out tempSize) && tempSize > 0)
                {
                    emSize = tempSize;
                }
            }
            else if (fontSize.Contains("pt"))
            {
                int index = fontSize.IndexOf("pt", StringComparison.InvariantCultureIgnoreCase);
                float tempSize;
                if (index > 0 && float.TryParse(fontSize.Substring(0, index), out tempSize) && tempSize > 0)
                {
                    emSize = tempSize;
                    unit = GraphicsUnit.Point;
                }
            }
            FontStyle sty = FontStyle.Regular;
            int weight;
            // Bold is taken from `bold` or from a numeric weight above 400, so `600` is bold and
            // `400` is regular.
            if (string.Format("{0}", fontWeight).ToLower() == "bold" || (int.TryParse(fontWeight, out weight) && weight > 400))
            {
                sty = sty | FontStyle.Bold;
            }
            if (!string.IsNullOrEmpty(fontStyle) && fontStyle.Contains("italic"))
            {
                sty = sty | FontStyle.Italic;
            }
            return new Font(tempFamliy, emSize > 0 ? emSize : 16, sty, unit);
        }

        /// <summary>
        /// Builds the JSON by hand; the key spelled `FontFamliy` is what the page reads. The size
        /// is reported in points, so a 24px font on a 96 DPI screen is reported as `18pt`.
        /// </summary>
        private string GetFontJson(Font font)
        {
            var sb = new StringBuilder();
            sb.Append("{");
            sb.Append(string.Format("\"FontFamliy\":\"{0}\",", font.FontFamily.Name));
            sb.Append(string.Format("\"FontSize\":\"{0}pt\",", font.SizeInPoints));
            sb.Append(string.Format("\"FontWeight\":\"{0}\",", font.Bold ? 700 : 400));
            sb.Append(string.Format("\"FontStyle\":\"{0}\"", font.Italic ? "italic" : "normal"));
            sb.Append("}");
            return sb.ToString();
        }

        /// <summary>
        /// Opens the content dialog with the custom text, falling back to the display name, and
        /// returns alignment as both its number and its enum name plus the text JSON-escaped by
        /// JsonConvert.ToString.
        /// </summary>
        public string SetContentStyle(string displayName, string customTxt, string align)
        {
            var content = string.IsNullOrEmpty(customTxt) ? displayName : customTxt;
            content = string.IsNullOrEmpty(content) ? "" : content.Trim();
            ContentAlignment malign = GetContentAlignment(align);
            var dialog = new FrmContentStyle(content, malign);
            if (dialog.ShowDialog(_ownerCefWebScreen) == DialogResult.OK)
            {
                return "{\"Align\":\"" + (int)dialog.Alignment + "\",\"AlignName\":\"" + dialog.Alignment + "\",\"CustomText\":" + JsonConvert.ToString(dialog.Content) + "}";
            }
            // On cancel the incoming align string is echoed unchanged in both fields, together
            // with the trimmed text.
            return "{\"Align\":\"" + align + "\",\"AlignName\":\"" + align + "\",\"CustomText\":" + JsonConvert.ToString(content) + "}";
        }

        /// <summary>
        /// Only defined ContentAlignment values are accepted; these are single flags such as 1, 2,
        /// 4 up to 1024, so `3` or `abc` falls back to MiddleCenter.
        /// </summary>
        private ContentAlignment GetContentAlignment(string align)
        {
            int alignValue;
            if (int.TryParse(align, out alignValue) && Enum.IsDefined(typeof(ContentAlignment), alignValue))
            {
                return (ContentAlignment)alignValue;
            }
            return ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// Accepts `rgb(r,g,b)`, `rgba(r,g,b,a)` or `#hex`, opens a color dialog preset to that
        /// color and returns the choice as `rgb(r,g,b)`; an unparsable value or a cancelled dialog
        /// returns the input unchanged.
        /// </summary>
        public string SetForeColor(string oldColor)
        {
            oldColor = string.IsNullOrEmpty(oldColor) ? "" : oldColor;
            var arrStr = oldColor.ToUpper().Replace("RGBA", "").Replace("RGB", "").Replace("(", "").Replace(")", "").
                Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            // For a hex value the parts from the text split are replaced by the parsed red, green
            // and blue components.
            if (oldColor.StartsWith("#"))
            {
                Color hexColor = ColorTranslator.FromHtml(oldColor);
                arrStr = new[] { hexColor.R.ToString(), hexColor.G.ToString(), hexColor.B.ToString() };
            }
            int r, g, b;
            if (arrStr.Length >= 3 && int.TryParse(arrStr[0], out r) && int.TryParse(arrStr[1], out g) && int.TryParse(arrStr[2], out b) &&
                r >= 0 && r <= 255 && g >= 0 && g <= 255 && b >= 0 && b <= 255)
            {
                Color defaultColor = Color.FromArgb(r, g, b);
                int alpha;
                // Alpha is used only when it parses as an integer from 0 to 100, so
                // `rgba(10,20,30,0.5)` is preset as opaque; the returned string never carries
                // alpha.
                if (arrStr.Length > 3 && int.TryParse(arrStr[3], out alpha) && alpha >= 0 && alpha <= 100)
                {
                    defaultColor = Color.FromArgb(alpha, r, g, b);
                }
                var dialog = new ColorDialog { FullOpen = true, Color = defaultColor };
                if (dialog.ShowDialog(_ownerCefWebScreen) == DialogResult.OK)
                {
                    Color color = dialog.Color;
                    return string.Format("rgb({0},{1},{2})", color.R, color.G, color.B);
                }
            }
            return oldColor;
        }

        /// <summary>
        /// 获取换行处理后的内容
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        private string GetHtmlContent(string content)
        {
            // Turns stored multi-line setting text into HTML: line breaks become `<br />` and tabs
            // or lone carriage returns become two `&nbsp`; `\r\t` is replaced before `\t` and `\r`
            // so that pair produces a single gap.
            if (string.IsNullOrEmpty(content))
                return "";
            return content.Replace(KeyChars.EnterNewLine, "<br />").Replace(KeyChars.NewLine, "<br />").Replace("\r\t", "&nbsp&nbsp").Replace("\t", "&nbsp&nbsp").Replace("\r", "&nbsp&nbsp");
        }

        /// <summary>
        /// 执行脚本内容
        /// </summary>
        /// <param name="script"></param>
        public override void ExecScript(string script)
        {
            // Runs the script through the owner control's SafeRunMethod and logs any exception, so
            // callers on worker threads and engine callbacks are not interrupted by script errors.
            // Calls that use `WebView.ExecScript` directly bypass this wrapper.
            _ownerCefWebScreen.SafeRunMethod(delegate
             {
                 try
                 {
                     base.ExecScript(script);
                 }
                 catch (Exception ex)
                 {
                     Logger.Error(ex);
                 }
             });
        }
        #endregion

        #region 扩展屏签到

        /// <summary>
        /// This group of getters reads the keyboard and scan-code texts and colors from the current
        /// style; colors go through ColorTranslator.ToHtml, which gives `#RRGGBB` or a known color
        /// name such as `Red`.
        /// </summary>
        public string GetKeyboardSignInTitle()
        {
            return GetHtmlContent(_currentStyle.SystemSettingModel.KeyboardSignInTitle);
        }

        public string GetKeyboardSignInTitleHtmlForeColor()
        {
            return ColorTranslator.ToHtml(_currentStyle.SystemSettingModel.KeyboardSignInTitleForeColor);
        }

        public string GetKeyboardSignInNotice()
        {
            return GetHtmlContent(_currentStyle.SystemSettingModel.KeyboardSignInNotice);
        }

        public string GetKeyboardSignInNoticeHtmlForeColor()
        {
            return ColorTranslator.ToHtml(_currentStyle.SystemSettingModel.KeyboardSignInNoticeForeColor);
        }

        public string GetScanCodeSignInTitle()
        {
            return GetHtmlContent(_currentStyle.SystemSettingModel.ScanCodeSignInTitle);
        }

        public string GetScanCodeSignInTitleHtmlForeColor()
        {
            return ColorTranslator.ToHtml(_currentStyle.SystemSettingModel.ScanCodeSignInTitleForeColor);
        }

        public string GetScanCodeSignInNotice()
        {
            return GetHtmlContent(_currentStyle.SystemSettingModel.ScanCodeSignInNotice);
        }

        public string GetScanCodeSignInNoticeHtmlForeColor()
        {
            return ColorTranslator.ToHtml(_currentStyle.SystemSettingModel.ScanCodeSignInNoticeForeColor);
        }

        /// <summary>
        /// Application.Exit ends the whole application, not just this screen.
        /// </summary>
        public void CloseScreen()
        {
            Application.Exit();
        }

        /// <summary>
        /// Builds a new service object on every call and returns its count as JSON.
        /// </summary>
        public string GetCount()
        {
            CardScreenServices services = new CardScreenServices();
            return JSONHelper.Serialize(services.GetSignInJoinCount());
        }

        public string GetLastN(int lastN)
        {
            CardScreenServices services = new CardScreenServices();
            return JSONHelper.Serialize(services.GetLastNSignInJoins(lastN));
        }

        public bool VerifyPassword(string pwd)
        {
            return QDServiceHelper.VerifyPassword(pwd);
        }

        /// <summary>
        /// Spots are refreshed from the sign-in handler and recycled ones are dropped; Total is set
        /// to the number that remain.
        /// </summary>
        public string GetSpots()
        {
            var warped = new ServiceResponse<List<CLSpot>>()
            {
                Data = SignInHandler.DefaultSignInHandler.Instance.RefreshSpots().Where(t => t.IsRecycled == false).ToList(),
                Success = true
            };
            warped.Total = warped.Data.Count;
            return JSONHelper.Serialize(warped);
        }

        #region 人证签到

        /// <summary>
        /// Wraps the event's WeChat-style sign-in spots in a success response whose Total equals
        /// the list length.
        /// </summary>
        public string GetWxSpots()
        {
            var warped = new ServiceResponse<List<WxSignInSpot>>()
            {
                Data = QDServiceHelper.GetWxSignInSpots(_currentEvent.EventId),
                Success = true
            };
            warped.Total = warped.Data.Count;
            return JSONHelper.Serialize(warped);
        }

        /// <summary>
        /// Only a positive numeric spot id is sent to the service; `0`, `-1` or `abc` return
        /// Success false with an error message and no data.
        /// </summary>
        public string GetOrCreateWxSpots(string spotId)
        {
            var warped = new ServiceResponse<List<WxSignInSpot>>();
            long tspotId;
            if (long.TryParse(spotId, out tspotId) && tspotId > 0)
            {
                warped.Data = QDServiceHelper.GetOrCreateWxSignInSpots(_currentEvent.EventId, tspotId);
                warped.Success = true;
                warped.Total = warped.Data.Count;
            }
            else
            {
                warped.Success = false;
                warped.Msg = SR.GetResource("无效的签到点Id");
            }
            return JSONHelper.Serialize(warped);
        }

        /// <summary>
        /// Returns an empty string on success and a message otherwise; a null service result is
        /// reported with the text asking to check the meeting assistant, and both ids must be
        /// positive numbers.
        /// </summary>
        public string SaveWxSignInSpotBound(string spotId, string wxSpotId)
        {
            long tspotId;
            long twxSpotId;
            if (long.TryParse(spotId, out tspotId) && tspotId > 0
                && long.TryParse(wxSpotId, out twxSpotId) && twxSpotId > 0)
            {
                var actionResult = QDServiceHelper.SaveWxSignInSpotBound(_currentEvent.EventId, tspotId, twxSpotId);
                if (actionResult == null)
                {
                    return SR.GetResource("保存失败，请检查会议助手是否已经关闭！");
                }
                if (!string.IsNullOrEmpty(actionResult.msg))
                    return actionResult.msg;
                return "";
            }
            return SR.GetResource("传入的参数无效！");
        }

        #endregion

        /// <summary>
        /// Reacts only to a real spot change: ids 5 and 5 or null and null leave everything as is,
        /// while null versus a spot, or ids 5 versus 7, enable or disable extension screen sign-in
        /// and move the counter to the new spot.
        /// </summary>
        public void RefreshActiveSpot(CLSpot spot)
        {
            bool isNotEqual = (_activedSpot != null || spot != null)
                  && (spot == null || _activedSpot == null || spot.SpotId != _activedSpot.SpotId);

            _activedSpot = spot;
            if (isNotEqual)
            {
                // Sign-in on this screen is allowed exactly when a spot is active after the
                // change.
                _canExtScreenSignIn = (_activedSpot != null);
                if (_signInJoinCounter != null)
                {
                    _signInJoinCounter.ChangeSpot(_activedSpot == null ? null : (long?)_activedSpot.SpotId);
                }
            }
        }

        public string GetWxSpotUrlQrPath()
        {
            // The active spot is fetched from the service only when none is cached.
            if (_activedSpot == null)
            {
                _activedSpot = QDServiceHelper.GetActivedSpot(_currentEvent.EventId);
            }
            if (_activedSpot != null && !string.IsNullOrEmpty(_activedSpot.WxSignInUrl))
            {
                // The image is named by the MD5 of the URL, so each URL's QR code is generated
                // once at 200 pixels and reused on later calls.
                string fileName = Security.GetMd5(_activedSpot.WxSignInUrl) + ".jpg";
                string currFilePath = Path.Combine(_configDirPath, fileName);
                if (!File.Exists(currFilePath))
                {
                    //生成二维码
                    using (var bm = BarcodeHelper.CreateQRCode(_activedSpot.WxSignInUrl, 200))
                    {
                        bm.Save(currFilePath, ImageFormat.Jpeg);
                    }
                }
                return GetRelativePath(currFilePath);
            }
            return "";
        }

        /// <summary>
        /// Returns 0 when no spot is active even after asking the service.
        /// </summary>
        public long GetActivedSpotId()
        {
            if (_activedSpot == null)
            {
                _activedSpot = QDServiceHelper.GetActivedSpot(_currentEvent.EventId);
            }
            if (_activedSpot != null)
            {
                return _activedSpot.SpotId;
            }
            return 0;
        }

        /// <summary>
        /// An empty, non-numeric or non-positive id falls through with the initial Success true,
        /// Total 1 and no data; a valid id uses the cached active spot when the ids match and
        /// otherwise asks the service.
        /// </summary>
        public string GetSpotById(string id)
        {
            var warped = new ServiceResponse<CLSpot> { Success = true, Total = 1 };
            try
            {
                long tspotId;
                if (!string.IsNullOrEmpty(id) && long.TryParse(id, out tspotId) && tspotId > 0)
                {
                    warped.Success = true;
                    warped.Total = 1;
                    if (_activedSpot != null && _activedSpot.SpotId == tspotId)
                    {
                        warped.Data = _activedSpot;
                    }
                    else
                    {
                        var spotResponse = QDServiceHelper.GetSpot(tspotId);
                        if (spotResponse != null && spotResponse.success && spotResponse.data != null)
                        {
                            warped.Data = spotResponse.data;
                        }
                        else
                        {
                            // A null service response is reported with the network hint text and
                            // Success false.
                            warped.Msg = spotResponse != null ? spotResponse.msg : SR.GetResource("获取签到失败，请检查网络");
                            warped.Success = false;
                            warped.Total = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                warped.Success = false;
                warped.Msg = ex.Message;
                warped.Total = 0;
            }
            return JSONHelper.Serialize(warped);
        }

        /// <summary>
        /// Runs on a BackgroundWorker so the page call returns at once; the code is read as
        /// touch-screen device input and no result is returned from here.
        /// </summary>
        public void DoSignIn(string code)
        {
            if (!string.IsNullOrEmpty(code))
            {
                var engine = new BackgroundWorker();
                engine.DoWork += (sender, args) =>
                {
                    ShowSignInWaittingMessage();
                    QDServiceHelper.ExternalDeviceReadData(DeviceType.TouchScreen, args.Argument.ToString(),
                        SignInDirection.None);//签到
                };
                engine.RunWorkerAsync(code);
            }
        }

        /// <summary>
        /// Same background pattern as DoSignIn, but signs in by code directly against the current
        /// event.
        /// </summary>
        public void SignInWithCode(string code)
        {
            if (!string.IsNullOrEmpty(code))
            {
                var engine = new BackgroundWorker();
                engine.DoWork += (sender, args) =>
                {
                    ShowSignInWaittingMessage();
                    QDServiceHelper.SignInWithCode(_currentEvent.EventId, 0, args.Argument.ToString(), "", SignInDirection.None, false, SR.GetResource("扩展屏签到"));
                };
                engine.RunWorkerAsync(code);
            }
        }

        /// <summary>
        /// Latches to true once the handler reports an active spot; only StopExtScreenSignIn and
        /// RefreshActiveSpot set it back to false.
        /// </summary>
        public bool CanExtScreenSignIn()
        {
            if(!_canExtScreenSignIn && SignInHandler.DefaultSignInHandler.Instance.IsExistActivedSpot())
            {
                _canExtScreenSignIn = true;
            }
            return _canExtScreenSignIn;
        }

        /// <summary>
        /// Enables sign-in and hides the page's no-spot tip; StopExtScreenSignIn below does the
        /// reverse.
        /// </summary>
        public void StartExtScreenSignIn()
        {
            _canExtScreenSignIn = true;
            ExecScript("engine.hideNotSelectSpotTips();");
        }

        public void StopExtScreenSignIn()
        {
            _canExtScreenSignIn = false;
            ExecScript("engine.showNotSelectSpotTips();");
        }

        #region 扩展屏样式设置属性
        /// <summary>
        /// Uses the configured display index into all screens and returns the working area, which
        /// leaves out the taskbar.
        /// </summary>
        public int GetScreenWidth()
        {
            return Screen.AllScreens[Configs.DisplayScreenIndex].WorkingArea.Width;
        }

        public int GetScreenHeight()
        {
            return Screen.AllScreens[Configs.DisplayScreenIndex].WorkingArea.Height;
        }

        /// <summary>
        /// Returns the ratio of the actual working width to the template's design width, e.g.
        /// design 1920 on a 1366-pixel screen gives about 0.711; a missing, invalid, non-positive
        /// or equal width gives 1.
        /// </summary>
        public float GetScreenZoomScaleX(string configWidth)
        {
            int configuredWidth;
            int screenWidth = GetScreenWidth();
            if (!string.IsNullOrEmpty(configWidth) && int.TryParse(configWidth, out configuredWidth) && configuredWidth > 0 && configuredWidth != screenWidth)
            {
                return ((float)screenWidth) / configuredWidth;
            }
            return 1f;
        }

        public int GetSignInSuccessGobackSeconds()
        {
            return _currentStyle.SystemSettingModel.AutoBackIntervalSeconds;
        }

        public bool CanShowKeyboardSignInButton()
        {
            return _currentStyle.SystemSettingModel.EnableKeyboardSignIn;
        }

        public bool CanShowScanCodeSignInButton()
        {
            return _currentStyle.SystemSettingModel.EnableScanCodeSignIn;
        }

        public bool CanShowGobackButton()
        {
            // Reports EnableExtscreenSignIn; ShowSignInResultToSingleScreen also uses it to decide
            // whether printing is offered.
            return _currentStyle.SystemSettingModel.EnableExtscreenSignIn;
        }

        /// <summary>
        /// Wraps the repeat or success title in a span colored by the matching setting.
        /// </summary>
        public string GetSignInStatusMessage(bool isRepeat)
        {
            if (isRepeat)
            {
                return string.Format("<span style='color:{0};'>{1}</span>", ColorTranslator.ToHtml(_currentStyle.SystemSettingModel.SignInRepeatTitleForeColor), _currentStyle.SystemSettingModel.SignInRepeatTitle);
            }
            return string.Format("<span style='color:{0};'>{1}</span>", GetSignInSuccessForeColor(), _currentStyle.SystemSettingModel.SignInSuccessTitle);
        }

        public string GetSignInSuccessForeColor()
        {
            return ColorTranslator.ToHtml(_currentStyle.SystemSettingModel.SignInSuccessTitleForeColor);
        }

        public string GetSignInRepeatForeColor()
        {
            return ColorTranslator.ToHtml(_currentStyle.SystemSettingModel.SignInRepeatTitleForeColor);
        }

        public string GetNotFindJoinMessageForeColor()
        {
            return ColorTranslator.ToHtml(_currentStyle.SystemSettingModel.SignInNotFindJoinTitleForeColor);
        }

        public string GetNotAllowMessageForeColor()
        {
            return ColorTranslator.ToHtml(_currentStyle.SystemSettingModel.SignInNotAllowTitleForeColor);
        }

        /// <summary>
        /// Type `1` asks for the spot count and any other value for the event count. The counter is
        /// created on the first call and kept; its spot is set then only if that call is for a spot
        /// and a spot is active, and later spot changes reach it through RefreshActiveSpot.
        /// </summary>
        public long GetSignInCount(string type)
        {
            bool isSpot = (type == "1");
            if (_signInJoinCounter == null)
            {
                long? spotId = null;
                if (isSpot && _activedSpot != null)
                {
                    spotId = _activedSpot.SpotId;
                }
                _signInJoinCounter = new SignInJoinCounter(_currentEvent.EventId, spotId);
            }
            return isSpot ? _signInJoinCounter.SpotSignInCount : _signInJoinCounter.EventSignInCount;
        }
        #endregion

        #region 打印

        /// <summary>
        /// Runs in the background: the join JSON is deserialized, a print is pushed for the active
        /// spot, and a failure with a message shows a page alert; exceptions are only logged.
        /// </summary>
        public void PrintJoinCard(string json)
        {
            var engine = new BackgroundWorker();
            engine.DoWork += (sender, args) =>
            {
                try
                {
                    var item = JsonConvert.DeserializeObject<CLEventUserJoin>(args.Argument.ToString());
                    var actionResult = QDServiceHelper.PushPrintJoin(item.EventId, _activedSpot.SpotId, item.uuid, SR.GetResource("扩展屏自助打印"));
                    if (!actionResult.success && !string.IsNullOrEmpty(actionResult.msg))
                    {
                        ExecScript(string.Format("alert('打印失败：{0}');", actionResult.msg));
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            };
            engine.RunWorkerAsync(json);
        }
        #endregion

        /// <summary>
        /// The spot maintenance form opens only after the password form returns OK; on a successful
        /// save the page re-evaluates whether to show the sign-in QR code.
        /// </summary>
        public void MaintainSpotInfo()
        {
            var frm = new FrmVerifyPassword();
            if (FrmProgress.ShowAnyForm(_ownerCefWebScreen.ParentForm, frm) == DialogResult.OK)
            {
                if (_activedSpot == null)
                {
                    _activedSpot = QDServiceHelper.GetActivedSpot(_currentEvent.EventId);
                }
                FrmMaintainSpotInfo dlg = new FrmMaintainSpotInfo(_currentEvent, _activedSpot);
                if (FrmProgress.ShowAnyForm(_ownerCefWebScreen.ParentForm, dlg) == DialogResult.OK)
                {
                    ExecScript("engine._showOrHideWxSignInUrlQr();");
                }
            }
        }

        #region 数据定位，隔行变色
        public void GotoWelcomeEditModel()
        {
            ExecScript("engine.enterEditState()");
        }
        #endregion

        /// <summary>
        /// 响应签到信息
        /// </summary>
        /// <param name="join">签到结果</param>
        /// <param name="isRepeat">是否为重复签到</param>
        /// <param name="canPrint">是否需要打印胸牌</param>
        /// <param name="isOtherInput">是否为条码枪、键盘等输入的签到，如果为真则执行扫码签到success动画</param>
        public void ShowSignInResultToSingleScreen(CLEventUserJoin join, bool isRepeat, bool canPrint, bool isOtherInput = false)
        {
            // Normalizes the join in place before it is wrapped, so the cached view model carries
            // the masked mobile and page-relative image paths.
            ProcessShowToWebJoin(join);
            var fields = GetEventFields();//所有字段

            var showFields = new List<string>();//需要屏蔽的字段
            // With a permission list, the shown fields are narrowed and the hidden names are
            // passed along; an empty list gives the same result as no list, since all fields stay
            // shown and none are hidden.
            if (_currentEvent != null && _currentEvent.EventFiledsPermissions != null)
            {
                fields = GetAuthorizedFields();
                showFields = GetUnauthorizedFields().Select(t => t.FieldName).ToList();
            }
            var viewModel = new SignInResultHtmlViewModel
            {
                Join = join,
                IsRepeat = isRepeat,
                SignInStatusTitle = isRepeat ? _currentStyle.SystemSettingModel.SignInRepeatTitle : _currentStyle.SystemSettingModel.SignInSuccessTitle,
                SignInStatusForeColor = isRepeat ? GetSignInRepeatForeColor() : GetSignInSuccessForeColor(),
                CanPrint = canPrint && CanShowGobackButton(),
                Fields = fields,
                HideFieldNames = showFields
            };
            // The page gets only a cache id and fetches the model through
            // GetSignInResultViewModelById, which removes it.
            var resultId = SignInResultViewModelCache.DefaultCache.AddOrUpdate(viewModel);
            ExecScript(string.Format("engine.showSignInResultById('{0}',{1})", resultId, isOtherInput.ToString().ToLower()));
            // For scanner or keyboard input, when the single-result setting is on, face
            // identification is paused for the success wait time; the getter builds the engine if
            // it does not exist yet.
            if (isOtherInput && Configs.IsUserSingleSignInOneResult)
            {
                var engine=GetDefaultFaceIdentityEngine();
                if (engine != null)
                {
                    engine.Suspend((int)_currentStyle.SystemSettingModel.SuccessfulWaitInterval);
                }
            }
        }
        /// <summary>
        /// 通过查找缓存中的签到viewmodel
        /// 目前用与脚本回调使用
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetSignInResultViewModelById(string id)
        {
            SignInResultHtmlViewModel model;
            // The entry is removed on read, so a second request for the same id returns an empty
            // string.
            if (SignInResultViewModelCache.DefaultCache.TryGetAndRemove(id, out model) && model != null)
            {
                return JsonConvert.SerializeObject(model);
            }
            return "";
        }

        /// <summary>
        /// 生成显示到Web端的参会者
        /// </summary>
        /// <param name="join"></param>
        /// <returns></returns>
        private void ProcessShowToWebJoin(CLEventUserJoin join)
        {
            #region 兼容处理，添加时间/注册时间

            //先检查AddTime,如果其它检查存在则保存到AddTime
            if (join.AddTime.IsNull() && !join.CreateTime.IsNull())
            {
                // AddTime and CreateTime are mirrored so whichever one is set fills the other;
                // when both are empty neither changes.
                join.AddTime = join.CreateTime;
            }
            //然后就检查其它是否存在，如果AddTime则解析AddTime
            if (join.CreateTime.IsNull() && !join.AddTime.IsNull())
            {
                join.CreateTime = join.AddTime;
            }

            #endregion

            #region 处理自定义标题
            join.EventTitle = _currentEvent.Title;
            #endregion

            #region 处理手机号隐藏中间四位

            ProcessMobileDisplayInfo(join);

            #endregion

            #region 处理图片
            ProcessJoinImageToRelativePath(join);

            #endregion

            #region 处理签到渠道名称与类型
            ProcessJoinMarketChannelInfo(join);
            #endregion

            #region 处理是否接机字段的True，False

            // The stored `True` (any case) becomes `已接机` and any other value `未接机`; the key is
            // assumed present in a non-null ExtraFields.
            if (join.ExtraFields.ContainsKey("GetPickUp"))
            {
                join.ExtraFields["GetPickUp"] = string.Equals(join.ExtraFields["GetPickUp"], "True", StringComparison.CurrentCultureIgnoreCase) ? "已接机" : "未接机";
            }

            #endregion
        }

        private void ProcessMobileDisplayInfo(CLEventUserJoin join)
        {
            if (!string.IsNullOrEmpty(join.Mobile))
            {
                join.Mobile = Security.SpecHandleMobile(join.Mobile);
            }
        }

        /// <summary>
        /// Each of the three image names becomes a page-relative path when the file exists in the
        /// event's Photos store, and an empty string otherwise, so the page never gets a name it
        /// cannot load.
        /// </summary>
        private void ProcessJoinImageToRelativePath(CLEventUserJoin join)
        {
            var esImageVisitor = EventImageVisitorFactory.GetEventImageVisitor(join.EventId);
            if (!string.IsNullOrEmpty(join.EventUserJoinImage))
            {
                if (esImageVisitor.Exist(EventImageType.Photos, join.EventUserJoinImage))
                {
                    join.EventUserJoinImage = GetRelativePath(esImageVisitor.GetFullPath(EventImageType.Photos, join.EventUserJoinImage));
                }
                else
                {
                    join.EventUserJoinImage = "";
                }
            }
            if (!string.IsNullOrEmpty(join.CardImagePath))
            {
                if (esImageVisitor.Exist(EventImageType.Photos, join.CardImagePath))
                {
                    join.CardImagePath = GetRelativePath(esImageVisitor.GetFullPath(EventImageType.Photos, join.CardImagePath));
                }
                else
                {
                    join.CardImagePath = "";
                }
            }
            if (!string.IsNullOrEmpty(join.SignImagePath))
            {
                if (esImageVisitor.Exist(EventImageType.Photos, join.SignImagePath))
                {
                    join.SignImagePath = GetRelativePath(esImageVisitor.GetFullPath(EventImageType.Photos, join.SignImagePath));
                }
                else
                {
                    join.SignImagePath = "";
                }
            }
        }

        private void ProcessJoinMarketChannelInfo(CLEventUserJoin join)
        {
            // Only a positive channel id found among the event's market channels adds its name and
            // code, and values already in ExtraFields are left untouched.
            if (join.ChannelID.HasValue)
            {
                if (join.ChannelID.Value > 0)
                {
                    var channel = _currentEvent.MarketChannels.FirstOrDefault(t => t.MarketChannelId == join.ChannelID.Value);
                    if (channel != null)
                    {
                        if (!join.ExtraFields.ContainsKey(CLEventUserJoinField.ChannelNameField.FieldName))
                        {
                            join.ExtraFields.Add(CLEventUserJoinField.ChannelNameField.FieldName, channel.ChannelName);
                        }
                        if (!join.ExtraFields.ContainsKey(CLEventUserJoinField.ChannelCodeField.FieldName))
                        {
                            join.ExtraFields.Add(CLEventUserJoinField.ChannelCodeField.FieldName, channel.ChannelCode);
                        }
                    }
                }
            }
        }

        public void ShowErrorInputErrorMessage()
        {
            var msg = _currentStyle.SystemSettingModel.SignInInputErrorTitle;
            var msgColor = _currentStyle.SystemSettingModel.SignInInputErrorTitleForeColor;
            ShowMessageToWeb(msg, msgColor);
        }

        /// <summary>
        /// Uses the waiting text and color from configuration, not from the style.
        /// </summary>
        public void ShowSignInWaittingMessage()
        {
            var msg = DefaultWaittingMessage;
            var msgColor = DefaultWaittingMessageForeColor;
            ShowMessageToWeb(msg, msgColor);
        }

        public void ShowMobileOrSignInCodeRepeatErrorMessage()
        {
            var msg = _currentStyle.SystemSettingModel.SignInMobileRepeatTitle;
            var msgColor = _currentStyle.SystemSettingModel.SignInMobileRepeatTitleForeColor;
            ShowMessageToWeb(msg, msgColor);
        }

        /// <summary>
        /// Besides the common message, the page's not-found tip is shown with the same text and
        /// color.
        /// </summary>
        public void ShowNotFoundJoinErrorMessage()
        {
            var msg = _currentStyle.SystemSettingModel.SignInNotFindJoinTitle;
            var msgColor = _currentStyle.SystemSettingModel.SignInNotFindJoinTitleForeColor;
            ShowMessageToWeb(msg, msgColor);
            ExecScript(string.Format("engine.showNotFindJoinTips('{0}','{1}');", msg, ColorTranslator.ToHtml(msgColor)));
        }

        /// <summary>
        /// Besides the common message, the page's not-allowed tip is shown with the same text and
        /// color.
        /// </summary>
        public void ShowJoinNotAllowErrorMessage()
        {
            var msg = _currentStyle.SystemSettingModel.SignInNotAllowTitle;
            var msgColor = _currentStyle.SystemSettingModel.SignInNotAllowTitleForeColor;
            ShowMessageToWeb(msg, msgColor);
            ExecScript(string.Format("engine.showNotAllowJoinTips('{0}','{1}');", msg, ColorTranslator.ToHtml(msgColor)));
        }

        /// <summary>
        /// Calls the web view directly rather than the ExecScript override, with its own try and
        /// catch; the third argument is passed as the string `'true'`.
        /// </summary>
        private void ShowMessageToWeb(string msg, Color msgColor)
        {
            try
            {
                _ownerCefWebScreen.WebView.ExecScript(string.Format("engine.loadMessage('{0}','{1}','true');", msg, ColorTranslator.ToHtml(msgColor)));
            }
            catch (Exception ex)
            {
                Logger.Error(new Exception("显示签到提示消息内容出错！", ex));
            }
        }

        #region 扩展屏参会者支付和录入发票

        /// <summary>
        /// 显示付款链接二维码
        /// </summary>
        /// <param name="join"></param>
        public void ShowJoinPayUriQrcode(CLEventUserJoin join)
        {
            // A null join is ignored.
            if (join == null)
                return;
            try
            {
                // The QR text is the pay address plus `/PayForJoin/{eventId}/{joinId}`; its MD5
                // names the cached 400-pixel image, so each join's code is generated once.
                var qrStr = string.Format("{0}/PayForJoin/{1}/{2}", Builtin.Application.PayUri, join.EventId, join.JoinId);
                string fileName = Security.GetMd5(qrStr) + ".jpg";
                string currFilePath = Path.Combine(_configDirPath, fileName);
                if (!File.Exists(currFilePath))
                {
                    //生成二维码
                    using (var bm = BarcodeHelper.CreateQRCode(qrStr, 400))
                    {
                        bm.Save(currFilePath, ImageFormat.Jpeg);
                    }
                }
                var qrPath = GetRelativePath(currFilePath);
                // All three arguments are JSON-serialized, so quotes in the name or title cannot
                // break the script call.
                _ownerCefWebScreen.WebView.ExecScript(string.Format("engine.displayercodeshow({0},{1},{2});", JsonConvert.SerializeObject(qrPath), JsonConvert.SerializeObject(join.RealName), JsonConvert.SerializeObject(_currentEvent.Title)));
            }
            catch (Exception ex)
            {
                Logger.Error(new Exception("显示参会者付款链接二维码内容出错！", ex));
            }
        }

        public void HideJoinPayUrlQrcode()
        {
            _ownerCefWebScreen.WebView.ExecScript("engine.removeercode();");
        }

        public void ShowJoinInputInvoiceUriQrcode(CLEventUserJoin join)
        {
            if (join == null)
                return;
            try
            {
                // Same caching as the pay code, using `La3188Uri` with
                // `/{eventId}/OrderInvoice/{joinId}`.
                var qrStr = string.Format("{0}/{1}/OrderInvoice/{2}", Builtin.Application.La3188Uri, join.EventId, join.JoinId);
                string fileName = Security.GetMd5(qrStr) + ".jpg";
                string currFilePath = Path.Combine(_configDirPath, fileName);
                if (!File.Exists(currFilePath))
                {
                    //生成二维码
                    using (var bm = BarcodeHelper.CreateQRCode(qrStr, 400))
                    {
                        bm.Save(currFilePath, ImageFormat.Jpeg);
                    }
                }
                var qrPath = GetRelativePath(currFilePath);
                _ownerCefWebScreen.WebView.ExecScript(string.Format("engine.ticketboxshow('{0}');", qrPath));
            }
            catch (Exception ex)
            {
                Logger.Error(new Exception("显示参会者录入发票链接二维码内容出错！", ex));
            }
        }
        #endregion

        #region 双屏签到，主机签到刷新签到数

        public void RefreshSignInCount()
        {
            _ownerCefWebScreen.WebView.ExecScript("engine.refreshMulScreenSignInCount();");
        }

        public void RefreshByDelJoins()
        {
            // Reloads the whole page instead of patching it, so page state is rebuilt from
            // scratch.
            _ownerCefWebScreen.WebView.Reload();
        }

        public void ShowSignInResultToCardView(string json)
        {
            // The JSON text is serialized again, so the page receives a JavaScript string literal:
            // `{"a":1}` is passed as `"{\"a\":1}"`.
            _ownerCefWebScreen.WebView.ExecScript(string.Format("engine.addSignInData({0})", JsonConvert.SerializeObject(json)));
        }

        public void ShowSignInCountIsEmpty()
        {
            ExecScript("engine.showSignInCountIsEmpty()");
        }

        #endregion

        #region 人脸识别

        /// <summary>
        /// 获取默认引擎
        /// </summary>
        /// <returns></returns>
        private IFaceIdentifyEngine GetDefaultFaceIdentityEngine()
        {
            // Double-checked creation: the outer test skips the lock once the engine exists, and
            // the inner test stops two threads from both building one.
            if (_defaultFaceIdentityEngine == null)
            {
                lock (_engineLocker)
                {
                    if (_defaultFaceIdentityEngine == null)
                    {
                        // False selects the multi-person engine, otherwise the single-person one;
                        // both use the event id as text and the built-in confidence threshold.
                        _defaultFaceIdentityEngine =!IsSinglePersonFaceIdentify
                            ? (IFaceIdentifyEngine)new DefaultPersonFaceIdentifyEngine(_currentEvent.EventId.ToString(), Builtin.Confidence)
                            : new SinglePersonFaceIdentifyEngine(_currentEvent.EventId.ToString(), Builtin.Confidence);
                        // Handlers are attached once per engine instance, at creation.
                        _defaultFaceIdentityEngine.FaceIdentifying += _defaultFaceIdentityEngine_FaceIdentifying;
                        _defaultFaceIdentityEngine.FaceIdentityCompleted += _defaultFaceIdentityEngine_FaceIdentityCompleted;
                    }
                }
            }
            return _defaultFaceIdentityEngine;
        }

        /// <summary>
        /// 默认多人脸识别引擎也用单例模式就行
        /// </summary>
        private static readonly object _engineLocker = new object();

        private void ReleaseDefaultFaceIdentityEngine()
        {
            lock (_engineLocker)
            {
                // The field is cleared inside the lock before the engine is stopped, so a
                // concurrent GetDefaultFaceIdentityEngine waits and then builds a fresh engine
                // instead of returning the one being stopped.
                var engine = _defaultFaceIdentityEngine;
                if (engine == null)
                    return;
                _defaultFaceIdentityEngine = null;
                engine.FaceIdentifying -= _defaultFaceIdentityEngine_FaceIdentifying;
                engine.FaceIdentityCompleted -= _defaultFaceIdentityEngine_FaceIdentityCompleted;
                engine.Stop();
            }
        }

        private void _defaultFaceIdentityEngine_FaceIdentifying(object sender, EventArgs e)
        {
            ExecScript("faceIdentify.showProcess();");
        }

        private void _defaultFaceIdentityEngine_FaceIdentityCompleted(object sender, FaceIdentifyCompletedEventArgs e)
        {
            // Routing follows the current mode flag, which GotoExternalScreen keeps in step with
            // the engine kind by releasing the engine on a mode change.
            if (IsSinglePersonFaceIdentify)
            {
                ProcessSinglePersonFaceIdentifyCompleted(e);
            }
            else
            {
                ProcessMultiPersonFaceIdentifyCompleted(e);
            }
        }

        /// <summary>
        /// Crops an enlarged region around a face and returns it as base64 PNG text, or an empty
        /// string for an empty image, an empty rectangle or a failed crop.
        /// </summary>
        private string GetFaceImg(Image img, SignIn.FaceIdentify.Model.Rectangle rect)
        {
            if (img != null && img.Width>0 && img.Height>0 && rect != null && rect.Width > 0 && rect.Height > 0)
            {
                try
                {
                    var faceRect = new System.Drawing.Rectangle(rect.Left > 0 ? rect.Left : 0, rect.Top > 0 ? rect.Top : 0, rect.Width, rect.Height);
                    // Example: face (100,100,80,80) is shifted by -10,-10 to (90,90,80,80), then
                    // grown 40 pixels on every side to (50,50,160,160).
                    faceRect.Offset(faceRect.Width/-8, faceRect.Height/-8);
                    faceRect.Inflate((int) (faceRect.Width*0.5), (int) (faceRect.Height*0.5));
                    // A negative left or top is moved to 0 without reducing the size, and the size
                    // is then cut to the image edge: on a 200×200 frame, left 50 and width 160
                    // give a width of 150.
                    var left = faceRect.Left > 0 ? faceRect.Left : 0;
                    var top = faceRect.Top > 0 ? faceRect.Top : 0;
                    var w = faceRect.Width + left > img.Width ? (img.Width - left) : faceRect.Width;//宽度如果超出原图，则调整
                    var h = faceRect.Height + top > img.Height ? (img.Height - top) : faceRect.Height;//高度如果超出原图，则调整
                    faceRect = new System.Drawing.Rectangle(left, top, w, h);
                    // The image is cast to Bitmap for the crop; a crop error goes to the page
                    // console instead of being thrown.
                    using (var bit = ((Bitmap)img).Clone(faceRect, img.PixelFormat))
                    {
                        using (var ms = new MemoryStream())
                        {
                            bit.Save(ms, ImageFormat.Png);
                            return Convert.ToBase64String(ms.GetBuffer());
                        }
                    }
                }
                catch (Exception ex)
                {
                    ExecScript("console.log(" + JsonConvert.SerializeObject(new
                    {
                        Title = SR.GetResource("截取头像报错信息"),
                        Message = ex.Message
                    }) + ");");
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Parks the face list under a new GUID; the page receives the id and fetches the list
        /// through GetFaceIdentityTempData.
        /// </summary>
        private void SendFaceResult(List<PersonFace> faces)
        {
            var id = Guid.NewGuid().ToString();
            _faceIdentityTempDictionary.GetOrAdd(id, faces);
            ExecScript("faceIdentify.receiveFaceResult('" + id + "');");
        }

        /// <summary>
        /// A success plays the repeat or success tone depending on isRepeat, a failure plays the
        /// failure tone; playback errors are only logged.
        /// </summary>
        private void PlaySound(bool isSuccess = true, bool isRepeat = false)
        {
            try
            {
                if (isSuccess)
                {
                    if (isRepeat)
                    {
                        SignInHintToneEngine.DefaultHintToneManager.PlaySignInRepeatWarningTone();
                    }
                    else
                    {
                        SignInHintToneEngine.DefaultHintToneManager.PlaySignInSuccessHintTone();
                    }
                }
                else
                {
                    SignInHintToneEngine.DefaultHintToneManager.PlaySignInFailedWarningTone();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(new SignInBaseException("播放签到后声音失败！", ex));
            }
        }
        #endregion

        #region 单人脸识别处理
        private void ProcessSinglePersonFaceIdentifyCompleted(FaceIdentifyCompletedEventArgs e)
        {
            // Any result type other than OK, including no face or too many faces, takes the
            // failure path.
            if (e.IdentifyResult.ResultType == FaceIdentifyResultType.OK)
            {
                FaceIdentifySucessedHandle(e);//识别成功签到
            }
            else
            {
                FaceIdentifyFailedHandle(e);//识别失败提示
            }
        }

        private void FaceIdentifySucessedHandle(FaceIdentifyCompletedEventArgs e)
        {
            var engine = GetDefaultFaceIdentityEngine();

            // The best result is picked against the engine's acceptable-candidate threshold, and
            // its highest-confidence candidate supplies the person id used for sign-in.
            var bestMatchBestResult = e.IdentifyResult.Results.GetBestMatchIdentifyResult(engine.AcceptableCandidate);//根据阈值获取最匹配的结果
            var bestMatchResult = bestMatchBestResult.Candidates.OrderByDescending(t => t.Confidence).First();//从结果中再获取最像的结果
            var sendPerInfo = new PersonFace
            {
                PersonId = bestMatchResult.PersonId,
                PersonFaceImg = GetFaceImg(e.Image, bestMatchBestResult.Face.FaceRectangle)
            };
            // Only the single-face cabinet screen receives the cropped face before the sign-in.
            if (_currentScreenType == ScreenType.CabinetsSingleFace)
            {
                SendFaceResult(new List<PersonFace>() { sendPerInfo });
            }
            ExecScript("console.log('识别成功：" + JsonConvert.SerializeObject(e.IdentifyResult) + "，最佳匹配PersonId为[" + bestMatchResult.PersonId + "]');");
            ShowSignInWaittingMessage();
            //调用接口签到，并返回结果
            var signInResult = DoFaceSignIn(bestMatchResult.PersonId);
            ExecScript("faceIdentify.hideProcess();");
            ShowFaceSignInResult(signInResult);
            //补偿处理未检查的头像
            if (_currentStyle.SystemSettingModel.EnableFaceCutImage)
            {
                // When face cutting is on, a join that still has no cut face image gets the face
                // cropped here; the match is made on PersonId against the join's sign-in code.
                if (signInResult != null)
                {
                    var needJoins = GetNotFaceCutImageJoinsByResults(new List<SignInWithCodeResult> { signInResult });
                    SaveSignInSuccessJoinsFaceCutImage(needJoins, new List<PersonFace> { sendPerInfo });
                }
            }
        }

        private void FaceIdentifyFailedHandle(FaceIdentifyCompletedEventArgs e)
        {
            var identifyResult = e.IdentifyResult;
            var engine = GetDefaultFaceIdentityEngine();
            // The cabinet screen gets the first detected face with an empty person id, telling it
            // no one was matched.
            if (_currentScreenType == ScreenType.CabinetsSingleFace && identifyResult.Results != null && identifyResult.Results.Any())
            {
                FaceInfo faceInfo = identifyResult.Results.FirstOrDefault().Face;
                var sendPerInfo = new PersonFace()
                {
                    PersonId = string.Empty,
                    PersonFaceImg = GetFaceImg(e.Image, faceInfo.FaceRectangle)
                };
                SendFaceResult(new List<PersonFace>() { sendPerInfo });
            }
            // Every fifth consecutive failure (5, 10, 15…) shows the configured max-error text
            // instead of the normal failure view.
            if (e.ContinuousFailedCount > 0 && e.ContinuousFailedCount % 5 == 0)
            {
                ExecScript("faceIdentify.hideProcess();faceIdentify.identifyProp('" + _currentStyle.SystemSettingModel.IdentifyMaxErrorText + "');");
            }
            else
            {
                ShowFailedIdentifyResultToWebView(identifyResult);
            }
            // The cabinet screen waits the full success interval after a failure; other screens
            // wait half, truncated by the cast, so an interval of 3 waits 1.
            if (_currentScreenType == ScreenType.CabinetsSingleFace)
            {
                engine.Suspend((int)_currentStyle.SystemSettingModel.SuccessfulWaitInterval);
            }
            else
            {
                engine.Suspend((int)(_currentStyle.SystemSettingModel.SuccessfulWaitInterval / 2));//识别失败等时间为成功等待时间的一半
            }
            RecordIdentifyFailedImage(e);
        }

        /// <summary>
        /// 显示人脸识别失败的错误提示
        /// </summary>
        /// <param name="identifyResult"></param>
        private void ShowFailedIdentifyResultToWebView(FaceIdentifyResult identifyResult)
        {
            // The result is parked under a GUID for GetFaceIdentityResult, and the failure tone is
            // skipped when no face or too many faces were seen.
            var id = Guid.NewGuid().ToString();
            _faceIdentityResults.GetOrAdd(id, identifyResult);
            ExecScript("faceIdentify.hideProcess();faceIdentify.showFaceIdentityResult('" + id + "');");
            if (identifyResult.ResultType != FaceIdentifyResultType.NoFace && identifyResult.ResultType != FaceIdentifyResultType.TooManyFaces)
            {
                PlaySound(false);
            }
        }

        /// <summary>
        /// 进行人脸签到
        /// </summary>
        /// <param name="personId">人脸注册时的PersonId，此处为签到码</param>
        /// <returns></returns>
        private SignInWithCodeResult DoFaceSignIn(string personId)
        {
            // Returns null when no person id is given; any exception is turned into a result
            // carrying the person id as code and the exception in LastError.
            SignInWithCodeResult faceSignInResult = null;
            if (!string.IsNullOrEmpty(personId))
            {
                try
                {
                    if (_activedSpot == null)
                    {
                        _activedSpot = QDServiceHelper.GetActivedSpot(_currentEvent.EventId);
                    }
                    //如果是微软的，则是personid，可以直接查找user，如果是MD5的，则是CODE
                    // The other engines register FaceApiProxy.GetPersonId (eventId_signInCode): Tencent's identify gives
                    // the code back, the local engine (ArcSoft) the whole id, whose event prefix is dropped here.
                    var eventPrefix = FaceApiProxy.GetPersonId(_currentEvent.EventId, "");
                    // Example: with a prefix of `1024_`, the id `1024_ABC` gives code `ABC`, while
                    // `ABC` without the prefix is used unchanged.
                    var code = personId.StartsWith(eventPrefix) ? personId.Substring(eventPrefix.Length) : personId;
                    // The configured face API type picks sign-in by person id or by code; both use
                    // the active spot's SpotAction in the same comparison.
                    faceSignInResult = "Microsoft".Equals(Builtin.UsedFaceApiType, StringComparison.InvariantCultureIgnoreCase) ? QDServiceHelper.SignInWithPersonId(_currentEvent.EventId, 0, personId, "", SignInDirection.None, _activedSpot.SpotAction >= 3) :
                        QDServiceHelper.SignInWithCode(_currentEvent.EventId, 0, code, "", SignInDirection.None, _activedSpot.SpotAction >= 3, SR.GetResource("人脸识别签到"));
                }
                catch (Exception exc)
                {
                    faceSignInResult = new SignInWithCodeResult() { Code = personId, LastError = exc };
                }
            }
            return faceSignInResult;
        }

        /// <summary>
        /// 显示签到结果
        /// </summary>
        /// <param name="result"></param>
        private void ShowFaceSignInResult(SignInWithCodeResult result)
        {
            // Success requires a result that succeeded with a positive log id, so a repeat or
            // not-allowed answer without a log id counts as a failure here.
            var isSucced = result != null && result.IsSuccess && result.LogId > 0;//先不考虑参会者不允许参会的情况，所以认为签到成功与失败之分在于LogId是否大于0
            // The engine pauses for the success interval, or half of it on failure, plus 0.6
            // seconds: an interval of 4 gives 4.6 or 2.6 seconds.
            var realSuspendSeconds = (double)(isSucced ? _currentStyle.SystemSettingModel.SuccessfulWaitInterval : _currentStyle.SystemSettingModel.SuccessfulWaitInterval / 2) + 0.6;
            GetDefaultFaceIdentityEngine().Suspend(realSuspendSeconds);
            if (isSucced)
            {
                ShowFaceSignInSuccessResultToWebView(result, realSuspendSeconds);
            }
            else
            {
                ShowFaceSignInFailResultToWebView(result);
            }
            // Only the cabinet screen gets the failure view and a sound from here; other screens
            // play no tone on this path.
            if (_currentScreenType == ScreenType.CabinetsSingleFace)
            {
                if (!isSucced)
                {
                    ShowCabinetsSingleFaceSignFailResultToWebView();
                }
                PlaySound(isSucced, result != null && result.IsRepeat);
            }
        }

        private void ShowFaceSignInSuccessResultToWebView(SignInWithCodeResult result, double realSuspendSeconds)
        {
            // Shows the first user of the result; callers reach this only after the success check
            // above.
            ShowSignInResultToSingleScreen(result.UserList[0], result.IsRepeat, result.CanPrint);
            var sw = Stopwatch.StartNew();//记录打印所用的时间
            // A custom screen type or self-help face sign-in takes the on-screen print path;
            // otherwise the engine is stopped and the result is sent to the host.
            if (Configs.CustomScreenType > 0 || _currentStyle.SystemSettingModel.EnableSelfHelpFaceSignIn)
            {
                if (_activedSpot.SpotAction >= 3)
                {//扩展屏自助自助,打印
                    if (result.CanPrint)
                    {
                        ExecScript("faceIdentify.showPrintProgress();");//扩展屏签到，，在最终执行完成打印或者提示错误后要调用hidePrintProgress方法
                        try
                        {
                            var actionResult = QDServiceHelper.PushPrintJoin(result.EventId, result.SpotId, result.UserList[0].uuid, SR.GetResource("人脸识别屏打印"));
                            if (actionResult == null || !actionResult.success)
                            {
                                var errorMsg = (actionResult != null && !string.IsNullOrEmpty(actionResult.msg))
                                    ? actionResult.msg
                                    : SR.GetResource("没有返回错误信息！");
                                ExecScript("mask.init('打印失败：" + errorMsg + "');");//显示自定义错误提示窗口
                            }
                        }
                        finally
                        {
                            // The print progress stays up until the suspend time has passed
                            // counted from the print start: with 4.6 seconds and a print taking
                            // 1.2 seconds it hides after 3.4 more seconds, and at once if printing
                            // took longer.
                            Task.Factory.StartNew(() =>
                            {
                                sw.Stop();
                                var tempSleep = (int)(realSuspendSeconds * 1000 - sw.ElapsedMilliseconds);
                                System.Threading.Thread.Sleep(tempSleep > 0 ? tempSleep : 0);
                                ExecScript("faceIdentify.hidePrintProgress();");
                            });
                        }
                    }
                    else
                    {
                        var errorMsg = string.IsNullOrWhiteSpace(result.NotAllowPrintErrorMessage) ? SR.GetResource("当前来宾胸牌已经超过规定的最大打印次数，如需帮助请联系管理人员！")
                            : result.NotAllowPrintErrorMessage;
                        ExecScript("mask.init('" + errorMsg + "');");//显示自定义错误提示窗口
                    }
                }
            }
            else
            {
                // Stops the engine and shows the member's photo until CancelSuspendFaceSignIn
                // restarts it; the host report runs in the background and its failure only goes to
                // the console.
                SuspendFaceSignIn(result.UserList[0]);
                //显示签到结果到主机
                Task.Factory.StartNew(() =>
                {
                    var actionResult = QDServiceHelper.SignInResultDisplayToServer(result, "");
                    if (actionResult == null || !actionResult.success)
                    {
                        string errorMsg = actionResult != null ? actionResult.msg : SR.GetResource("主机没有有效的返回");
                        ExecScript("console.log('显示签到结果到主机报错，信息：" + errorMsg + "');");//失败继续执行
                    }
                });
            }
            // The gate call runs for both branches, after the result is shown.
            OpenWingGateDoor(result.UserList[0].uuid);//签到成功打开通道闸机
        }

        /// <summary>
        /// The checks run in order: no result, then a timeout error, then any other error, then a
        /// not-allowed member, then any remaining failure, each showing a different page message.
        /// </summary>
        private void ShowFaceSignInFailResultToWebView(SignInWithCodeResult result)
        {
            if (result == null)
            {
                ExecScript("faceIdentify.identifyError(faceIdentify._ErrorPersonInfo);console.log('签到失败，没有返回签到结果！');");
                return;
            }
            if (result.LastError != null)
            {
                var ex = result.LastError;
                if ((ex is WebException) && ((WebException)ex).Status == WebExceptionStatus.Timeout)
                {
                    ExecScript("faceIdentify.identifyError('网络请求超时');");
                    return;
                }
                ExecScript("faceIdentify.identifyError(faceIdentify._ErrorPersonInfo);");
                return;
            }
            if (!result.CanScan)
            {
                ExecScript("faceIdentify.identifyError(faceIdentify._SignInNotAllowTitleInfo);console.log('识别成功，签到失败，不在名单内！');");
                return;
            }
            ExecScript("faceIdentify.identifyError(faceIdentify._ErrorPersonInfo);console.log('签到失败！');");
        }

        /// <summary>
        /// A view model with no join tells the page to show the failed sign-in state; it is fetched
        /// by id like a normal result.
        /// </summary>
        private void ShowCabinetsSingleFaceSignFailResultToWebView(bool isOtherInput = false)
        {
            var viewModel = new SignInResultHtmlViewModel
            {
                Join = null,
            };
            var resultId = SignInResultViewModelCache.DefaultCache.AddOrUpdate(viewModel);
            ExecScript(string.Format("engine.showSignInResultById('{0}',{1})", resultId, isOtherInput.ToString().ToLower()));
        }

        private void OpenWingGateDoor(string uuid)
        {
            // Only when gate opening is enabled: a local HTTP request passes the gate address and
            // member uuid, and both the reply and any error are written to the page console.
            if (ApplicationFramework.IsSignInSuccessOpenWingGate)
            {
                try
                {
                    var res = new WebClient() { Encoding = Encoding.UTF8 }.DownloadString(string.Format("http://localhost:51785/ext/opendoor?ip={0}&uuid={1}", ApplicationFramework.DefaultWingGateIpAddress, uuid));
                    ExecScript("console.log('开启闸机','" + res + "')");
                }
                catch (Exception ex)
                {
                    ExecScript("console.log(" + JsonConvert.SerializeObject(new
                    {
                        Title = SR.GetResource("开闸机报错信息"),
                        Message = ex.Message
                    }) + ");");
                }
            }
        }

        #endregion

        #region 多人脸识别处理

        private void ProcessMultiPersonFaceIdentifyCompleted(FaceIdentifyCompletedEventArgs e)
        {
            // No face or too many faces are shown from the parked result and nothing else happens:
            // no sign-in, no suspend, no sound.
            if (e.IdentifyResult.ResultType == FaceIdentifyResultType.NoFace || e.IdentifyResult.ResultType == FaceIdentifyResultType.TooManyFaces)
            {
                var id = Guid.NewGuid().ToString();
                _faceIdentityResults.GetOrAdd(id, e.IdentifyResult);
                ExecScript("faceIdentify.showFaceIdentityResult('" + id + "');");
                return;
            }
            var results = e.IdentifyResult.Results ?? new List<PersonFaceIdentifyResult>();
            var engine = GetDefaultFaceIdentityEngine();
            // Keeps every face whose candidates pass the engine's acceptable-candidate threshold;
            // the rest are handled as unmatched below.
            var bestResults = results.GetMatchIdenifyResults(engine.AcceptableCandidate);

            List<SignInWithCodeResult> signInResults = null;
            var personFaces = new List<PersonFace>();
            if (bestResults.Any())
            {
                List<string> personIds = new List<string>();
                foreach (var bestResult in bestResults)
                {
                    var faceInfo = bestResult.Face.FaceRectangle;
                    // Each matched face uses its highest-confidence candidate, and its crop is
                    // kept with the person id for the cut-image step.
                    var candidate = bestResult.Candidates.OrderByDescending(t => t.Confidence).First();
                    ExecScript(string.Format("console.log('    Face[x:{0},y:{1},w:{2},h:{3}]；Code[{4}]；Confidence:[{5}]');"
                        , faceInfo.Left, faceInfo.Top, faceInfo.Width, faceInfo.Height
                         , candidate.PersonId, candidate.Confidence));
                    personIds.Add(candidate.PersonId);
                    var perPerson = new PersonFace()
                    {
                        PersonId = candidate.PersonId,
                        PersonFaceImg = GetFaceImg(e.Image, bestResult.Face.FaceRectangle)
                    };
                    personFaces.Add(perPerson);
                }
                // All matched ids go to the service in one batch call; on failure the results stay
                // null.
                DoMultiPersonSignIn(personIds, out signInResults);
                //补偿处理未检查的头像
                if (_currentStyle.SystemSettingModel.EnableFaceCutImage)
                {
                    if (signInResults != null)
                    {
                        var needJoins = GetNotFaceCutImageJoinsByResults(signInResults);
                        SaveSignInSuccessJoinsFaceCutImage(needJoins, personFaces);
                    }
                }
            }
            // Unmatched faces are appended with empty ids after the matched ones, so the face list
            // keeps matched faces first.
            var failBestResults = results.Except(bestResults);
            if (failBestResults.Any())
            {
                foreach (var failResult in failBestResults)
                {
                    var perPerson = new PersonFace()
                    {
                        PersonId = string.Empty,
                        PersonFaceImg = GetFaceImg(e.Image, failResult.Face.FaceRectangle)
                    };
                    personFaces.Add(perPerson);
                }
            }
            // The engine pauses for the full success interval whether or not anyone signed in, and
            // the success tone plays if any single sign-in succeeded.
            var isSuccess = signInResults != null && signInResults.Any(t => t.IsSuccess);
            var faceWaitIdentifySeconds = _currentStyle.SystemSettingModel.SuccessfulWaitInterval;
            engine.Suspend((double)faceWaitIdentifySeconds);
            ShowMultiFaceSignInResult(signInResults, personFaces);
            PlaySound(isSuccess);
        }

        /// <summary>
        /// Collects only the first user of each non-null result whose cut face image path is still
        /// empty.
        /// </summary>
        private List<CLEventUserJoin> GetNotFaceCutImageJoinsByResults(List<SignInWithCodeResult> signResults)
        {
            var joins = new List<CLEventUserJoin>();
            if (signResults != null && signResults.Count > 0)
            {
                foreach (var r in signResults)
                {
                    if (r != null)
                    {
                        if (r.UserList != null && r.UserList.Count > 0 && string.IsNullOrEmpty(r.UserList[0].FaceCutImagePath))
                        {
                            joins.Add(r.UserList[0]);
                        }
                    }
                }
            }
            return joins;
        }

        /// <summary>
        /// Runs on a background task; each join is paired with the face whose PersonId equals its
        /// sign-in code, and joins without a match are skipped.
        /// </summary>
        private void SaveSignInSuccessJoinsFaceCutImage(List<CLEventUserJoin> joins, List<PersonFace> faces)
        {
            if (joins != null && joins.Count > 0 && faces != null && faces.Count > 0)
            {
                Task.Factory.StartNew(() =>
                {
                    foreach (var join in joins)
                    {
                        var face = faces.FirstOrDefault(t => t.PersonId == join.SignInCode);
                        if (face != null)
                        {
                            string fileName = SaveImageToLocal(face.PersonFaceImg);
                            if (!string.IsNullOrEmpty(fileName))
                            {
                                ServiceApiHelper.SaveUserFaceCutImage(join.uuid, fileName);
                            }
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Returns only the new GUID file name, not the full path, since that name is what
        /// SaveUserFaceCutImage receives; any decode or save failure returns an empty string.
        /// </summary>
        private string SaveImageToLocal(string base64Img)
        {
            if (!string.IsNullOrWhiteSpace(base64Img))
            {
                try
                {
                    var bstr = Convert.FromBase64String(base64Img);
                    string fileName = Guid.NewGuid().ToString("N") + ".png";
                    using (var ms = new MemoryStream(bstr))
                    {
                        using (var image = Image.FromStream(ms))
                        {
                            string saveDirName = EventImageVisitorFactory.GetEventImageVisitor(_currentEvent.EventId).BasePath;
                            saveDirName = Path.Combine(saveDirName, fileName);
                            image.Save(saveDirName);
                        }
                    }
                    return fileName;
                }
                catch (Exception)
                {
                }
            }
            return string.Empty;
        }

        private void ShowMultiFaceSignInResult(List<SignInWithCodeResult> signResults, List<PersonFace> faces)
        {
            // Two entries are parked: the results under this id and the faces under a new id from
            // SendFaceResult; the face call reaches the page before the result call.
            var id = Guid.NewGuid().ToString();
            var results = GetMultiFaceSignInResult(signResults);
            faces = faces ?? new List<PersonFace>();
            _faceIdentityTempDictionary.GetOrAdd(id, results);
            SendFaceResult(faces);
            ExecScript("faceIdentify.showMultiFaceSignInResult('" + id + "')");
        }

        private List<SignInResultHtmlViewModel> GetMultiFaceSignInResult(List<SignInWithCodeResult> results)
        {
            var datas = new List<SignInResultHtmlViewModel>();
            if (results != null && results.Count > 0)
            {
                foreach (var result in results)
                {
                    // A result with no users still adds a view model with a null join, so the list
                    // has exactly one entry per sign-in result.
                    if (result.UserList != null && result.UserList.Count > 0)
                    {
                        var join = result.UserList[0];
                        ProcessShowToWebJoin(join);
                        var viewModel = new SignInResultHtmlViewModel
                        {
                            Join = join,
                            IsRepeat = result.IsRepeat
                        };
                        datas.Add(viewModel);
                    }
                    else
                    {
                        var viewModel = new SignInResultHtmlViewModel
                        {
                            Join = null
                        };
                        datas.Add(viewModel);
                    }
                }
            }
            return datas;
        }

        /// <summary>
        /// 进行人脸签到
        /// </summary>
        /// <param name="personIds">人脸注册时的PersonId，此处为签到码</param>
        /// <param name="signInResults"></param>
        /// <returns></returns>
        private void DoMultiPersonSignIn(List<string> personIds, out List<SignInWithCodeResult> signInResults)
        {
            // Null means no sign-in was attempted or the call failed; ids are joined by commas,
            // e.g. `A`, `B` become `A,B`.
            signInResults = null;
            if (personIds != null && personIds.Any())
            {
                try
                {
                    if (_activedSpot == null)
                    {
                        _activedSpot = QDServiceHelper.GetActivedSpot(_currentEvent.EventId);
                    }
                    ShowSignInWaittingMessage();
                    var cverResults = QDServiceHelper.SignInWithPersonIds(_currentEvent.EventId, _activedSpot.SpotId, string.Join(",", personIds.ToArray()), "", SignInDirection.None, _activedSpot.SpotAction >= 3);
                    signInResults = cverResults;
                }
                catch (Exception ex)
                {
                    ExecScript("console.log(" + JsonConvert.SerializeObject(new
                    {
                        Title = "DoMultiPersonSignIn报错信息",
                        Message = ex.Message
                    }) + ");");

                    // After a failure the page is told to restore its identify state so it does
                    // not stay on the waiting message.
                    ExecScript("faceIdentify.restore();");
                }
            }
        }

        #endregion

        #region 自动识别失败保存图片
        public void StartRecordIdentifyFailedImage()
        {
            _recordIdentifyFailedImage = true;
            ExecScript("console.log('start record identify failed image successed...图片保存在程序目录的IdentifyFailedImages文件夹下，以当前时间格式命名');");
        }

        public void StopRecordIdentifyFailedImage()
        {
            _recordIdentifyFailedImage = false;
            ExecScript("console.log('stop record identify failed image successed...');");
        }

        private void RecordIdentifyFailedImage(FaceIdentifyCompletedEventArgs e)
        {
            // No-face and too-many-face frames are never saved; others are written on a background
            // task as PNG, named by the current time in the format below.
            if (_recordIdentifyFailedImage && e.IdentifyResult.ResultType != FaceIdentifyResultType.NoFace && e.IdentifyResult.ResultType != FaceIdentifyResultType.TooManyFaces)
            {
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        //根据当前时间使用yyyy_MM_dd_HH_mm_ss_fff格式生成文件名
                        var fileName = DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss_fff");
                        var basePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IdentifyFailedImages");
                        if (!Directory.Exists(basePath))
                        {
                            Directory.CreateDirectory(basePath);
                        }
                        basePath = Path.Combine(basePath, fileName + ".png");
                        e.Image.Save(basePath, ImageFormat.Png);
                    }
                    catch (Exception ex)
                    {
                        ExecScript(string.Format("console.log('RecordIdentifyFailedImage报错信息：{0}');", ex));
                    }
                });
            }
        }
        #endregion

        //人脸识别功能
        public void FaceIdentify(string imgUrl, string json)
        {
            try
            {
                // Only a PNG data-URL prefix is removed; the rest is queued on the engine as
                // base64 text, and errors go to the page console.
                var base64 = imgUrl.Replace("data:image/png;base64,", "");
                var engine = GetDefaultFaceIdentityEngine();
                engine.AddNew(base64);
            }
            catch (Exception ex)
            {
                ExecScript("console.log(" + JsonConvert.SerializeObject(new
                {
                    Title = "FaceIdentify报错信息",
                    Message = ex.Message
                }) + ");");
            }
        }

        public string GetFaceIdentityResult(string resultId)
        {
            FaceIdentifyResult tempResult;
            if (_faceIdentityResults.TryRemove(resultId, out tempResult))
            {
                return JsonConvert.SerializeObject(tempResult);
            }
            // Returns the text `null` when the id is unknown or already taken, so the page's JSON
            // parse yields null.
            return "null";
        }

        public string GetFaceIdentityTempData(string id)
        {
            object tempResult;
            // Removed on read like the other parked entries; an unknown id returns an empty string
            // rather than `null`.
            if (_faceIdentityTempDictionary.TryRemove(id, out tempResult))
            {
                JsonConvert.SerializeObject(tempResult);
                return JsonConvert.SerializeObject(tempResult);
            }
            return string.Empty;
        }

        /// <summary>
        /// 暂停人脸识别
        /// </summary>
        public void SuspendFaceSignIn(CLEventUserJoin join)
        {
            // Stops the engine instead of suspending it for a set time, so identification stays
            // off until CancelSuspendFaceSignIn starts it again.
            GetDefaultFaceIdentityEngine().Stop();
            string fileName = GetRelativePath(join.GetPhotoFullPath());
            ExecScript("faceIdentify.suspend('" + fileName + "');");
        }

        /// <summary>
        /// 继续人脸识别
        /// </summary>
        public void CancelSuspendFaceSignIn()
        {
            GetDefaultFaceIdentityEngine().Start();
            ExecScript("faceIdentify.cancelSuspend();");
        }

        public string GetImageData(string imgPath)
        {
            try
            {
                // Reverses GetRelativePath by dropping `../../` and prefixing the application
                // folder; paths that resolve outside that folder or do not exist return an empty
                // string.
                var basePath = AppDomain.CurrentDomain.BaseDirectory + imgPath.Replace("../../", "");
                if (!IsPathInsideDirectory(basePath, AppDomain.CurrentDomain.BaseDirectory))
                {
                    return "";
                }
                if (!File.Exists(basePath))
                {
                    return "";
                }
                Image img = Image.FromFile(basePath);
                MemoryStream ms = new MemoryStream();
                // The image is written in its stored format, but the result is always prefixed as
                // a PNG data URL.
                img.Save(ms, img.RawFormat);
                return "data:image/png;base64," + Convert.ToBase64String(ms.ToArray());
            }
            catch (Exception)
            {
                return "";
            }
        }
        #endregion

        #region 获取参数
        public bool IsDefaultTemplate()
        {
            // A style without a file config id counts as default, which includes the in-memory
            // default built when no style file is found.
            return _currentStyle == null || string.IsNullOrWhiteSpace(_currentStyle.FileConfigId);
        }

        public int GetSuccessfulWaitInterval()
        {
            // The cast applies before the multiplication, so any fraction in the setting is
            // dropped first: 2.5 would give 2000 ms.
            return (int)_currentStyle.SystemSettingModel.SuccessfulWaitInterval * 1000;
        }

        public bool GetFaceSignInModel()
        {
            return _currentStyle.SystemSettingModel.EnableSelfHelpFaceSignIn;
        }

        public void SetFaceSignInModel(bool isSelfHelpModel)
        {
            // The style file is written only when the value actually changes;
            // SetEnableFaceCutImage follows the same rule.
            if (isSelfHelpModel != _currentStyle.SystemSettingModel.EnableSelfHelpFaceSignIn)
            {
                _currentStyle.SystemSettingModel.EnableSelfHelpFaceSignIn = isSelfHelpModel;
                EventScreenStyleManager.SaveStyleToLocal(_currentStyle, _styleConfigBinFullPath);
            }
        }

        public bool GetEnableFaceCutImageStatus()
        {
            return _currentStyle.SystemSettingModel.EnableFaceCutImage;
        }

        public void SetEnableFaceCutImage(bool isEnable)
        {
            if (isEnable != _currentStyle.SystemSettingModel.EnableFaceCutImage)
            {
                _currentStyle.SystemSettingModel.EnableFaceCutImage = isEnable;
                EventScreenStyleManager.SaveStyleToLocal(_currentStyle, _styleConfigBinFullPath);
            }
        }

        public string GetFaceSignInSuccessWaitMessage()
        {
            return _currentStyle.SystemSettingModel.FaceSignInSuccessWaitMessage;
        }

        public string GetMustHaveFaceInfo()
        {
            var setting = _currentStyle.SystemSettingModel;
            return GetTextInfoJson(setting.MustHaveFaceText, setting.MustHaveFaceTextForeColor, setting.MustHaveFaceTextFont);
        }

        public string GetFaceIdentifyInfo()
        {
            var setting = _currentStyle.SystemSettingModel;
            return GetTextInfoJson(setting.FaceIdentifyText, setting.FaceIdentifyTextForeColor, setting.FaceIdentifyTextFont);
        }

        public string GetErrorPersonInfo()
        {
            var setting = _currentStyle.SystemSettingModel;
            return GetTextInfoJson(setting.SignInNotFindJoinTitle, setting.SignInNotFindJoinTitleForeColor, setting.SignInNotFindJoinTitleFont);
        }

        public string GetSignInNotAllowTitleInfo()
        {
            var setting = _currentStyle.SystemSettingModel;
            return GetTextInfoJson(setting.SignInNotAllowTitle, setting.SignInNotAllowTitleForeColor, setting.SignInNotAllowTitleFont);
        }

        public string GetSignInSuccessTitleInfo()
        {
            var setting = _currentStyle.SystemSettingModel;
            return GetTextInfoJson(setting.SignInSuccessTitle, setting.SignInSuccessTitleForeColor, setting.SignInSuccessTitleFont);
        }

        public string GetSignInRepeatTitleInfo()
        {
            var setting = _currentStyle.SystemSettingModel;
            return GetTextInfoJson(setting.SignInRepeatTitle, setting.SignInRepeatTitleForeColor, setting.SignInRepeatTitleFont);
        }

        public string GetMaxErrorCountInfo()
        {
            var setting = _currentStyle.SystemSettingModel;
            return JsonConvert.SerializeObject(new
            {
                Define = setting.IdentifyMaxErrorCount,
                Text = setting.IdentifyMaxErrorText
            });
        }

        /// <summary>
        /// 获取提示类型如等待类型
        /// </summary>
        /// <param name="text"></param>
        /// <param name="color"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        private string GetTextInfoJson(string text, Color color, Font font)
        {
            // A null font falls back to 40-point bold, and the color is sent as `rgb(r,g,b)` with
            // alpha dropped.
            font = font ?? new Font("微软雅黑", 40, FontStyle.Bold);
            return JsonConvert.SerializeObject(new
            {
                Text = text,
                Color = string.Format("rgb({0},{1},{2})", color.R, color.G, color.B),
                FontFamliy = font.FontFamily.Name,
                FontSize = font.SizeInPoints,
                FontWeight = font.Bold ? 700 : 400,
                FontStyle = font.Italic ? "italic" : "normal"
            });
        }

        /// <summary>
        /// Read once when the type is first used; an empty or missing setting falls back to the
        /// built-in waiting text.
        /// </summary>
        public static readonly string DefaultWaittingMessage = 
            !string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["loadingMessage"])
                ? ConfigurationManager.AppSettings["loadingMessage"]
                : "正在读取数据，请稍后...";

        /// <summary>
        /// Configured in HTML color syntax; when absent, a dark red is used.
        /// </summary>
        public static readonly Color DefaultWaittingMessageForeColor =
            !string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["loadingMessageColor"])
                ? ColorTranslator.FromHtml(ConfigurationManager.AppSettings["loadingMessageColor"])
                : Color.FromArgb(193, 0, 0);
        #endregion

        #region 模板切换

        /// <summary>
        /// 2016-09-02,支持切换类型（老的只能切换皮肤）
        /// </summary>
        /// <param name="screenType"></param>
        public void GotoExternalScreen(int screenType, bool isEditMode = false)
        {
            // An unknown screen type is ignored and nothing changes.
            var screenInfo = TemplateScreenConstants.Templates.FirstOrDefault(t => (int)t.ScreenType == screenType);
            if (screenInfo == null)
                return;
            var wasSinglePersonFaceIdentify = IsSinglePersonFaceIdentify;
            // Only the CabinetsMultiFace screen uses multi-person identification; every other
            // screen uses single-person.
            if (screenInfo.ScreenType == ScreenType.CabinetsMultiFace)
            {
                IsSinglePersonFaceIdentify = false;
            }
            else
            {
                IsSinglePersonFaceIdentify = true;
            }
            // The existing engine is released only when the mode flips, so the next
            // GetDefaultFaceIdentityEngine builds the matching kind.
            if (wasSinglePersonFaceIdentify != IsSinglePersonFaceIdentify)
            {
                ReleaseDefaultFaceIdentityEngine();
            }
            // The manager's edit mode is re-registered only when it differs from the requested
            // one.
            if (_templateManager.IsEidtMode() != isEditMode)
            {
                _templateManager.RegisterManagerMode(isEditMode);
            }
            _templateManager.RunTemplate(screenInfo);
            string path = _templateFilePathManager.GetRuntimeTemplatePath(screenInfo.TemplateName);
            // The screen type is set before the page loads, because the face handlers read it to
            // decide cabinet-specific behavior.
            _currentScreenType = screenInfo.ScreenType;
            _ownerCefWebScreen.LoadPage(path);
        }
        #endregion

        #region 网络通讯处理
        private void DefaultMonitor_NetworkStateChanged(object sender, NetworkStateChangedEventArgs e)
        {
            ExecScript("viewContainer.networkStateChanged();");
        }

        public bool GetNetworkIsConnected()
        {
            // Reports extranet access, not just a local network link.
            return NetworkStatusMonitor.DefaultMonitor.HasExtranet;
        }
        #endregion

        #region 人脸识别处理矩形
        /// <summary>
        /// 异步处理操作引擎
        /// </summary>
        private AsyncExcuteActionEngine _faceAsyncExcuteActionEngine;

        /// <summary>
        /// 获取人脸处理异步引擎
        /// </summary>
        /// <returns></returns>
        private AsyncExcuteActionEngine GetFaceAysncExcuteActionEngine()
        {
            // Created on first use without a lock; every face-rectangle action shares this one
            // engine.
            if (_faceAsyncExcuteActionEngine == null)
            {
                _faceAsyncExcuteActionEngine = new AsyncExcuteActionEngine();
            }
            return _faceAsyncExcuteActionEngine;
        }

        /// <summary>
        /// 处理人脸识别矩形
        /// </summary>
        /// <param name="imgUrl"></param>
        public void FaceRectsHandle(string imgUrl)
        {
            // Skips `data:,`, the data URL an empty canvas produces, as well as blank input.
            if (!string.IsNullOrWhiteSpace(imgUrl) && imgUrl!="data:,")
            {
                var base64ImageData = imgUrl.Replace("data:image/png;base64,", "");
                // The detection runs in a queued action so the page call returns at once; results
                // are percentages of the frame, and nothing is sent when no face is found.
                Action action = delegate
                 {
                     byte[] imgBytes = null;
                     try
                     {
                         imgBytes = Convert.FromBase64String(base64ImageData);
                         using (var cv = new FaceCV())
                         {
                             var results = cv.GetFaceRectPercent(imgBytes);
                             if (results != null && results.Any())
                             {
                                 var json = JsonConvert.SerializeObject(results);
                                 // The JSON is placed inside single quotes in the script call, so
                                 // the page receives it as a string to parse.
                                 ExecScript("faceIdentify.receiveFaceRects('" + json + "');");
                             }
                         }
                     }
                     catch (Exception ex)
                     {
                         ExecScript("console.log(" + JsonConvert.SerializeObject(new
                         {
                             Title = "FaceRectsHandle报错信息",
                             Message = ex.Message
                         }) + ");");
                         Logger.Error(ex);
                     }
                 };
                // The action is queued on the shared face engine; errors inside it are logged and
                // shown in the page console.
                GetFaceAysncExcuteActionEngine().AddNew(action);
            }
        }
        #endregion
    }
}
