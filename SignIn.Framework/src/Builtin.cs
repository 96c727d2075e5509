/*
 * Holds the program's shared settings as static members: fixed values such as reserved user ids,
 * paging sizes, formats and file names, plus service settings that read App.config AppSettings
 * first and fall back to a ResourceVisitor string when the setting is null or empty. Static
 * readonly fields are computed once per AppDomain, before first use, so later config edits need a
 * restart. A bool or float setting that fails to parse surfaces as a TypeInitializationException
 * on that first use. Some Application URIs have no fallback and stay null when missing. ExtScreen
 * adds lookups that scan running processes for its listed executable names.
 */
using SignIn.Entity;
using SignIn.Framework.Resource;
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Text;

namespace SignIn.Framework
{
    /// <summary>
    /// 内置关键常量信息
    /// </summary>
    public static class Builtin
    {

        #region 常量

        /// <summary>
        /// 通道集合标题名
        /// </summary>
        public const string ImportSourceFileCateTitleName = "通道";

        /// <summary>
        /// 票种集合标题名
        /// </summary>
        public const string ImportSourceFileTicketTitleName = "票种";

        /// <summary>
        /// 未找到参会者
        /// </summary>
        public const string SignInNotFoundJoinDesc = "没有找到参会者，请重新输入！";
        /// <summary>
        /// 参会者未在允许名单
        /// </summary>
        public const string SignInNotAllowDesc = "参会者不在允许名单内，请重新输入！";


        /// <summary>
        /// 现场登记，在线用户Id，与后台服务器中约定的值一致
        /// </summary>
        public static readonly long SpotOnlineUserId = -1;
        /// <summary>
        /// 局域网，在线用户Id，与后台服务器中约定的值一致
        /// </summary>
        public static readonly long LanOnlineUserId = -2;

        /// <summary>
        /// 公共(在线)用户Id
        /// </summary>
        public static readonly long PublicOnlineUserId = -9;

        /// <summary>
        /// 调试模式：签到用户默认登录超时（小时）
        /// </summary>
        public static readonly double DebugDefaultUserLoginTimeoutHours = 0.05;
        /// <summary>
        /// 发布模式：签到用户默认登录超时（小时）
        /// </summary>
        public static readonly double ReleaseDefaultUserLoginTimeoutHours = 48;

        /// <summary>
        /// 会议默认编号
        /// </summary>
        public static readonly long DefaultEventId = 0;
        /// <summary>
        /// 现场默认编号
        /// </summary>
        public static readonly long DefaultSpotId = 0;
        /// <summary>
        /// 设备默认编号
        /// </summary>
        public static readonly long DefaultDeviceId = 0;

        /// <summary>
        /// 默认最小分页大小
        /// </summary>
        public static readonly int DefaultMinPageSize = 4;
        /// <summary>
        /// 默认分页大小
        /// </summary>
        public static readonly int DefaultPageSize = 10;
        /// <summary>
        /// 默认最大分页大小
        /// </summary>
        public static readonly int DefaultMaxPageSize = 100000;
        /// <summary>
        /// 默认最大下载大小，最大下载大小不得大于最大分页大小
        /// </summary>
        public static readonly int DefaultMaxDownloadSize = 20000;
        /// <summary>
        /// 系统最大差量下载大小，最大下载大小不得大于最大分页大小
        /// </summary>
        public static readonly int DefaultDiffMaxDownloadSize = 10000;
        /// <summary>
        /// 分页起始索引
        /// </summary>
        public static readonly int DefaultPageStartIndex = 1;
        /// <summary>
        /// 默认读取本地数据分页大小
        /// </summary>
        public static readonly int DefaultReadLocalDataPageSize = 300;
        /// <summary>
        /// 默认将数据写入到数据库分页大小
        /// </summary>
        public static readonly int DefaultWriteLocalDataPageSize = 100;
        /// <summary>
        /// 导入批处理大小
        /// </summary>
        public static readonly int ImportUploadBatchSize = 1000;

        /// <summary>
        /// 默认最大下载线程数量
        /// </summary>
        public static readonly int DefaultMaxDownloadThreadCount = 3;
        /// <summary>
        /// 系统默认下载每批参会者大小
        /// </summary>
        public static readonly int DefaultMaxDownloadPageSize = 1000;

