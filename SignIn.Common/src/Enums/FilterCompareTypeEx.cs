/*
 * Supplies fixed lists of filter comparison names for display, from the full set down to only
 * equality and inequality.
 */
using System.Collections.Generic;

namespace SignIn.Common.Enums
{
    public static class FilterCompareTypeEx
    {
        /// <summary>
        /// Each call builds a new fixed-size array, so callers get their own copy but cannot Add or
        /// Remove items.
        /// </summary>
        public static IList<string> GetAllCompareTypeNames()
        {
            return new[] { "等于", "不等于", "大于", "大于等于", "小于", "小于等于", "包含", "不包含", "以...开头", "以...结尾" };
        }

        public static IList<string> GetValueTypesCompareTypeNames()
        {
            return new[] { "等于", "不等于", "大于", "大于等于", "小于", "小于等于" };
        }

        public static IList<string> GetEqualNotEqualTypeNames()
        {
            return new[] { "等于", "不等于" };
        }
    }
}
