/*
 * Keeps the process-wide run settings: identity, network state, application version and the system
 * settings stored in appSettings. RunningParameter loads SystemSetting once, at construction.
 * SystemSetting maps each public property through reflection to an appSettings key of the same
 * name, read by LoadFromConfig and written by SaveToConfig. Network changes are announced through
 * an event; identity changes are not.
 */
using System;
using System.Configuration;
using System.Reflection;
using SignIn.Common.Enums;
using SignIn.Framework.EventArgs;
using SignIn.Skin;

namespace SignIn.Framework
{
    /// <summary>
    /// 运行参数：运行身份、网络状态、系统设置与当前皮肤
    /// </summary>
    public class RunningParameter
    {
        public RunningParameter()
        {
            // Starts as a client with unknown network state until ChangeIdentity or
            // ChangeNetworkState is called.
            IdentityType = RunIdentityType.Client;
            NetworkState = RunNetworkState.Unkown;
            SystemSetting = SystemSetting.LoadFromConfig();
            CurrentSkin = new SkinInfo();
            var entry = Assembly.GetEntryAssembly();
            // GetEntryAssembly returns null when there is no managed entry assembly; the version
            // then comes from this library's assembly.
            Version = entry != null ? entry.GetName().Version : typeof(RunningParameter).Assembly.GetName().Version;
            UpgradeVersionKey = ConfigurationManager.AppSettings["UpgradeVersionKey"];
        }

        /// <summary>
        /// 运行身份
        /// </summary>
        public RunIdentityType IdentityType { get; private set; }

        /// <summary>
        /// 网络状态
        /// </summary>
        public RunNetworkState NetworkState { get; private set; }

        public SystemSetting SystemSetting { get; private set; }

        public SkinInfo CurrentSkin { get; set; }

        public Version Version { get; private set; }

        /// <summary>
        /// 升级检查使用的版本标识（AppSettings UpgradeVersionKey）
        /// </summary>
        public string UpgradeVersionKey { get; private set; }

        public bool IsOnline { get { return NetworkState == RunNetworkState.Online; } }

        public bool IsOffline { get { return NetworkState == RunNetworkState.Offline; } }

        public bool IsAuto { get { return NetworkState == RunNetworkState.Auto; } }

        /// <summary>
        /// 机房版
        /// </summary>
        public bool IsPartialClient { get { return IdentityType == RunIdentityType.PartialClient; } }

        /// <summary>
        /// LocalModeClient counts as a LAN client here, just as LocalModeClientLanServer counts as
        /// a LAN server below.
        /// </summary>
        public bool IsLanClient { get { return IdentityType == RunIdentityType.LanClient || IdentityType == RunIdentityType.LocalModeClient; } }

        public bool IsLanServer { get { return IdentityType == RunIdentityType.LanServer || IdentityType == RunIdentityType.LocalModeClientLanServer; } }

        /// <summary>
        /// 可与服务器同步数据：非局域网客户端且不处于离线状态
        /// </summary>
        public bool IsAllowSyncServerData { get { return !IsLanClient && !IsOffline; } }

        /// <summary>
        /// Raised only by ChangeNetworkState.
        /// </summary>
        public event EventHandler<RunNetworkModeChangedEventArgs> OnNetworkStateChanged;

        public void ChangeNetworkState(RunNetworkState networkState)
        {
            var old = NetworkState;
            NetworkState = networkState;
            // The new state is stored before the event fires, so handlers reading NetworkState see
            // it; setting the same state again raises nothing.
            if (old != networkState && OnNetworkStateChanged != null)
            {
                OnNetworkStateChanged(this, new RunNetworkModeChangedEventArgs(old, networkState));
            }
        }

        public void ChangeIdentity(RunIdentityType identityType)
        {
            IdentityType = identityType;
        }

        /// <summary>
        /// 保存系统设置到应用程序配置文件(appSettings)
        /// </summary>
        public void SaveSystemSettingToConfig()
        {
            SystemSetting.SaveToConfig();
        }
    }