        /// <summary>
        /// 用于隐藏信息默认值
        /// </summary>
        public static readonly string HideInfoContent = "信息已隐藏";

        /// <summary>
        /// 参会者更新后不计算活动轨迹的字段名
        /// </summary>
        public static readonly string[] DefaultNotCalculteModifyJoinFieldNames
            = new string[] { "__v", "LocalId", "OrderIdList" };

        /// <summary>
        /// 默认编码
        /// </summary>
        public static readonly Encoding DefaultEncoding = DefaultValueConstants.DefaultEncoding;
        #endregion

        #region Youtu人脸识别接口参数
        /// <summary>
        /// 优图api应用AppId
        /// </summary>
        public static readonly string YoutuAppId =
                string.IsNullOrEmpty(ConfigurationManager.AppSettings["YoutuAppId"]) ?
                        ResourceVisitor.GetString("YoutuAppId") : ConfigurationManager.AppSettings["YoutuAppId"];

        /// <summary>
        /// 优图应用密钥
        /// </summary>
        public static readonly string YoutuSecretId =
                string.IsNullOrEmpty(ConfigurationManager.AppSettings["YoutuSecretId"]) ?
                        ResourceVisitor.GetString("YoutuSecretId") : ConfigurationManager.AppSettings["YoutuSecretId"];
        
        /// <summary>
        /// 优图应用密钥
        /// </summary>
        public static readonly string YoutuSecretKey =
                string.IsNullOrEmpty(ConfigurationManager.AppSettings["YoutuSecretKey"]) ?
                        ResourceVisitor.GetString("YoutuSecretKey") : ConfigurationManager.AppSettings["YoutuSecretKey"];

        /// <summary>
        /// 优图应用用户ID
        /// </summary>
        public static readonly string YoutuUserId =
                string.IsNullOrEmpty(ConfigurationManager.AppSettings["YoutuUserId"]) ?
                        ResourceVisitor.GetString("YoutuUserId") : ConfigurationManager.AppSettings["YoutuUserId"];

        /// <summary>
        /// 人脸核身阈值
        /// </summary>
        public static readonly float Confidence =
                string.IsNullOrEmpty(ConfigurationManager.AppSettings["Confidence"]) ?
                        float.Parse(ResourceVisitor.GetString("Confidence")) : float.Parse(ConfigurationManager.AppSettings["Confidence"]);

        /// <summary>
        ///是否配置开启opencv人脸上传
        /// </summary>
        public static readonly bool IsOpenFaceUpload =
               string.IsNullOrEmpty(ConfigurationManager.AppSettings["IsOpenFaceUpload"]) ?
                       Boolean.Parse(ResourceVisitor.GetString("IsOpenFaceUpload")) : Boolean.Parse(ConfigurationManager.AppSettings["IsOpenFaceUpload"]);
        #endregion
        
       #region 微软AI人脸识别相关配置

        /// <summary>
        /// 微软Face Api Uri
        /// </summary>
        public static  readonly string MicrosoftFaceApiUri =
                    string.IsNullOrEmpty(ConfigurationManager.AppSettings["MicrosoftFaceApiUri"]) ?
                            ResourceVisitor.GetString("MicrosoftFaceApiUri") : ConfigurationManager.AppSettings["MicrosoftFaceApiUri"];

         /// <summary>
         /// 微软Face Api Subscription Key
         /// </summary>
        public  static  readonly string MicrosoftFaceApiSubscriptionKey =
                string.IsNullOrEmpty(ConfigurationManager.AppSettings["MicrosoftFaceApiSubscriptionKey"]) ?
                        ResourceVisitor.GetString("MicrosoftFaceApiSubscriptionKey") : ConfigurationManager.AppSettings["MicrosoftFaceApiSubscriptionKey"];
        
        /// <summary>
        /// Face Api Type(Microsoft , Youtu)
        /// </summary>
        public static readonly string UsedFaceApiType =
            string.IsNullOrEmpty(ConfigurationManager.AppSettings["UsedFaceApiType"]) ?
                    ResourceVisitor.GetString("UsedFaceApiType") : ConfigurationManager.AppSettings["UsedFaceApiType"];
        #endregion

