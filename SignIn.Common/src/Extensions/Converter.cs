/*
 * Parses strings into int or long with TryParse under the current culture, returning the supplied
 * default (zero unless given) for null, empty, non-numeric or out-of-range input. For example,
 * "12a".ToInt(-1) gives -1 and "2147483648".ToInt() gives 0.
 */
using System;

namespace SignIn.Common.Extensions
{
    public static class Converter
    {
        /// <summary>
        /// 字符串转INT
        /// </summary>
        /// <param name="str"></param>
        /// <param name="def"></param>
        /// <returns></returns>
        public static int ToInt(this string str, int def = 0)
        {
            int r;
            if (!int.TryParse(str, out r))
            {
                r = def;
            }
            return r;
        }

        /// <summary>
        /// 字符串转LONG
        /// </summary>
        /// <param name="str"></param>
        /// <param name="def"></param>
        /// <returns></returns>
        public static long ToLong(this string str, long def = 0L)
        {
            long r;
            if (!long.TryParse(str, out r))
            {
                r = def;
            }
            return r;
        }
    }
}
