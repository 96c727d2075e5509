using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace SignIn.Cef.Cookies
{
    /// <summary>
    /// Keeps each cookie in its own file in the given folder: the first line is the expiry time (empty when it never
    /// expires), the rest is the value. An expiry of zero or fewer hours means the cookie never expires.
    /// </summary>
    public class DefaultLocalCookiesManager : ILocalCookiesManager
    {
        private readonly string _dirPath;
        private readonly object _lock = new object();

        public DefaultLocalCookiesManager(string dirPath)
        {
            if (string.IsNullOrEmpty(dirPath)) throw new ArgumentNullException("dirPath");
            _dirPath = dirPath;
        }

        public void AddLocalCookie(string key, string value, int expireHours = -1)
        {
            var expires = expireHours > 0 ? DateTime.UtcNow.AddHours(expireHours).ToString("o") : string.Empty;
            lock (_lock)
            {
                Directory.CreateDirectory(_dirPath);
                File.WriteAllText(GetFilePath(key), expires + "\n" + value, Encoding.UTF8);
            }
        }

        /// <summary>
        /// Null when the cookie is missing or has expired; an expired cookie is removed.
        /// </summary>
        public string GetLocalCookie(string key)
        {
            lock (_lock)
            {
                var path = GetFilePath(key);
                if (!File.Exists(path)) return null;

                var text = File.ReadAllText(path, Encoding.UTF8);
                var lineEnd = text.IndexOf('\n');
                var expires = lineEnd < 0 ? string.Empty : text.Substring(0, lineEnd);
                if (expires.Length > 0 &&
                    DateTime.Parse(expires, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind) <= DateTime.UtcNow)
                {
                    File.Delete(path);
                    return null;
                }
                return text.Substring(lineEnd + 1);
            }
        }

        public void RemoveLocalCookie(string key)
        {
            lock (_lock)
            {
                var path = GetFilePath(key);
                if (File.Exists(path)) File.Delete(path);
            }
        }

        /// <summary>
        /// The key is written in hexadecimal so that any key makes a valid file name.
        /// </summary>
        private string GetFilePath(string key)
        {
            if (key == null) throw new ArgumentNullException("key");
            var sb = new StringBuilder();
            foreach (var b in Encoding.UTF8.GetBytes(key)) sb.Append(b.ToString("x2"));
            return Path.Combine(_dirPath, sb + ".cookie");
        }
    }
}