       #region 人脸识别服务器接口参数
        /// <summary>
        /// 人脸识别服务接口
        /// </summary>
        public static readonly string FaceApiUrl =
            string.IsNullOrEmpty(ConfigurationManager.AppSettings["FaceApiUrl"]) ?
                    ResourceVisitor.GetString("FaceApiUrl") : ConfigurationManager.AppSettings["FaceApiUrl"];

        /// <summary>
        /// 是否启用云端Face人脸识别代理
        /// </summary>
        public static readonly bool EnableFaceProxy =
            (string.IsNullOrEmpty(ConfigurationManager.AppSettings["EnableFaceProxy"]) ?
                ResourceVisitor.GetString("EnableFaceProxy") : ConfigurationManager.AppSettings["EnableFaceProxy"]) == "1";
        #endregion

        #region 默认值
        /// <summary>
        /// 常量默认值
        /// </summary>
        public static class DefaultValueConstants
        {
            /// <summary>
            /// 默认打印纸高度（毫米）
            /// A4 210mm x 297mm
            /// </summary>
            public static readonly double DefaultPrintPageHeight = 1150;

            /// <summary>
            /// 默认打印纸宽度（毫米）
            /// A4 210mm x 297mm
            /// </summary>
            public static readonly double DefaultPrintPageWidth = 794;


            /// <summary>
            /// 默认导出二维码图片尺寸
            /// </summary>
            public static readonly decimal DefaultExportQrCodeImageSize = 32;

            /// <summary>
            /// 默认二维码Logo大小
            /// </summary>
            public static readonly int DefaultQrLogoSize = 36;
            /// <summary>
            /// 默认签到码
            /// </summary>
            public static readonly string DefaultSignInCode = "0000000";

            /// <summary>
            /// 默认打印DPI
            /// </summary>
            public static readonly float DefaultPrintDpi = 96f;

            /// <summary>
            /// 默认示例签到记录
            /// </summary>
            public static CLEventUserJoin EventJoinExample = new CLEventUserJoin()
            {
                Address = SR.GetResource("地址"),
                Company = SR.GetResource("公司名称"),
                CountryEx = SR.GetResource("国家"),
                DepartmentEx = SR.GetResource("部门"),
                Email = "email@host.com",
                Mobile = "13800000000",
                RealName = SR.GetResource("姓名"),
                SignInCode = DefaultSignInCode
            };

            /// <summary>
            /// 默认编码
            /// </summary>
            public static readonly Encoding DefaultEncoding = Encoding.UTF8;

            /// <summary>
            /// 默认字体
            /// </summary> 
            public static readonly Font DefaultFont = new Font("微软雅黑", 14, GraphicsUnit.Pixel);

            /// <summary>
            /// 默认文字前景色
            /// </summary>
            public static readonly Color DefaultForeColor = Color.FromArgb(75, 96, 107);

            /// <summary>
            /// 最小默认时间
            /// </summary>
            public static readonly DateTime DefaultMinDateTime = new DateTime(1900, 1, 1);

            /// <summary>
            /// 默认获取锁对应的等待时间
            /// </summary>
            public static readonly TimeSpan DefaultMaxGetLockerTimeSpan = TimeSpan.FromMinutes(10);

            /// <summary>
            /// 默认系统日期格式化字符串
            /// </summary>
            public static readonly string DefaultDateStringFormater = "yyyy-MM-dd";

            /// <summary>
            /// 默认系统时间格式化字符串
            /// </summary>
            public static readonly string DefaultTimeStringFormater = "HH:mm:ss";

            /// <summary>
            /// 默认系统日期时间期格式化字符串
            /// </summary>
            public static readonly string DefaultDateTimeStringFormater = DefaultDateStringFormater + " " + DefaultTimeStringFormater;

            /// <summary>
            /// 调试日期格式化字符串
            /// </summary>
            public static readonly string DebugDateTimeStringFormater = "yyyy-MM-dd HH:mm:ss.fff";

            /// <summary>
            /// 默认签到码最小长度
            /// </summary>
            public static readonly int DefaultSignInCodeMinLength = 4;
            /// <summary>
            /// 默认签到码最大长度
            /// </summary>
            public static readonly int DefaultSignInCodeMaxLength = 100;

