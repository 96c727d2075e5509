/*
 * Maps screen and resource names to file locations under the application base directory for the
 * kiosk's HTML front end. Fixed system pages and images sit under htmls, while per-event
 * templates, avatars and generated files are keyed by the event id given to the constructor, so
 * instance members need an event and static members do not. Each page address is first built as a
 * "/www/..." pseudo-URL and then turned into an absolute file path by GetFullUrl. GetRelativePath
 * can turn such a path back into a lowercase "../../" address. It also reads system HTML container
 * and part templates, throwing when one is missing.
 */
using System;
using System.IO;
using SignIn.Entity.SelfServiceMachine;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;

namespace SignIn.SelfService.Core.Business
{
    public class TemplateFilePathManager
    {
        /// <summary>
        /// Event id fixed at construction; always positive, and used as the folder name under
        /// SssConfigs and avatar.
        /// </summary>
        private readonly long _currentEventId;

        public static string LocalSystemTemplateBasePath { get; private set; }

        public static string LocalSystemTemplatePartPath { get; private set; }

        public static string RuntimeTemplateBasePath { get; private set; }
        public static string LocalAvatarBasePath { get; private set; }

        /// <summary>
        /// Runs once before first use; every base path hangs off the application base directory,
        /// e.g. base + htmls\html\template and its part subfolder.
        /// </summary>
        static TemplateFilePathManager()
        {
            LocalSystemTemplateBasePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "htmls", "html", "template");
            LocalSystemTemplatePartPath = Path.Combine(LocalSystemTemplateBasePath, "part");
            LocalAvatarBasePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "avatar");
            RuntimeTemplateBasePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SssConfigs");
        }

        public TemplateFilePathManager(long eid)
        {
            // Zero and negative ids are rejected here, so every per-event path below gets a
            // positive folder name.
            if (eid <= 0)
            {
                throw new ArgumentNullException("eid");
            }

            _currentEventId = eid;
        }

        #region 获取URL

        #region 公共模板
        /// <summary>
        /// 启动页URL。
        /// </summary>
        public static string GetStartupScreenUrl()
        {
            return GetFullUrl(GetFixedPageReltivePath(Constants.TemplateFileNames.StartupScreen));
        }

        /// <summary>
        /// Per-event standby page, read from the event's SssConfigs folder.
        /// </summary>
        public string GetStandbyScreenUrl()
        {
            return GetFullUrl(GetTemplatePageReltivePath(Constants.TemplateFileNames.StandbyScreen));
        }

        /// <summary>
        /// Fixed fallback copy of the standby page, unlike GetStandbyScreenUrl which points into
        /// the event's folder.
        /// </summary>
        public static string GetDefaultStandbyScreenUrl()
        {
            return GetFullUrl(GetFixedPageReltivePath(Constants.TemplateFileNames.StandbyScreen));
        }

        public string GetWelcomeTemplateUrl()
        {
            return GetFullUrl(GetTemplatePageReltivePath(Constants.TemplateFileNames.WelcomeScreen));
        }
        #endregion

        #region 系统固定模板

        /// <summary>
        /// Login, maintenance, auth-confirm and failure pages are fixed system pages shared by all
        /// events, hence static.
        /// </summary>
        public static string GetLoginUrl()
        { 
            return GetFullUrl(GetFixedPageReltivePath("login.html")); 
        }
        #endregion

        #region 证件功能模板

        public string GetPrintCardMainUrl()
        {
            return GetFullUrl(GetTemplatePageReltivePath(Constants.TemplateFileNames.PrintCardIndexScreen));
        }

        public string GetPrintCardFunctionUrl()
        {
            return GetFullUrl(GetTemplatePageReltivePath(Constants.TemplateFileNames.PrintCardOperationScreen));
        }

        public string GetPrintCardConfirmUrl()
        {
            return GetFullUrl(GetTemplatePageReltivePath(Constants.TemplateFileNames.PrintCardConfirmScreen));
        }
        #endregion

        #region 扫描签到功能模板

        public string GetSignInMainUrl()
        {
            return GetFullUrl(GetTemplatePageReltivePath(Constants.TemplateFileNames.SignInIndexScreen));
        }

        public string GetSignInFunctionUrl()
        {
            return GetFullUrl(GetTemplatePageReltivePath(Constants.TemplateFileNames.SignInOperationScreen));
        }

        public string GetSignInSuccessUrl()
        {
            return GetFullUrl(GetTemplatePageReltivePath(Constants.TemplateFileNames.SignInResultScreen));
        }
        #endregion

        #region 编辑模板及维护

        public static string GetEditIndexUrl()
        {
             return GetFullUrl(GetFixedPageReltivePath("backstage-index.html"));
        }

        public string GetIndexUrl(MachineUseModeType workType)
        {
            var templateName = GetIndexTemplateName(workType);
            return GetFullUrl(GetTemplatePageReltivePath(templateName));
        }

        /// <summary>
        /// Idcard and Scan get their own index pages; KioskMode and any other value fall back to
        /// the welcome page.
        /// </summary>
        private string GetIndexTemplateName(MachineUseModeType workType)
        {
            switch (workType)
            {
                case MachineUseModeType.Idcard:
                    return Constants.TemplateFileNames.PrintCardIndexScreen;
                case MachineUseModeType.Scan:
                    return Constants.TemplateFileNames.SignInIndexScreen;
                case MachineUseModeType.KioskMode:
                default:
                    return Constants.TemplateFileNames.WelcomeScreen;
            }
        }

        public string GetSignInUrl(MachineUseModeType workType)
        {
            var templateName = GetFunctionTemplateName(workType);
            return GetFullUrl(GetTemplatePageReltivePath(templateName));
        }

        /// <summary>
        /// Same fallback as GetIndexTemplateName, but selecting the operation page for Idcard and
        /// Scan.
        /// </summary>
        private string GetFunctionTemplateName(MachineUseModeType workType)
        {
            switch (workType)
            {
                case MachineUseModeType.Idcard:
                    return  Constants.TemplateFileNames.PrintCardOperationScreen;
                case MachineUseModeType.Scan:
                    return Constants.TemplateFileNames.SignInOperationScreen;
                case MachineUseModeType.KioskMode:
                default:
                    return Constants.TemplateFileNames.WelcomeScreen;
            }
        }
        public string GetRegisterUrl()
        {
            return GetFullUrl(GetTemplatePageReltivePath(Constants.TemplateFileNames.RegistScreen));
        }

        /// <summary>
        ///     机器维护URL。
        /// </summary>
        public static string GetMaintenanceUrl()
        {
            return GetFullUrl(GetFixedPageReltivePath("maintenance-setting.html"));
        }
         
        public static string GetConfirmAuthUrl()
        {
            return GetFullUrl(GetFixedPageReltivePath("confirmauth.html"));
        }
        public static string GetFailureMaintainUrl()
        {
            return GetFullUrl(GetFixedPageReltivePath("equipment-maintenance.html"));
        }
        #endregion

        /// <summary>
        /// Template types not listed below leave url empty, so callers get an empty string rather
        /// than an exception.
        /// </summary>
        public string GetScreenUrl(TemplateType templateType)
        {
            var url = string.Empty;
            switch (templateType)
            {
                case TemplateType.Welcome:
                    url = GetWelcomeTemplateUrl();
                    break;
                case TemplateType.Register:
                    url = GetRegisterUrl();
                    break;
                case TemplateType.StandbyScreen:
                    url = GetStandbyScreenUrl();
                    break;
                case TemplateType.PrintCardIndex:
                    url = GetPrintCardMainUrl();
                    break;
                case TemplateType.PrintCardOperation:
                    url = GetPrintCardFunctionUrl();
                    break;
                case TemplateType.PrintCardConfirm:
                    url = GetPrintCardConfirmUrl();
                    break;
                case TemplateType.SignInIndex:
                    url = GetSignInMainUrl();
                    break;
                case TemplateType.SignInOperation:
                    url = GetSignInFunctionUrl();
                    break;
                case TemplateType.SignInSuccses:
                    url = GetSignInSuccessUrl();
                    break;
            }
            return url;
        }

        /// <summary>
        /// Fixed pages live under htmls/html; the leading "/www/" is stripped again by GetFullUrl.
        /// </summary>
        private static string GetFixedPageReltivePath(string htmlName)
        {
            return "/www/htmls/html/" + htmlName;
        }

        private static string GetFixedImagesReltivePath(string imageName)
        {
            return "/www/htmls/images/" + imageName;
        }

        /// <summary>
        /// For event 42 and page name P this gives "/www/SssConfigs/42/P", which GetFullUrl maps to
        /// the same folder as GetTemplateBasePath.
        /// </summary>
        private string GetTemplatePageReltivePath(string templateHtmlName)
        {
            return string.Format("{0}/{1}/{2}/{3}", "/www", "SssConfigs", _currentEventId, templateHtmlName);
        }
         
        #endregion

        #region 获取路径

        public string GetTemplateBasePath()
        {
            // Unlike GetRuntimeTemplateDirPath, this does not create the folder.
            return Path.Combine(RuntimeTemplateBasePath, _currentEventId.ToString());
        }

        public string GetTempUseFilesBasePath()
        {
            return Path.Combine(RuntimeTemplateBasePath, "TempUseFiles");
        }

        /// <summary>
        /// Null or whitespace input comes back unchanged. The whole path is lowercased before the
        /// base directory is removed, so the match ignores case but the result is lowercase too; a
        /// path outside the base directory keeps its full text. Example: with base C:\App\,
        /// C:\App\Avatar\7\A.png becomes avatar\7\a.png, then avatar/7/a.png, then
        /// ../../avatar/7/a.png.
        /// </summary>
        public static string GetRelativePath(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return path;
            }

            var result = path.ToLower().Replace(AppDomain.CurrentDomain.BaseDirectory.ToLower(), "");

            result = result.Replace("\\", "/");

            return string.Format("../../{0}", result);
        }

        /// <summary>
        /// Removes every "/www/" (including its leading slash) and converts to the platform
        /// separator before combining with the base directory; e.g. "/www/htmls/html/login.html"
        /// becomes base + htmls\html\login.html on Windows. The result is a file path, not a web
        /// URL.
        /// </summary>
        private static string GetFullUrl(string relativeUrl)
        {
            var current = relativeUrl.Replace("/www/", "").Replace('/', Path.DirectorySeparatorChar);

            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, current);
        }

        #region 系统模板

        public static string GetLocalViewHtmlContainerTemplate()
        {
            var path = Path.Combine(LocalSystemTemplateBasePath, Constants.TemplateFileNames.HtmlViewContainerTemplateName);

            string app;
            // A missing container template is treated as fatal: the caller gets an
            // InvalidOperationException with a localized message instead of empty text.
            if (File.Exists(path))
            {
                // StreamReader without an encoding argument reads UTF-8 unless a byte order mark
                // says otherwise; the using block closes the file before returning.
                using (var reader = new StreamReader(path))
                {
                    app = reader.ReadToEnd();
                }
            }
            else
            {
                throw new InvalidOperationException(string.Format(SR.GetResource("找不到系统展示模板【{0}】！"), Constants.TemplateFileNames.HtmlViewContainerTemplateName));
            }
            return app;
        }

        /// <summary>
        /// Same read-or-throw pattern as GetLocalViewHtmlContainerTemplate, for the edit container;
        /// the message text is shared.
        /// </summary>
        public static string GetLocalEditHtmlContainerTemplate()
        {
            var path = Path.Combine(LocalSystemTemplateBasePath, Constants.TemplateFileNames.HtmlEditContainerTemplateName);

            string app;
            if (File.Exists(path))
            {
                using (var reader = new StreamReader(path))
                {
                    app = reader.ReadToEnd();
                }
            }
            else
            {
                throw new InvalidOperationException(string.Format(SR.GetResource("找不到系统展示模板【{0}】！"), Constants.TemplateFileNames.HtmlEditContainerTemplateName));
            }
            return app;
        }
        /// <summary>
        /// partName is combined under the part folder as given, so it may include a subfolder; a
        /// missing file throws with partName in the message.
        /// </summary>
        public static string GetLocalPartSystemTemplate(string partName)
        {
            var path = Path.Combine(LocalSystemTemplatePartPath, partName);

            string app;
            if (File.Exists(path))
            {
                using (var reader = new StreamReader(path))
                {
                    app = reader.ReadToEnd();
                }
            }
            else
            {
                throw new InvalidOperationException(string.Format(SR.GetResource("找不到模板【{0}】！"), partName));
            }
            return app;
        }

        #endregion


        #region 运行路径

        /// <summary>
        /// Creates the event's folder under SssConfigs on demand, so callers get a path that
        /// exists; CreateDirectory also builds SssConfigs itself if absent.
        /// </summary>
        public string GetRuntimeTemplateDirPath()
        {
            var path = Path.Combine(RuntimeTemplateBasePath, _currentEventId.ToString());

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        public string GetEditTemplateImageDirPath()
        {
            // Only the event folder is ensured; the TemplateImages subfolder is not created here.
            return  Path.Combine(GetRuntimeTemplateDirPath(), "TemplateImages");
        }

        public string GetAvatarDirPath()
        {
            // Path is computed only; the folder is not created.
            return Path.Combine(LocalAvatarBasePath, _currentEventId.ToString());
        }

        public static string GetDefaultTemplateCoverUrl()
        {
            // Yields ../../htmls/images/default_screen.png, an address relative to the page
            // location rather than a file path.
            return GetRelativePath(GetFullUrl(GetFixedImagesReltivePath("default_screen.png")));
        }

        public string GetTemplateSourceUrl()
        {
            // For event 42 this is SssConfigs\42\42.zip under the base directory, and calling it
            // ensures the 42 folder exists.
            return Path.Combine(GetRuntimeTemplateDirPath(), _currentEventId.ToString()) + ".zip";
        }

        public string GetDefaultCodeImageUrl()
        {
            // File name is the default sign-in code with a QRCode.jpg suffix, in the shared
            // TempUseFiles folder rather than the event folder.
            return Path.Combine(GetTempUseFilesBasePath(), Framework.Builtin.DefaultValueConstants.DefaultSignInCode + "QRCode.jpg");
        }

        public string GetDefaultBarCodeImageUrl()
        {
            // Same folder and naming as GetDefaultCodeImageUrl, with a BarCode.jpg suffix.
            return Path.Combine(GetTempUseFilesBasePath(), Framework.Builtin.DefaultValueConstants.DefaultSignInCode + "BarCode.jpg");
        }

        public static string GetDefaultUserJoinImageUrl()
        {
            return GetRelativePath(GetFullUrl(GetFixedImagesReltivePath("SignIn_DefaultPhoto.png")));
        }

        public string GetAvatarRelativeUrl(string relativeUrl)
        {
            // Null or empty input comes back unchanged.
            if (string.IsNullOrEmpty(relativeUrl))
            {
                return relativeUrl;
            }
            var reletiveUrl = relativeUrl.Replace(@"/", @"\");

            var baseUrl = GetAvatarDirPath();

            // One leading backslash is dropped because Path.Combine returns a rooted second
            // argument as is, which would discard the avatar folder.
            if (reletiveUrl.StartsWith((@"\")))
            {
                reletiveUrl = reletiveUrl.Substring(1);
            }
            // Example: event 7 and "/photos/a.jpg" give avatar\7\photos\a.jpg under the base, then
            // ../../avatar/7/photos/a.jpg.
            var result = Path.Combine(baseUrl, reletiveUrl);
            return GetRelativePath(result);
        }

        #endregion

        #endregion


    }
}
