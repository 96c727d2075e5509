/*
 * Translates interface text by looking up the Chinese text in a table loaded from a per-language
 * JSON file. SwitchLanguage builds the whole table first and then replaces the reference in one
 * step. GetResource on another thread therefore sees either the old table or the new one, never a
 * half-filled one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using Newtonsoft.Json;

namespace SignIn.Framework.Resource
{
    /// <summary>
    /// 界面文字资源。键即为中文界面文字本身；当前语言没有译文（或没有语言文件）时返回键。
    /// 语言文件：程序目录下 Languages/&lt;languageKey&gt;.json（键 → 译文）。
    /// </summary>
    public static class SR
    {
        public const string LanguageDirectoryName = "Languages";

        private static IDictionary<string, string> _texts = new Dictionary<string, string>();

        public static string CurrentLanguage { get; private set; }

        public static string GetResource(string key)
        {
            if (string.IsNullOrEmpty(key)) return key;
            string text;
            // A key with no entry or with an empty translation is returned unchanged.
            return _texts.TryGetValue(key, out text) && !string.IsNullOrEmpty(text) ? text : key;
        }

        /// <summary>
        /// A missing or unreadable language file leaves every key untranslated.
        /// </summary>
        public static void SwitchLanguage(string languageKey)
        {
            CurrentLanguage = languageKey;
            var texts = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(languageKey))
            {
                try
                {
                    // Only the calling thread's UI culture changes; an unknown culture name is
                    // ignored and the translation file still loads.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(languageKey);
                }
                catch (CultureNotFoundException)
                {
                }
                try
                {
                    var file = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, LanguageDirectoryName), languageKey + ".json");
                    if (File.Exists(file))
                    {
                        texts = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(file)) ?? texts;
                    }
                }
                catch (Exception ex)
                {
                    Common.Logger.Error(ex);
                }
            }
            // An empty language key, a missing file or a failed read all end with an empty table,
            // so every key comes back untranslated.
            _texts = texts;
        }
    }
}