            /// <summary>
            /// 默认打印时一次允许的最大打印数
            /// </summary>
            public static readonly int DefaultMaxPrintBatchSize = 100;

            /// <summary>
            /// 从导入文件中默认读取最大允许未空列数
            /// </summary>
            public static readonly int ImportSourceFileDefaultMaxEmptyColumnCount = 2;
            /// <summary>
            /// 从导入文件中默认读取最大允许未空行数
            /// </summary>
            public static readonly int ImportSourceFileDefaultMaxEmptyRowCount = 2;

            /// <summary>
            /// 默认签到管理界面签到明细列表列数
            /// global::SignIn.Framework.Builtin+DefaultValueConstants.DefaultSignInDisplayTableColumnCount
            /// </summary>
            public static readonly int DefaultSignInDisplayTableColumnCount = 8;


            /// <summary>
            /// 默认离线编译工具编译下载照片最大高度
            /// SignIn.Framework.Builtin+DefaultValueConstants.DefaultDownEventJoinImageMaxHeight
            /// </summary>
            public static readonly int DefaultDownEventJoinImageMaxHeight = 800;

            /// <summary>
            /// 离线编译工具编译下载照片最大宽度
            /// SignIn.Framework.Builtin+DefaultValueConstants.DefaultDownEventJoinImageMaxWidth 
            /// </summary>
            public static readonly int DefaultDownEventJoinImageMaxWidth = 800;

            /// <summary>
            /// 离线编译工具编译下载签名照片最大高度
            /// SignIn.Framework.Builtin+DefaultValueConstants.DefaultDownSignImageMaxHeight 
            /// </summary>
            public static readonly int DefaultDownSignImageMaxHeight = 400;

            /// <summary>
            /// 离线编译工具编译下载签名照片最大宽度
            /// SignIn.Framework.Builtin+DefaultValueConstants.DefaultDownSignImageMaxWidth 
            /// </summary>
            public static readonly int DefaultDownSignImageMaxWidth = 400;
        }
        #endregion
        /// <summary>
        /// 应用常量信息
        /// </summary>
        public static class Application
        {
            /// <summary>
            /// 应用编号
            /// </summary>
            public static readonly string AppKey = ResourceVisitor.GetString("AppKey");

            /// <summary>
            /// 与应用编号对应的应用密码
            /// </summary>
            public static readonly string AppSecret = ResourceVisitor.GetString("AppSecret");

            /// <summary>
            /// 文件传输服务器Uri
            /// </summary>
            public static readonly string FileApiServerUri =
                 string.IsNullOrEmpty(ConfigurationManager.AppSettings["FileApiServerBaseUri"]) ?
                         ResourceVisitor.GetString("FileApiServerBaseUri") : ConfigurationManager.AppSettings["FileApiServerBaseUri"];

            /// <summary>
            /// API服务器Uri
            /// </summary>
            public static readonly string HostBase =
                string.IsNullOrEmpty(ConfigurationManager.AppSettings["ApiServerBaseUri"]) ?
                        ResourceVisitor.GetString("ApiServerBaseUri") : ConfigurationManager.AppSettings["ApiServerBaseUri"];

            /// <summary>
            /// 图片服务器Uri
            /// </summary>
            public static readonly string ImgServerBaseUri =
                string.IsNullOrEmpty(ConfigurationManager.AppSettings["ImgServerBaseUri"]) ?
                        ResourceVisitor.GetString("ImgServerBaseUri") : ConfigurationManager.AppSettings["ImgServerBaseUri"];

            /// <summary>
            /// 用户管理服务器AppKey(用于和移动端集成登录)
            /// </summary>
            public static readonly string UserUri = ConfigurationManager.AppSettings["UserUri"];

            /// <summary>
            /// SSO登录服务器AppKey
            /// </summary>
            public static readonly string SsoUri = ConfigurationManager.AppSettings["SsoUri"];

            /// <summary>
            /// 会议服务器AppKey
            /// </summary>
            public static readonly string EventUri = ConfigurationManager.AppSettings["EventUri"];

            /// <summary>
            /// 公司服务器AppKey
            /// </summary>
            public static readonly string CorpUri = ConfigurationManager.AppSettings["CorpUri"];

            /// <summary>
            /// 首页
            /// </summary>
            public static readonly string WwwUri = ConfigurationManager.AppSettings["WwwUri"];

