using System;
using System.Text.RegularExpressions;

namespace SignIn.Framework.Helper
{
    /// <summary>
    /// 签到码输入处理：二维码扩展URL的生成与扫码输入中签到码的提取
    /// </summary>
    public static class SignInInputHelper
    {
        /// <summary>
        /// The code goes into "{0}" when the URL has it, otherwise it is appended.
        /// </summary>
        public static string FormatQrCodeExtendUrl(string extendUrl, string code)
        {
            if (string.IsNullOrWhiteSpace(extendUrl)) return code;
            extendUrl = extendUrl.Trim();
            return extendUrl.Contains("{0}") ? string.Format(extendUrl, code) : extendUrl + code;
        }

        /// <summary>
        /// Extracts the sign-in code from scanner or keyboard input: the custom regex of the system
        /// setting first (when enabled and matching), then, for a scanned extend URL, the text
        /// after its last '=' or '/', else the trimmed input. Null when nothing is left.
        /// </summary>
        public static string ProcessSignInCodeInput(string input)
        {
            if (string.IsNullOrWhiteSpace(input)) return null;
            var text = input.Trim();

            var setting = ApplicationFramework.CurrentParameter != null ? ApplicationFramework.CurrentParameter.SystemSetting : null;
            if (setting != null && setting.EnableCustomSignInCodeExtract && !string.IsNullOrEmpty(setting.CustomSignInCodeExtractRegex))
            {
                var match = Regex.Match(text, setting.CustomSignInCodeExtractRegex);
                if (match.Success && setting.CustomSignInCodeExtractResultIndex >= 0 && setting.CustomSignInCodeExtractResultIndex < match.Groups.Count)
                {
                    var value = match.Groups[setting.CustomSignInCodeExtractResultIndex].Value.Trim();
                    if (value.Length > 0) return value;
                }
            }

            if (text.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || text.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                var code = text.Substring(text.LastIndexOfAny(new[] { '=', '/' }) + 1).Trim();
                return code.Length > 0 ? Uri.UnescapeDataString(code) : null;
            }
            return text;
        }
    }
}
