/*
 * Detects and strips a fixed set of Unicode format characters (the bidirectional and joiner marks
 * listed in ControlChars) from user-entered text. HasUnicodeControlChar only reports whether any
 * listed character occurs. RemoveControlChar rebuilds the string without them. By default it also
 * drops every character that char.IsControl reports, such as tab or newline. The list is a static
 * array shared by both methods, and each character is checked against it with a linear scan.
 */
using System;
using System.Linq;
using System.Text;

namespace SignIn.Framework.Extensions
{
    /// <summary>
    /// 参会用户的中英文姓名，地址等字段，可能会存在LRO字符、LRE字符、PDF字符等控制字符，这些控制字符是Unicode合法字符，需要去掉此类控制字符
    /// </summary>
    public static class ControlCharsValidator
    {
        //http://www.fileformat.info/info/unicode/category/Cf/list.htm
        //http://www.fileformat.info/info/charset/UTF-8/list.htm?start=8192
        private static readonly char[] ControlChars = { '\u202C'//202c (PDF)
                                                    ,'\u200F','\u200D','\u200C'
                                                    ,'\u202A','\u202D','\u202E','\u206E'
                                                    ,'\u206F','\u206B','\u206A','\u206D','\u206C'
                                                    };

        /// <summary>
        /// Null or empty input returns false. Otherwise it is true as soon as one character of the
        /// string appears in ControlChars; ordinary control characters such as tab are not counted
        /// here.
        /// </summary>
        public static bool HasUnicodeControlChar(string s)
        {
            if (!string.IsNullOrEmpty(s))
            {
                return s.Any(t => ControlChars.Contains(t));
            }

            return false;
        }

        /// <summary>
        /// With the default flag, both listed characters and char.IsControl characters are dropped:
        /// "a\tb" becomes "ab". With onlyRemoveUnicodeControlChar set to true, only listed
        /// characters go, so "a\tb" stays "a\tb".
        /// </summary>
        public static string RemoveControlChar(string s, bool onlyRemoveUnicodeControlChar = false)
        {
            StringBuilder builder = new StringBuilder();
            if (!string.IsNullOrEmpty(s))
            {
                string str = s;
                for (int i = 0; i < str.Length; i++)
                {
                    char c = str[i];
                    if (!ControlChars.Contains(c))
                    {
                        if (onlyRemoveUnicodeControlChar || !char.IsControl(c))
                            builder.Append(c);
                    }
                }
                return builder.ToString();
            }

            // Null or empty input is returned as it came, so null stays null rather than becoming
            // an empty string.
            return s;
        }
    }
}