            /// <summary>
            /// Meijia首页
            /// </summary>
            public static readonly string MeijiaUri = ConfigurationManager.AppSettings["MeijiaUri"];

            /// <summary>
            /// H5活动页站点的URI
            /// </summary>
            public static readonly string PelsatoUri = ConfigurationManager.AppSettings["PelsatoUri"];

            /// <summary>
            /// 支付站的URI
            /// </summary>
            public static readonly string PayUri = ConfigurationManager.AppSettings["PayUri"];

            /// <summary>
            /// 第三方查询API使用的域名
            /// </summary>
            public static readonly string La3188Uri = ConfigurationManager.AppSettings["la3188"];


            /// <summary>
            /// 汇报总结漫反射
            /// </summary>
            public static readonly string EventReportUri = ConfigurationManager.AppSettings["EventReportUri"];

            /// <summary>
            /// 短信智慧平台接口授权码
            /// </summary>
            public static readonly string SmsPriKey = ResourceVisitor.GetString("SmsPriKey");

            /// <summary>
            /// 得到本机域名指向的IP时使用的DNS服务
            /// </summary>
            public static readonly string DefaultDnsServerIp = "114.114.114.114";

            /// <summary>
            /// 检查能否升级应用程序的标记文件名
            /// </summary>
            public static readonly string CanUpgradeAppFlagFileName = "Upgrade.flg";

            /// <summary>
            /// 用于升级应用程序的外部程序名
            /// </summary>
            public static readonly string UpgradeAppName = "AppUpgrader.exe";
            /// <summary>
            /// 用于升级应用程序的外部程序名
            /// </summary>
            public static readonly string UpgradeAppNameV2 = "SignIn.AppUpgrader.exe";

            /// <summary>
            /// 新的用于升级应用程序的外部程序名
            /// </summary>
            public static readonly string UpgradeAppNewName = "AppUpgrader_new.exe";

            /// <summary>
            /// 新的用于升级应用程序的外部程序名
            /// </summary>
            public static readonly string UpgradeAppNewNameV2 = "SignIn.AppUpgrader_new.exe";

            /// <summary>
            /// 更新包名称
            /// </summary>
            public static readonly string UpgradePackageName = "update_file.zip";

            /// <summary>
            /// 默认更新包解压目录
            /// </summary>
            public static readonly string UpgradePackageUnzipDirName = "update_file";

            /// <summary>
            /// 更新包名称
            /// </summary>
            public static readonly string UpgradePackageNewName = "update_file_new.zip";

            /// <summary>
            /// 应用程序临时目录
            /// </summary>
            public static readonly string TempDirectoryPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Temps");

            /// <summary>
            /// 客户端系统配置文件路径
            /// </summary>
            public static readonly string SystemDesignsConfigFullPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                 "SystemDesigns.xml");

            /// <summary>
            /// 人脸检测对比间隔时间 修改为通过config文件读取
            /// </summary> 
            public static readonly string FaceCompareSecond = ConfigurationManager.AppSettings["FaceCompareSecond"];
        }

        /// <summary>
        /// 外置屏内置关键常量信息
        /// </summary>
        public static class ExtScreen
        {
            /// <summary>
            /// 自助签到机进程名称
            /// </summary>
            public const string SignInSelfServiceName = "SignIn.SelfService.exe";

            /// <summary>
            /// 外置屏程序名称
            /// </summary>
            public static readonly string ManagerProgramName = "ExpApp.exe";

            /// <summary>
            /// 外置屏程序名称V2
            /// </summary>
            public static readonly string ManagerV2ProgramName = "SignIn.ExternalScreen.exe";

            /// <summary>
            /// 辅助内置签到屏
            /// </summary>
            public static readonly string CardExtScreenProgramName = "SignIn.CardExternalScreen.exe";

            /// <summary>
            /// 外置屏配置文件存放目录名称
            /// </summary>
            public static readonly string ConfigFileDirName = "ExternalScreenConfigsV600";

            /// <summary>
            /// 签到平台名称
            /// </summary>
            public static readonly string SignInPlatformName = "SignIn.Platform.exe";

            /// <summary>
            /// 背景图文件名
            /// </summary>
            public static readonly string BgImageFileName = "bg.jpg";

