/*
 * Defines plain data objects that describe a query. A FilterCondition is a tree node carrying a
 * key, a value and a comparison, plus child conditions combined under its LogicType and an
 * optional ordering; OrderByCondition names a sort key and a direction. The factory methods only
 * assemble these objects, and nothing here evaluates a condition. GroupByCondition has no members.
 */
using System.Collections.Generic;
using System.Linq;
using SignIn.Common.Enums;

namespace SignIn.Common.Filters
{
    public class GroupByCondition
    {
    }

    public class OrderByCondition
    {
        public string OrderKeyName { get; set; }
        public OrderByType OrderBy { get; set; }
    }

    /// <summary>
    /// 过滤条件
    /// </summary>
    public class FilterCondition
    {
        /// <summary>
        /// One shared, mutable instance meaning LocalId greater than 0, so changing its properties
        /// or its sub-condition list affects every user of it. It is not IsEmpty, because KeyName
        /// is set.
        /// </summary>
        public static readonly FilterCondition DefaultEmptyCondition = CreateFilterCondition("LocalId", 0, FilterCompareType.Greater, FilterLogicType.Or);
        /// <summary>
        /// Objects made with this constructor default to And, while the factory methods default to
        /// Or. SubFilterConditions starts as an empty list, so AddRange in the factory never meets
        /// null.
        /// </summary>
        public FilterCondition()
        {
            SubFilterConditions = new List<FilterCondition>();
            CompareType = FilterCompareType.Equal;
            LogicType = FilterLogicType.And;
        }

        /// <summary>
        /// 条件键名
        /// </summary>
        public string KeyName { get; set; }

        /// <summary>
        /// 条件比较值
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// 条件比较类型
        /// </summary>
        public FilterCompareType CompareType { get; set; }

        /// <summary>
        /// 是否查询额外信息，表示条件比较值Value为额外信息的一部分
        /// 额外信息是通过Reflect创建，一般与数据库中的字段映射，首字母大写
        /// 主要用作变通设计，灵活对应Entity类
        /// 为True时可以输入对应Entity中任何一个字段，包括Entity没有的，
        /// 为False时只能输入Entity的字段
        /// </summary>
        public bool IsExtendField { get; set; }
        
        /// <summary>
        /// 子条件集合
        /// </summary>
        public List<FilterCondition> SubFilterConditions { get; set; }

        /// <summary>
        /// 子条件集合逻辑类型
        /// </summary>
        public FilterLogicType LogicType { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public OrderByCondition OrderBy { get; set; }

        public bool IsEmpty
        {
            get
            {
                // Value, CompareType and IsExtendField are ignored: a condition with no key name,
                // no sub-conditions and no order key name is empty even if Value is set. A null
                // SubFilterConditions, possible through the public setter, also counts as empty.
                return string.IsNullOrEmpty(KeyName)
                    && (SubFilterConditions==null||SubFilterConditions.Count<=0)
                    && (OrderBy == null || string.IsNullOrEmpty(OrderBy.OrderKeyName));
            }
        }

        /// <summary>
        /// An equality condition joined to its neighbours by the given logic.
        /// </summary>
        public static FilterCondition CreateFilterCondition(string keyName, object value, FilterLogicType logicType)
        {
            // A call with a key, a value and only a FilterLogicType binds here, because the longer
            // overload's third parameter is a FilterCompareType.
            return CreateFilterCondition(keyName, value, FilterCompareType.Equal, logicType);
        }

        /// <summary>
        /// Filter条件
        /// </summary>
        /// <param name="keyName">键名</param>
        /// <param name="value">值</param>
        /// <param name="compareType">比较类型</param>
        /// <param name="logicType">子条件逻辑类型</param>
        /// <param name="isExtendField">是否扩展字段</param>
        /// <param name="subFilterConditions">子集条件</param>
        public static FilterCondition CreateFilterCondition(string keyName, object value, FilterCompareType compareType = FilterCompareType.Equal, FilterLogicType logicType = FilterLogicType.Or, bool isExtendField = false, List<FilterCondition> subFilterConditions = null)
        {
            var condition = new FilterCondition()
            {
                KeyName = keyName,
                Value = value,
                IsExtendField=isExtendField,
                CompareType = compareType,
                LogicType = logicType
            };
            // The given conditions are copied into the new node's own list, so later changes to
            // the caller's list do not alter it, though the child objects themselves are shared.
            // Null or empty input leaves the list empty.
            if (subFilterConditions != null && subFilterConditions.Any())
            {
                condition.SubFilterConditions.AddRange(subFilterConditions);
            }
            return condition;
        }
    }
}
