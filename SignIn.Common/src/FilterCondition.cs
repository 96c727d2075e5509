/*
 * Holds one list-filter condition (field key, value, comparison and And/Or logic type) plus nested
 * sub-conditions and an optional sort order, so conditions can form a tree. The constructor
 * creates the sub-condition list. The factory method fills the fields and copies any supplied
 * sub-conditions into that list. IsEmpty reports a condition with no key, no sub-conditions and no
 * sort key.
 */
using System.Collections.Generic;
using SignIn.Common.Enums;
using System.Linq;

namespace SignIn.Common
{
    /// <summary>
    /// 列表过滤查询条件类
    /// </summary>
    public class FilterCondition
    {
        public FilterCondition()
        {
            // Creating the list here keeps SubFilterConditions non-null for instances built by
            // this constructor; the private setter means callers add to the list instead of
            // replacing it.
            SubFilterConditions = new List<FilterCondition>();
        }
        /// <summary>
        /// 过滤条件字段
        /// </summary>
        public string KeyName { get; set; }
        /// <summary>
        /// 过滤条件值
        /// </summary>
        public object Value { get; set; }
        /// <summary>
        /// 过滤条件比较符
        /// </summary>
        public FilterCompareType CompareType { get; set; }
        /// <summary>
        /// 字段是否为扩展字段，True为扩展字段，Flase为主表某个字段
        /// </summary>
        public bool IsExtendField { get; set; }
        /// <summary>
        /// 用来构造OR多字段查询嵌套子查询条件,与下面顶层条件LogicType进行比对，如顶层为And，则包含的所有子查询一起与顶层进行and运算，如果顶层为or，则把包含的所有子查询加进去进行or运算
        /// 使用深嵌套
        /// </summary>
        public List<FilterCondition> SubFilterConditions { get; private set; }
        
        /// <summary>
        /// 属性查询类型，or or and
        /// </summary>
        public FilterLogicType LogicType { get; set; }
        /// <summary>
        /// 排序条件
        /// </summary>
        public OrderByCondition OrderBy { get; set; }
        /// <summary>
        /// 是否是一个空条件
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // All three parts must be absent; Value, CompareType and LogicType are ignored.
                // For example, a null KeyName, no sub-conditions and an OrderBy whose OrderKeyName
                // is "Id" gives false.
                return string.IsNullOrEmpty(KeyName) && (SubFilterConditions == null || SubFilterConditions.Count <= 0) && (OrderBy == null || string.IsNullOrEmpty(OrderBy.OrderKeyName));
            }
        }
        /// <summary>
        /// 静态构造方法接口
        /// </summary>
        /// <param name="keyName">过滤条件字段</param>
        /// <param name="value">过滤条件字段的值</param>
        /// <param name="compareType">过滤条件比较符</param>
        /// <param name="isExtendField">字段是否为扩展字段，True为扩展字段，Flase为主表某个字段</param>
        /// <param name="subFilterConditions">用来构造OR多字段查询嵌套子查询条件,与下面顶层条件LogicType进行比对，如顶层为And，则包含的所有子查询一起与顶层进行and运算，如果顶层为or，则把包含的所有子查询加进去进行or运算</param>
        /// <param name="logicType">当前条件类型，</param>
        /// <returns></returns>
        public static FilterCondition CreateFilterCondition(string keyName, object value, FilterCompareType compareType = FilterCompareType.Equal,FilterLogicType logicType= FilterLogicType.And, bool isExtendField = false, List<FilterCondition> subFilterConditions = null)
        {
            // OrderBy is left null here and must be set afterwards if sorting is needed.
            var filterCondition = new FilterCondition();
            filterCondition.KeyName = keyName;
            filterCondition.Value = value;
            filterCondition.IsExtendField = isExtendField;
            filterCondition.CompareType = compareType;
            filterCondition.LogicType = logicType;
            // A null or empty list is skipped. AddRange copies the element references, so later
            // changes to the caller's list don't change this one, but the condition objects
            // themselves are shared.
            if (subFilterConditions != null && subFilterConditions.Any())
            {
                filterCondition.SubFilterConditions.AddRange(subFilterConditions);
            }
            return filterCondition;
        }
    }
}