            /// <summary>
            /// 屏界面类型
            /// </summary>
            public static class ScreenTypes
            {
                /// <summary>
                /// 背景界面
                /// </summary>
                public static readonly string Welcome = "welcome";
                /// <summary>
                /// 签到成功界面
                /// </summary>
                public static readonly string SingleSignInResult = "singleSignInResult";
                /// <summary>
                /// 多人签到成功界面
                /// </summary>
                public static readonly string MultipleSignInResult = "multipleSignInResult";
                /// <summary>
                /// 键盘签到界面
                /// </summary>
                public static readonly string KeyboardSignIn = "kbSignIn";
                /// <summary>
                /// 条码签到界面
                /// </summary>
                public static readonly string ScanSignIn = "scanSignIn";
                
                /// <summary>
                /// 全部屏界面类型
                /// </summary>
                public static readonly System.Collections.ObjectModel.ReadOnlyCollection<string>AllScreenTypes=new System.Collections.ObjectModel.ReadOnlyCollection<string>(new string[]
                {
                    ScreenTypes.Welcome,
                    ScreenTypes.SingleSignInResult,
                    ScreenTypes.MultipleSignInResult,
                    ScreenTypes.KeyboardSignIn,
                    ScreenTypes.ScanSignIn
                });
            }


            /// <summary>
            /// 默认界面配置文件扩展名
            /// </summary>
            public static readonly string DefaultConfigFileExtension = ".html";

            /// <summary>
            /// 默认脚本文件扩展名
            /// </summary>
            public static readonly string DefaultJsExtension = ".js";

            /// <summary>
            /// 默认背景配置文件名称
            /// </summary>
            public static readonly string WelcomeHtmlFileName = ScreenTypes.Welcome + DefaultConfigFileExtension;

            /// <summary>
            /// 默认单人签到到界面配置文件名称
            /// </summary>
            public static readonly string SingleSignInHtmlFileName = ScreenTypes.SingleSignInResult + DefaultConfigFileExtension;

            /// <summary>
            /// 默认多人签到界面配置文件名称
            /// </summary>
            public static readonly string MultipleSignInResultFileName = ScreenTypes.MultipleSignInResult + DefaultConfigFileExtension;

            /// <summary>
            /// 默认键盘签到界面配置文件名称
            /// </summary>
            public static readonly string KeyboardSignInFileName = ScreenTypes.KeyboardSignIn + DefaultConfigFileExtension;

            /// <summary>
            /// 默认条码签到界面配置文件名称
            /// </summary>
            public static readonly string ScanSignInFileName = ScreenTypes.ScanSignIn + DefaultConfigFileExtension;

            /// <summary>
            /// 默认使用外置屏配置版本 
            /// </summary>
            public static readonly string UsedDefaultExtScreenVersion = "v2";

            /// <summary>
            /// 默认使用外置屏配置版本 无CardExternalScreen启动模块(绝大多数) 
            /// </summary>
            public static readonly string DefaultExtScreenVersion1 = "v1";
            
            /// <summary>
            /// 默认使用外置屏配置版本 支持外置屏模块启动CradExternalScreen
            /// </summary>
            public static readonly string DefaultExtScreenVersion2 = "v2";