    /// <summary>
    /// 系统设置，每项以同名键保存在应用程序配置文件 appSettings 中
    /// </summary>
    public class SystemSetting
    {
        /// <summary>
        /// These initial values are what LoadFromConfig keeps when a key is missing or cannot be
        /// parsed.
        /// </summary>
        public string LanguageKey { get; set; } = "zh-CN";
        public bool DisabledCache { get; set; }
        public DataBaseType DataBaseType { get; set; } = DataBaseType.Sqlite;
        public int MaxDownloadDataPageSize { get; set; } = Builtin.DefaultMaxDownloadPageSize;
        public int MaxDownloadDataThreadCount { get; set; } = Builtin.DefaultMaxDownloadThreadCount;
        public bool OnlineModeEanbleDataSynch { get; set; }
        public int OnlineModeDataSynchIntervalSeconds { get; set; } = 60;
        public int AutoModeDataSynchIntervalSeconds { get; set; } = 60;
        public bool IsShowLogo { get; set; } = true;
        public bool IsLocalServer { get; set; }
        public int InputVideoDeviceIndexId { get; set; }
        public bool EnableSignInHintTone { get; set; } = true;
        public bool EnableSignInSuccessHintTone { get; set; } = true;
        public bool EnableSignInFaildWarningTone { get; set; } = true;
        public bool EnableSignInRepeatWarningTone { get; set; } = true;
        public bool EnableDatabaseStorageImage { get; set; }
        public bool EnableCustomSignInCodeExtract { get; set; }
        public string CustomSignInCodeExtractRegex { get; set; } = "";
        public int CustomSignInCodeExtractResultIndex { get; set; }
        public bool PingServerDisabled { get; set; }
        public int SignInMinIntervalSeconds { get; set; }

        /// <summary>
        /// The appSettings key of a setting: its name, but the database type is kept under the key that SignIn.DataAccess's
        /// DbFactory.DataBaseConfigKey reads.
        /// </summary>
        private static string KeyOf(PropertyInfo p)
        {
            // nameof keeps the comparison in step with the property name if it is renamed.
            return p.Name == nameof(DataBaseType) ? "DataBase" : p.Name;
        }

        /// <summary>
        /// Missing or unparsable keys keep the default value.
        /// </summary>
        public static SystemSetting LoadFromConfig()
        {
            var setting = new SystemSetting();
            // Every public property is treated as a setting, so a new property is loaded and saved
            // under its own name with no further code.
            foreach (var p in typeof(SystemSetting).GetProperties())
            {
                var text = ConfigurationManager.AppSettings[KeyOf(p)];
                if (string.IsNullOrEmpty(text)) continue;
                try
                {
                    // Enums are parsed by name, ignoring case; other types go through
                    // Convert.ChangeType, so "true" and "True" both give a bool and "60" gives an
                    // int.
                    p.SetValue(setting, p.PropertyType.IsEnum ? Enum.Parse(p.PropertyType, text, true) : Convert.ChangeType(text, p.PropertyType));
                }
                catch (Exception ex)
                {
                    // A bad value is logged and skipped; the remaining keys still load.
                    Common.Logger.Error(ex);
                }
            }
            return setting;
        }

        public void SaveToConfig()
        {
            var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            foreach (var p in typeof(SystemSetting).GetProperties())
            {
                // Convert.ToString writes bools as "True" or "False" and enums by name, forms that
                // LoadFromConfig reads back.
                var value = Convert.ToString(p.GetValue(this));
                if (config.AppSettings.Settings[KeyOf(p)] == null)
                    config.AppSettings.Settings.Add(KeyOf(p), value);
                else
                    config.AppSettings.Settings[KeyOf(p)].Value = value;
            }
            // Only changed entries are written; RefreshSection makes later AppSettings reads,
            // including LoadFromConfig, see the new values instead of the cached section.
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }
    }
}
