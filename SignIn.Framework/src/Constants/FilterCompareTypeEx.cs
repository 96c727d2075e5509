/*
 * Builds lists of localized filter comparison names by passing fixed keys through SR.GetResource,
 * returning a new array on each call. The three lists share one order. The value-type list is the
 * first six entries of the full list, and the equal list is its first two. So an index such as 1
 * names the same comparison in every list.
 */
using System.Collections.Generic;
using SignIn.Framework.Resource;

namespace SignIn.Framework.Constants
{
    public static class FilterCompareTypeEx
    {
        /// <summary>
        /// The last four keys add contains, not contains, starts-with and ends-with, which only
        /// this full list offers.
        /// </summary>
        public static IList<string> GetAllCompareTypeNames()
        {
            return new[]
                       {
                           SR.GetResource("等于"),
                           SR.GetResource("不等于"),
                           SR.GetResource("大于"),
                           SR.GetResource("大于等于"),
                           SR.GetResource("小于"),
                           SR.GetResource("小于等于"),
                           SR.GetResource("包含"),
                           SR.GetResource("不包含"),
                           SR.GetResource("以...开头"),
                           SR.GetResource("以...结尾")
                       };
        }

        public static IList<string> GetValueTypesCompareTypeNames()
        {
            return new[]
                       {
                           SR.GetResource("等于"),
                           SR.GetResource("不等于"),
                           SR.GetResource("大于"),
                           SR.GetResource("大于等于"),
                           SR.GetResource("小于"),
                           SR.GetResource("小于等于"),
                       };
        }

        public static IList<string> GetEqualNotEqualTypeNames()
        {
            return new[]
                       {
                           SR.GetResource("等于"),
                           SR.GetResource("不等于")
                       };
        }
    }
}