            #region 外置屏进程管理方法
            /// <summary>
            /// 得到客户端应用程序进程
            /// 
            /// </summary>
            /// <returns>外置屏进程实例，没有启动则返回null</returns>
            public static System.Diagnostics.Process GetCardExtScreenProcess()
            {
                // Walks every process on the machine and returns the first one that
                // Helper.SystemHelper.IsProcessOf matches to CardExtScreenProgramName, in whatever
                // order Process.GetProcesses yields them; if several instances run, which one
                // comes back depends on that order.
                foreach (var task in System.Diagnostics.Process.GetProcesses())
                {
                    // The match rule belongs to IsProcessOf; this method only supplies the name,
                    // so editing CardExtScreenProgramName changes which process is found here.
                    if (Helper.SystemHelper.IsProcessOf(task, Builtin.ExtScreen.CardExtScreenProgramName))
                    {
                        // Returning inside the loop ends the scan at the first match, so later
                        // matching processes are never examined.
                        return task;
                    }
                }
                // Null means nothing matched at scan time; a process started just after the scan
                // is not seen, so callers must null-check and may need to ask again.
                return null;
            }
            /// <summary>
            /// 得到客户端应用程序进程
            /// 
            /// </summary>
            /// <returns>外置屏进程实例，没有启动则返回null</returns>
            public static System.Diagnostics.Process GetCardExtScreenV2Process()
            {
                // Delegates to GetExtScreenV2Process, so the result is the process matched by
                // ManagerV2ProgramName, not by CardExtScreenProgramName; GetCardExtScreenProcess
                // is the lookup keyed on the card screen executable.
                return GetExtScreenV2Process();
            }
            /// <summary>
            /// 得到客户端应用程序进程
            /// 
            /// </summary>
            /// <returns>外置屏进程实例，没有启动则返回null</returns>
            public static System.Diagnostics.Process GetExtScreenProcess()
            {
                // Same linear scan as the other lookups, keyed on ManagerProgramName rather than
                // the V2 name, so the two screen program generations are found independently of
                // each other.
                foreach (var task in System.Diagnostics.Process.GetProcesses())
                {
                    // IsProcessOf decides the match against the non-V2 manager name only.
                    if (Helper.SystemHelper.IsProcessOf(task, Builtin.ExtScreen.ManagerProgramName))
                    {
                        // First match wins; if the V2 program is also running it is not considered
                        // here.
                        return task;
                    }
                }
                // Null when no process carries ManagerProgramName.
                return null;
            }

            /// <summary>
            /// 得到客户端应用程序进程
            /// 
            /// </summary>
            /// <returns>外置屏进程实例，没有启动则返回null</returns>
            public static System.Diagnostics.Process GetExtScreenV2Process()
            {
                // Scan keyed on ManagerV2ProgramName; GetCardExtScreenV2Process also routes here,
                // so a change to this method changes both results.
                foreach (var task in System.Diagnostics.Process.GetProcesses())
                {
                    // Matches only the V2 manager name, never the card screen or the non-V2
                    // manager name.
                    if (Helper.SystemHelper.IsProcessOf(task, Builtin.ExtScreen.ManagerV2ProgramName))
                    {
                        // Returns the first V2 match without checking for further instances.
                        return task;
                    }
                }
                // Null when no V2 screen process is found, which is also what
                // GetCardExtScreenV2Process then returns.
                return null;
            }

            /// <summary>
            /// 得到签到机进程
            /// 
            /// </summary>
            /// <returns>外置屏进程实例，没有启动则返回null</returns>
            public static System.Diagnostics.Process GetSignMachineProcess()
            {
                // Searches for the self-service sign-in executable named by the
                // SignInSelfServiceName constant, using the same first-match scan.
                foreach (var task in System.Diagnostics.Process.GetProcesses())
                {
                    // SignInSelfServiceName is a const, so its value is compiled into callers;
                    // other assemblies that use it need rebuilding after it changes.
                    if (Helper.SystemHelper.IsProcessOf(task, Builtin.ExtScreen.SignInSelfServiceName))
                    {
                        // The first process IsProcessOf matches to the self-service name is
                        // returned.
                        return task;
                    }
                }
                // Null when the self-service program is not running at scan time.
                return null;
            }
            /// <summary>
            /// 得到签到平台
            /// </summary>
            /// <returns></returns>
            public static System.Diagnostics.Process GetPlatformProcess()
            {
                // Searches for the sign-in platform executable named by SignInPlatformName with
                // the same first-match scan.
                foreach (var task in System.Diagnostics.Process.GetProcesses())
                {
                    // Only SignInPlatformName is tested here; the screen program names play no
                    // part.
                    if (Helper.SystemHelper.IsProcessOf(task, Builtin.ExtScreen.SignInPlatformName))
                    {
                        // First platform process found is returned.
                        return task;
                    }
                }
                // Null when the platform is not running at scan time.
                return null;
            }


            #endregion
        }


        /// <summary>
        /// 需检查的资源文件类型
        /// </summary>
        public static class ResourceType
        {
            /// <summary>
            /// 会议签到记录
            /// </summary>
            public const string Join = "Join";

            /// <summary>
            /// 会议签到记录修改记录
            /// </summary>
            public const string JoinModifyLog = "JoinModifyLog";
        }

    }
}
