using System.Collections.Generic;
using System.Configuration;

namespace SignIn.Framework.Resource
{
    /// <summary>
    /// 应用资源（服务器地址、应用密钥等），从程序配置文件 appSettings 读取（键名见 ResourceDefinition）。
    /// </summary>
    public static class ResourceVisitor
    {
        /// <summary>
        /// Values that Builtin parses at start-up, used when the configuration holds none.
        /// </summary>
        private static readonly IDictionary<string, string> Defaults = new Dictionary<string, string>
        {
            { ResourceDefinition.Application.Confidence, "0.8" },
            { ResourceDefinition.Application.IsOpenFaceUpload, "false" },
            { ResourceDefinition.Application.EnableFaceProxy, "0" }
        };

        public static string GetString(string key)
        {
            var value = ConfigurationManager.AppSettings[key];
            if (string.IsNullOrEmpty(value) && Defaults.ContainsKey(key))
            {
                return Defaults[key];
            }
            return value;
        }
    }
}
