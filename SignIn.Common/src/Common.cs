/*
 * Static helpers shared across the sign-in code: Unix-second timestamp conversion, regex checks
 * for mobile numbers, e-mail, ID numbers and names, mobile masking built on the mobile check,
 * loose conversion of an object to a target type, an MD5 hex digest, a reflection-based property
 * comparison and HTML tag stripping. The regexes are static fields built once with
 * RegexOptions.Compiled and shared by every call. RemoveHtmlSpace builds on RemoveHtml.
 * GetDefaultValue(Type, object) starts from GetDefaultValue(Type) and keeps that default whenever
 * a branch cannot produce a value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Security;
using System.Reflection;
using System.Web;

namespace SignIn.Common
{
    public static class Common
    {
        /// <summary>
        /// 把时间转为时间戳
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static Int64 ConvertToTimestamp(DateTime value)
        {
            // ToLocalTime treats the Unspecified epoch as UTC, so on a UTC+8 machine the epoch
            // becomes 08:00 local and a local value of 08:00 that day yields 0. The subtraction
            // ignores Kind, so value is expected in local time, and the cast truncates fractional
            // seconds.
            DateTime Jan1st1970 = new DateTime(1970, 1, 1, 0, 0, 0, 0).ToLocalTime();
            TimeSpan elapsedTime = value - Jan1st1970;
            return (Int64)elapsedTime.TotalSeconds;
        }

        /// <summary>
        /// 将Unix时间戳转换为DateTime类型时间
        /// </summary>
        /// <param name="unixTimeStamp"></param>
        /// <returns></returns>
        public static DateTime UnixTimeStampToDateTime(long unixTimeStamp)
        {
            // Adds the seconds to the epoch taken as UTC and converts to local time, mirroring
            // ConvertToTimestamp: on a UTC+8 machine, 0 gives 08:00 local on the epoch day.
            DateTime dtStart = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return dtStart.AddSeconds(unixTimeStamp).ToLocalTime();
        }
        /// <summary>
        /// 隐藏手机号中间4位
        /// </summary>
        /// <param name="mobile">手机号码</param>
        /// <returns></returns>
        public static string HideMobile(string mobile)
        {
            // Only strings passing IsMobile, which are exactly 11 characters, are masked, so both
            // Substring calls stay in range; anything else comes back unchanged. Example:
            // 10012345678 becomes 100XXXX5678.
            if (IsMobile(mobile))
            {
                return mobile.Substring(0, 3) + "XXXX" + mobile.Substring(mobile.Length - 4);
            }
            return mobile;
        }
        public static  string HideMobileSmallString(string mobile)
        {
            if (IsMobile(mobile))
            {
                // Keeps only the last four digits of a valid mobile, so 10012345678 gives 5678;
                // other input is returned as is.
                return  mobile.Substring(mobile.Length - 4) ;
            }
            return mobile;
        }

        private static Regex regEmail = new Regex(@"^[\w-]+(\.[\w-]+)*@[\w-]+(\.[\w-]+)+$",RegexOptions.Compiled);
        public static bool IsEmail(string str) { return regEmail.IsMatch(str); }

        /// <summary>
        /// Matches any single character from the listed punctuation, symbol and full-width ranges.
        /// IsName is true only when no such character appears anywhere, so an empty string counts
        /// as a name.
        /// </summary>
        private static  Regex regCharaters = new Regex(@"[\-,\/,\|,\$,\+,\%,\&,\',\(,\),\*,\x20-\x2f,\x3a-\x40,\x5b-\x60,\x7b-\x7e,\x80-\xff,\u3000-\u3002,\u300a,\u300b,\u300e-\u3011,\u2014,\u2018,\u2019,\u201c,\u201d,\u2026,\u203b,\u25ce,\uff01-\uff5e,\uffe5]", RegexOptions.Compiled);
        public static bool IsName(string str){ return !regCharaters.IsMatch(str); }

        /// <summary>
        /// Anchored: exactly eleven digits, the first being 1. A null argument throws from
        /// Regex.IsMatch, unlike IsIdNumber, which checks for null first.
        /// </summary>
        private static readonly Regex regMobile = new Regex(@"^1(\d{10})$", RegexOptions.Compiled);
        public static bool IsMobile(string str)  { return regMobile.IsMatch(str); }

        /// <summary>
        /// Accepts 18 digits, 17 digits followed by one letter of either case, or 15 digits.
        /// IsIdNumber rejects null and empty input before matching.
        /// </summary>
        private static readonly Regex regIDnumber = new Regex(@"^(\d{18}|\d{17}[a-zA-Z]{1}|\d{15})$", RegexOptions.Compiled);
        public static bool IsIdNumber(string str) { return !string.IsNullOrEmpty(str) && regIDnumber.IsMatch(str); }

     
        /// <summary>
        /// 获取类型的默认值
        /// </summary>
        public static object GetDefaultValue(Type t)
        {
            // Value types get their zero-initialised instance (0, false, DateTime.MinValue); for
            // Nullable<T> the boxed result is null, the same as for reference types.
            if (t.IsValueType) return Activator.CreateInstance(t);
            return null;
        }

        /// <summary>
        /// 为对象获取默认值,t为对象类型，obj为对象
        /// </summary>
        public static object GetDefaultValue(Type t, object obj)
        {
            // A null obj returns the default at once. A failed parse, or any exception in the
            // branches below, also leaves o at that default, because the outer catch swallows
            // everything.
            object o = GetDefaultValue(t);
            if (obj == null) return o;
            try
            {
                if (t == typeof(string))
                {
                    o = obj.ToString();
                }
                else if (t == typeof(bool))
                {
                    string str = obj.ToString();
                    // The two Chinese words are mapped to "true" and "false" before bool.Parse.
                    // Any other text that is not true or false makes bool.Parse throw, and false
                    // is returned.
                    if (str.Equals("是")) str = "true";
                    if (str.Equals("否")) str = "false";
                    o = bool.Parse(str.ToLower());
                }
                else if (t == typeof(int))
                {
                    // typeof(int) and typeof(Int32) are the same type, so this branch handles
                    // both. A failed TryParse leaves o at 0.
                    int i = int.MinValue;
                    bool success = int.TryParse(obj.ToString(), out i);
                    if (success) o = i;
                }
                else if (t == typeof(Int32))
                {
                    Int32 i = Int32.MinValue;
                    bool success = Int32.TryParse(obj.ToString(), out i);
                    if (success) o = i;
                }
                else if (t == typeof(Int64))
                {
                    Int64 i = Int64.MinValue;
                    bool success = Int64.TryParse(obj.ToString(), out i);
                    if (success) o = i;
                }

                else if (t == typeof(decimal))
                {
                    // TryParse sets i to 0 when the text does not parse, so an unparsable value
                    // yields 0m here.
                    decimal i = decimal.MinValue;
                    decimal.TryParse(obj.ToString(), out i);
                    if (i != decimal.MinValue) o = i;
                    else o = (decimal)obj;
                }
                else if (t == typeof(DateTime) || t == typeof(DateTime?))
                {
                    // TryParse leaves dt at DateTime.MinValue on failure, so the cast is reached
                    // when the text does not parse. A non-DateTime obj then throws
                    // InvalidCastException, which is caught, leaving MinValue, or null for
                    // DateTime?.
                    DateTime dt = DateTime.MinValue;
                    DateTime.TryParse(obj.ToString(), out dt);
                    if (dt != DateTime.MinValue) o = dt;
                    else o = (DateTime)obj;
                }
                else
                {
                    // The text goes through Enum.Parse, which is case-sensitive. Text that does
                    // not parse is caught here, and the enum's zero value stays.
                    if (t.IsEnum)
                    {
                        try
                        {
                            o = Enum.Parse(t, obj.ToString());
                        }
                        catch (Exception)
                        {

                        }
                    }
                    else
                    {
                        // Every other non-enum type receives the text of obj, which is a string
                        // whatever t is.
                        o = obj.ToString();
                    }
                }

            }
            catch
            {
            }
            return o;
        }

        /// <summary>
        /// 将Dictionary转换为string
        /// </summary>
        /// <param name="dict"></param>
        /// <returns></returns>
        public static string Dictionary2String(Dictionary<string, string> dict)
        {
            // Pairs are written as key:value back to back with no separator, in the dictionary's
            // enumeration order, so a→1, b→2 gives a:1b:2.
            StringBuilder s = new StringBuilder();
            foreach (KeyValuePair<string, string> p in dict)
            {
                s.Append(string.Format("{0}:{1}", p.Key, p.Value));
            }
            return s.ToString();
        }

        /// <summary>
        /// md5加密
        /// </summary>
        /// <param name="pass"></param>
        /// <returns></returns>
        public static string MD5(string pass)
        {
            // Returns the MD5 digest as lowercase hex, as produced by
            // FormsAuthentication.HashPasswordForStoringInConfigFile, which ties this helper to
            // System.Web.
            return FormsAuthentication.HashPasswordForStoringInConfigFile(pass, "md5").ToLower();
        }

        /// <summary>
        /// 比较两个类的共有属性的值是否相同
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="self"></param>
        /// <param name="to"></param>
        /// <param name="ignore">忽略属性名，相同添写</param>
        /// <returns></returns>
        public static bool PublicInstancePropertiesEqual<T>(T self, T to, params string[] ignore) where T : class
        {
            // Only when both objects are non-null are the public instance properties of the
            // declared type T walked. Otherwise two nulls count as equal and a null paired with an
            // object does not.
            if (self != null && to != null)
            {
                Type type = typeof(T);
                List<string> ignoreList = new List<string>(ignore);
                foreach (PropertyInfo pi in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (!ignoreList.Contains(pi.Name))
                    {
                        object valueType = type.GetProperty(pi.Name).GetValue(self, null);
                        object valueOther = type.GetProperty(pi.Name).GetValue(to, null);
                        // A property differs only if its two values are not the same reference,
                        // are not Equals, and have different ToString text. Two distinct objects
                        // with equal text therefore match, and a null paired with a non-null value
                        // always counts as different. Names listed in ignore are skipped.
                        if (valueType != valueOther && (valueType == null || !valueType.Equals(valueOther)) && ((valueType == null || valueOther == null || !valueType.ToString().Equals(valueOther.ToString()))))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            else
            {
                return self == to;
            }
        }

        /// <summary>
        /// 除去HTML标记
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public static string RemoveHtml(string args)
        {
            // Closing tags are removed first, then any remaining <...> run. A lone < with no
            // closing > stays in place. Example: "<b>hi</b>" becomes "hi".
            if (string.IsNullOrEmpty(args)) return string.Empty;
            string strTemp = 移除标签A.Replace(args, "");
            if (string.IsNullOrEmpty(strTemp)) return string.Empty;
            return 移除标签B.Replace(strTemp, "");
        }

        /// <summary>
        /// 除去HTML标记，并且转变空白字符为空格，用于列表式布局
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public static string RemoveHtmlSpace(string args)
        {
            args = RemoveHtml(args);
            if (string.IsNullOrEmpty(args)) return string.Empty;
            // Any run of whitespace, newlines included, collapses to a single space. Leading and
            // trailing spaces are kept, not trimmed.
            return Regex.Replace(args, @"\s+", " ");
        }

        /// <summary>
        /// [^&gt;]+? needs at least one character, so an empty &lt;&gt; is not removed.
        /// </summary>
        private static readonly Regex 移除标签A = new Regex(@"</[^>]+?>", RegexOptions.Compiled);
        private static readonly Regex 移除标签B = new Regex(@"<[^>]+?>", RegexOptions.Compiled);
        private static readonly Regex 移除链接 = new Regex(@"<a\b[^>]+?>(.*?)</a>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
    }
}
