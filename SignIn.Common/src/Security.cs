using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SignIn.Common
{
    /// <summary>
    /// Hashes used for file names and import checks, and masking of mobile numbers for display.
    /// </summary>
    public static class Security
    {
        /// <summary>MD5 of the UTF-8 text as 32 lower-case hex digits; null counts as empty.</summary>
        public static string GetMd5(string text)
        {
            using (var md5 = MD5.Create())
            {
                return ToHex(md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty)));
            }
        }

        /// <summary>MD5 of a file's bytes as 32 lower-case hex digits.</summary>
        public static string GetFileMd5Hash(string path)
        {
            using (var md5 = MD5.Create())
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return ToHex(md5.ComputeHash(stream));
            }
        }

        /// <summary>
        /// Hides the four characters before the last four of a mobile number: 13812345678 becomes
        /// 138****5678. Text of four characters or fewer is returned as it is.
        /// </summary>
        public static string SpecHandleMobile(this string mobile)
        {
            if (string.IsNullOrEmpty(mobile) || mobile.Length <= 4)
            {
                return mobile;
            }
            int start = Math.Max(0, mobile.Length - 8);
            int count = mobile.Length - 4 - start;
            return mobile.Substring(0, start) + new string('*', count) + mobile.Substring(start + count);
        }

        private static string ToHex(byte[] hash)
        {
            var sb = new StringBuilder(hash.Length * 2);
            foreach (var b in hash)
            {
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }
    }
}
