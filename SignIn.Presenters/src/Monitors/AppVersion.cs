/*
 * Shapes the JSON version reply and the event payload that decides whether that reply is newer
 * than the running build.
 */
using System;
using Newtonsoft.Json;
using SignIn.Framework;
namespace SignIn.Presenters.Monitors
{
    public class AppVersion
    {
        [JsonProperty("version")]
        public string Version { get; set; }

        [JsonProperty("filesize")]
        public string FileSize { get; set; }
        /// <summary>
        /// 获取或设置一个 URL 路径
        /// </summary>
        [JsonProperty("url")]
        public string Url { get; set; }

        /// <summary>
        /// 是否必须更新
        /// </summary>
        [JsonProperty("must")]
        public int Ismust { get; set; }
    }

    public class DetecteNewVersionCompletedEventArgs : EventArgs
    {
        public DetecteNewVersionCompletedEventArgs(Version currentVersion, AppVersion appNewVersion)
        {
            this.CurrentVersion = currentVersion;
            this.AppNewVersion = appNewVersion;
        }

        public Version CurrentVersion { get; private set; }
        public AppVersion AppNewVersion { get; private set; }
        public bool HasNewVersion
        {
            get
            {
                if (this.AppNewVersion == null) return false;
                Version newVersion;
                if (Version.TryParse(this.AppNewVersion.Version, out newVersion))
                {
                    return new Version(this.CurrentVersion.ToString(3)).CompareTo(newVersion) < 0;
                }
                return string.CompareOrdinal(this.CurrentVersion.ToString(3), this.AppNewVersion.Version) < 0;
            }
        }
    }
}
