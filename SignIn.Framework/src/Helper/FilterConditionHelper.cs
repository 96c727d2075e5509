/*
 * Turns one search keyword into a single filter: a parent condition holding nine sub-conditions
 * that compare the same keyword against different person fields. PersonId is matched by equality
 * and the other eight fields by containment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.Common.Enums;
using SignIn.Common.Filters;

namespace SignIn.Framework.Helper
{
    public static class FilterConditionHelper
    {
        /// <summary>
        /// 快速查询过滤条件
        /// </summary>
        /// <param name="searchKeyword"></param>
        /// <returns></returns>
        public static FilterCondition BuildQuickSearchFilterCondition(string searchKeyword)
        {
            // Null becomes empty, so all nine conditions are still built when there is no keyword.
            searchKeyword = string.IsNullOrEmpty(searchKeyword) ? "" : searchKeyword;
            // A new condition is built on each call, so a caller can add to or change the returned
            // filter without affecting any other search.
            FilterCondition quickSearchFilter = new FilterCondition();
            // The parent is tagged And while every sub-condition is tagged Or.
            quickSearchFilter.LogicType = FilterLogicType.And;
            // FullPY and SignInCode get the keyword upper-cased; the other fields get it as typed.
            quickSearchFilter.SubFilterConditions.AddRange(new FilterCondition[]{
                        FilterCondition.CreateFilterCondition("PersonId", searchKeyword,FilterCompareType.Equal,  FilterLogicType.Or),
                        FilterCondition.CreateFilterCondition("RealName",searchKeyword, FilterCompareType.Contains,  FilterLogicType.Or),
                        FilterCondition.CreateFilterCondition("Mobile",searchKeyword, FilterCompareType.Contains,  FilterLogicType.Or),
                        FilterCondition.CreateFilterCondition("Company", searchKeyword, FilterCompareType.Contains,  FilterLogicType.Or),
                        FilterCondition.CreateFilterCondition("TrackingCode", searchKeyword,FilterCompareType.Contains,  FilterLogicType.Or),
                        FilterCondition.CreateFilterCondition("IdCardNo", searchKeyword,FilterCompareType.Contains,  FilterLogicType.Or),
                        FilterCondition.CreateFilterCondition("FullPY", searchKeyword.ToUpper(),FilterCompareType.Contains,  FilterLogicType.Or),
                        FilterCondition.CreateFilterCondition("Email", searchKeyword,FilterCompareType.Contains,  FilterLogicType.Or),
                        FilterCondition.CreateFilterCondition("SignInCode", searchKeyword.ToUpper(),FilterCompareType.Contains,  FilterLogicType.Or),
            });
            // The returned filter is never null, even for a null or empty keyword.
            return quickSearchFilter;
        }
    }
}
