/*
 * Turns text into pinyin strings for matching or searching. ToDBC first normalizes full-width
 * characters. GetFullPY splits the text into segments, where each Chinese ideograph becomes an
 * array of its distinct toneless readings (or their initials) and each run of other characters
 * stays literal. CoreRunTestPY then expands every combination of those alternatives. GetPinYin
 * runs GetFullPY twice, once for full spellings and once for initials, and joins the results. On
 * an exception it logs and returns the normalized text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.International.Converters.PinYinConverter;

namespace SignIn.Common
{
    public class PinYinHelper
    {
        /// <summary>
        /// 全角转半角
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static String ToDBC(String input)
        {
            // Null or empty input yields null; GetFullPY then returns null, so GetPinYin ends up
            // joining an empty list into "".
            if (string.IsNullOrEmpty(input))
            {
                return null;
            }
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // U+3000, the ideographic space, becomes an ASCII space.
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    continue;
                }

                // Full-width forms U+FF01 to U+FF5E shift down by 0xFEE0 to ASCII, e.g. 'Ａ'
                // (65313) becomes 'A' (65).
                if (c[i] > 65280 && c[i] < 65375)
                {
                    c[i] = (char)(c[i] - 65248);
                }
            }

            string result = new string(c);
            return result.Replace("“", "\"").Replace("”", "\"");
        }


        /// <summary>  
        /// 汉字转拼音  
        /// </summary>  
        /// <param name="text">汉字</param>  
        /// <param name="split">分隔符</param>  
        /// <param name="getFirstChar">仅获取首字母</param>  
        /// <returns>拼音</returns>  
        public static string GetPinYin(string text, string split, bool getFirstChar = true)
        {
            try
            {
                // 全角转半角
                text = ToDBC(text);
                List<string> ls = new List<string>();
                var fullSpellings = GetFullPY(text, false);
                if (fullSpellings != null)
                {
                    ls.AddRange(fullSpellings);
                }
                // Full spellings come first, then initials, e.g. "中" gives "ZHONG,Z,ZH" when split
                // is ",".
                if (getFirstChar)
                {
                    var initialSpellings = GetFullPY(text, true);
                    if (initialSpellings != null)
                    {
                        ls.AddRange(initialSpellings);
                    }
                }
                return string.Join(split, ls.ToArray());
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                // text was already reassigned by ToDBC, so the fallback is the normalized text and
                // not the raw input.
                return text;
            }
        }


        private static List<string> GetFullPY(string text, bool onlyFirstChar)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            text = text.Trim();
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            var matches = Regex.Matches(text, @"[\u4E00-\u9FFF]");
            var multiPY = new[] { "CH", "SH", "NV", "ZH" };
            var pis = new List<string[]>();
            if (matches.Count < 1)
            {
                // Upper-casing applies only when there is no ideograph at all; literal runs in
                // mixed text keep their case.
                pis.Add(new[] { text.ToUpper() });
            }
            else
            {
                int preIndex = 0;
                for (int i = 0; i < matches.Count; i++)
                {
                    if (matches[i].Index > preIndex)
                    {
                        pis.Add(new[] { text.Substring(preIndex, matches[i].Index - preIndex) });
                    }
                    preIndex = matches[i].Index + matches[i].Length;
                    var allItems = matches[i].Value.ToArray();
                    var charPy = new ChineseChar(allItems[0]);
                    // Library readings carry a trailing tone digit, so stripping digits and
                    // grouping merges readings that differ only in tone.
                    var readings =
                        charPy.Pinyins.ToArray()
                            .Where(pi => !string.IsNullOrEmpty(pi))
                            .GroupBy(pi => Regex.Replace(pi, @"\d+", ""))
                            .Select(gi => gi.Key)
                            .ToArray();
                    if (onlyFirstChar)
                    {
                        var initials = readings.Select(pi => pi.First().ToString()).ToList();
                        // Besides the single first letter, a reading starting with CH, SH, ZH or
                        // NV also contributes that two-letter prefix.
                        foreach (var tmp in multiPY)
                        {
                            var tmpPy =
                                readings.Where(pi => pi.StartsWith(tmp, StringComparison.CurrentCultureIgnoreCase))
                                  .Select(pi => tmp);
                            if (tmpPy.Any())
                            {
                                initials.AddRange(tmpPy);
                            }
                        }
                        // Dedupes initials, since several readings can share a letter.
                        pis.Add(initials.GroupBy(pi => pi).Select(gi => gi.Key).ToArray());
                    }
                    else
                    {
                        pis.Add(readings);
                    }
                }

                if (text.Length > preIndex)
                {
                    pis.Add(new[] { text.Substring(preIndex, text.Length - preIndex) });
                }
            }
            return CoreRunTestPY(pis).ToList();
        }

        private static string[] CoreRunTestPY(List<string[]> pis)
        {
            if (pis.Count < 2)
            {
                return pis.First();
            }

            return CoreRunTestPYCore(pis.Take(pis.Count - 1).ToList(), pis.Last());
        }

        /// <summary>
        /// Builds the cartesian product by concatenating strings. For [[A,B],[C],[D,E]] the prefix
        /// folds to [AC,BC], then yields ACD, ACE, BCD, BCE. The output size is the product of all
        /// the array lengths.
        /// </summary>
        private static string[] CoreRunTestPYCore(List<string[]> pis, string[] compare)
        {
            var count = pis.Count;
            if (count.Equals(1))
            {
                var first = pis.First();
                var result = new List<string>();
                foreach (var fi in first)
                {
                    foreach (var ci in compare)
                    {
                        result.Add(string.Format("{0}{1}", fi, ci));
                    }
                }
                return result.ToArray();
            }

            // Recursion collapses the prefix into one combined array before pairing it with
            // compare.
            return CoreRunTestPYCore(new List<string[]> { CoreRunTestPYCore(pis.Take(pis.Count - 1).ToList(), pis.Last()) }, compare);
        }
    }
}
