/*
 * Turns a tree of FilterCondition objects into NDatabase IConstraint chains on an IQuery. The
 * constructor caches the entity type's public instance properties by name. Conditions whose
 * KeyName is not one of those properties, or that are marked as extension fields, are dropped
 * unless the type supports extension fields. Parse validates a list, builds each condition with
 * InnerParse and folds the results left to right with Combine. InnerParse recurses into
 * sub-conditions through Parse and adds sorting to the query as a side effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NDatabase.Api;
using NDatabase.Api.Query;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Entity;

namespace SignIn.DataAccess.NDataBase
{
    public class FilterParser
    {
        public const string ExtendFieldName = "ExtraFields";
        /// <summary>
        /// Holds the settable public instance properties of EntityObjectType, keyed by name. A
        /// KeyName missing from this cache makes a filter invalid unless extension fields are
        /// supported.
        /// </summary>
        protected readonly IDictionary<string, PropertyInfo> CanQueryPropertys;

        /// <summary>
        /// Throws for a null type. After the cache is filled, IsSupportExtend becomes true only
        /// when the type has a property named ExtraFields whose type is exactly
        /// Dictionary&lt;string, string&gt;; a derived dictionary type leaves it false.
        /// </summary>
        public FilterParser(Type entityObjectType)
        {
            if (entityObjectType == null)
                throw new ArgumentNullException("entityObjectType");
            this.EntityObjectType = entityObjectType;
            this.CanQueryPropertys = new Dictionary<string, PropertyInfo >();

            GetPropertyCache();
            //支持拓展字段查询
            if (CanQueryPropertys.ContainsKey(ExtendFieldName) &&
                CanQueryPropertys[ExtendFieldName].PropertyType == typeof(Dictionary<string, string>))
                this.IsSupportExtend = true;
        }

        
        private void GetPropertyCache()
        {
            if (CanQueryPropertys.Any())
            {
                CanQueryPropertys.Clear();
            }
            foreach (var propertyInfo in EntityObjectType.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.SetProperty))
            {
                // The guard keeps one entry per name, the first one GetProperties returns, so Add
                // never throws on a repeated name.
                if (!CanQueryPropertys.ContainsKey(propertyInfo.Name))
                    CanQueryPropertys.Add(propertyInfo.Name, propertyInfo);
            }
        }

        /// <summary>
        /// 模型类型
        /// </summary>
        public Type EntityObjectType { get; private set; }

        /// <summary>
        /// 支持拓展字段查询
        /// </summary>
        /// <remarks>先检查有无拓展字段的属性，如根据条件检查KeyName有无那么一个属性，如有就算支持，没有的话就不支持</remarks>
        public bool IsSupportExtend { get; private set; }

        #region 实例方法

        /// <summary>
        /// 对IQuery添加过滤条件
        /// </summary>
        /// <param name="query">要添加过滤条件的Query</param>
        /// <param name="queryFilters">过滤条件集合</param>
        public virtual IConstraint Parse(IQuery query, IList<FilterCondition> queryFilters)
        {
            // A null query, or a null or empty list, yields null and adds nothing to the query, so
            // callers then run it unconstrained.
            if (query == null)
                return null;
            if (queryFilters == null || !queryFilters.Any())
                return null;

            IConstraint result = null;
            //先检验filter是否有效
            var list = ValidateQueryFilters(queryFilters);
            if (list.Any())
            {
                //将通过校验的Query添加
                foreach (var filter in list)
                {
                    var current = InnerParse(query, filter);
                    // A condition with no KeyName and no sub-conditions produces no constraint and
                    // is skipped here. Any OrderBy it carried has already been applied to the
                    // query.
                    if (current == null)
                    {
                        continue;
                    }
                    // Each condition is joined to the accumulated result with its own LogicType,
                    // so the first condition's LogicType is never used at this level. Example:
                    // A(And), B(Or), C(And) gives (A or B) and C.
                    result = Combine(result, current, filter.LogicType);
                }
            }
            return result;
        }

        /// <summary>
        /// 解析切换过滤条件
        /// </summary>
        /// <param name="query"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public IConstraint Parse(IQuery query, FilterCondition filter)
        {
            // Unlike the list overload, this skips validation, so an unknown KeyName goes straight
            // to Descend.
            return InnerParse(query, filter);
        }
        /// <summary>
        /// 添加和过滤方法
        /// </summary>
        /// <param name="query">需要被添加的IQuery</param>
        /// <param name="filter">过滤信息</param>
        protected virtual IConstraint InnerParse(IQuery query, FilterCondition filter)
        {
            if (query == null || filter == null)
                return null;
            IConstraint current = null;

            // An empty KeyName makes this node a pure group: only its sub-conditions and its
            // OrderBy count.
            if (!string.IsNullOrEmpty(filter.KeyName))
            {
                // An empty string value matches null as well as an empty string. For NotEqual and
                // NotContains both negated constraints must hold (And); for every other compare
                // type either one may hold (Or).
                if (filter.Value is string && string.IsNullOrEmpty(filter.Value.ToString()))
                {
                    var nullConstraint = ParseCompareType(query.Descend(filter.KeyName).Constrain(null), filter.CompareType);
                    var empStrConstraint = ParseCompareType(query.Descend(filter.KeyName).Constrain(string.Empty), filter.CompareType);
                    if (filter.CompareType == FilterCompareType.NotEqual || filter.CompareType == FilterCompareType.NotContains)
                        current = nullConstraint.And(empStrConstraint);
                    else
                        current = nullConstraint.Or(empStrConstraint);
                }
                else
                {
                    var constraint = query.Descend(filter.KeyName).Constrain(filter.Value);
                    current = ParseCompareType(constraint, filter.CompareType);
                }
            }

            //如果无子集过滤条件就判断返回
            if (filter.SubFilterConditions != null && filter.SubFilterConditions.Any())
            {
                // Nested OrderBy values are cleared on the caller's conditions before recursing,
                // so only top-level conditions sort the query.
                ClearSubOrderByCondition(filter);
                var subConstraint = Parse(query, filter.SubFilterConditions);
                // The parent's LogicType joins its own constraint to the group built from its
                // sub-conditions. For example, Name = x with And and a sub-condition IsDoing =
                // false gives Name = x and IsDoing = false. The same LogicType also joins this
                // node to earlier siblings in Parse.
                current = Combine(current, subConstraint, filter.LogicType);
            }
            //根据排序条件排序
            if (filter.OrderBy != null && !string.IsNullOrEmpty(filter.OrderBy.OrderKeyName))
            {
                // Sorting is registered on the query itself, apart from the returned constraint.
                // When several conditions carry an OrderBy, they are added in list order.
                if (filter.OrderBy.OrderBy == OrderByType.Asc)
                    query.Descend(filter.OrderBy.OrderKeyName).OrderAscending();
                else
                    query.Descend(filter.OrderBy.OrderKeyName).OrderDescending();
            }
            return current;
        }

        /// <summary>
        /// 清除所有子级排序条件
        /// </summary>
        /// <param name="filter"></param>
        protected void ClearSubOrderByCondition(FilterCondition filter)
        {
            // Walks the whole tree and changes the caller's objects, so a filter list that is
            // reused later no longer has any nested OrderBy.
            if (filter != null && filter.SubFilterConditions != null && filter.SubFilterConditions.Any())
            {
                foreach (var s in filter.SubFilterConditions)
                {
                    s.OrderBy = null;
                    ClearSubOrderByCondition(s);
                }
            }
        }

        /// <summary>
        /// 按比较类型解析条件
        /// </summary>
        /// <param name="constraint"></param>
        /// <param name="compareType"></param>
        /// <returns></returns>
        public IConstraint ParseCompareType(IConstraint constraint, FilterCompareType compareType)
        {
            // A null constraint passes through as null. Equal, and any compare type not listed,
            // fall to the default Equal case.
            if (constraint == null)
                return null;
            var result = constraint;
            switch (compareType)
            {
                case FilterCompareType.NotEqual:
                    result = constraint.Equal().Not();
                    break;
                case FilterCompareType.GreatThan:
                    result = constraint.Greater();
                    break;
                case FilterCompareType.GreatEqual:
                    // Greater and Equal chained on one constraint give greater-or-equal; LessEqual
                    // does the same with Smaller.
                    result = constraint.Greater().Equal();
                    break;
                case FilterCompareType.LessThan:
                    result = constraint.Smaller();
                    break;
                case FilterCompareType.LessEqual:
                    result = constraint.Smaller().Equal();
                    break;
                case FilterCompareType.Contains:
                    result = constraint.Like();
                    break;
                case FilterCompareType.NotContains:
                    result = constraint.Like().Not();
                    break;
                case FilterCompareType.StartsWith:
                    result = constraint.StartsWith(false);
                    break;
                case FilterCompareType.EndsWith:
                    result = constraint.EndsWith(false);
                    break;
                default:
                    result = constraint.Equal();
                    break;
            }
            return result;
        }

        /// <summary>
        /// 组合两个条件
        /// </summary>
        public IConstraint Combine(IConstraint aConstraint, IConstraint bConstraint, FilterLogicType logicType)
        {
            // Either side may be null: the other side is then returned as is, and two nulls give
            // null. Only Or produces a disjunction; every other LogicType joins with And.
            if (aConstraint == null)
                return bConstraint;
            if (bConstraint == null)
                return aConstraint;

            if (logicType == FilterLogicType.Or)
                return aConstraint.Or(bConstraint);
            return aConstraint.And(bConstraint);
        }

        /// <summary>
        /// 验证过滤条件列表是否有效，移除无效的过滤条件
        /// </summary>
        protected virtual IList<FilterCondition> ValidateQueryFilters(IList<FilterCondition> filters)
        {
            // Works on a copy, so the caller's list keeps its invalid entries. A null list gives
            // an empty one.
            var result = new List<FilterCondition>();
            if (filters == null)
                return result;
            result = filters.ToList();
            foreach (var f in filters)
            {
                if (IsInvalid(f))
                {
                    result.Remove(f);
                }
            }
            return result;
        }

        private bool IsInvalid(FilterCondition filter)
        {
            // A condition is invalid when it IsEmpty. It is also invalid when it names a key while
            // extension fields are unsupported, and it is either marked IsExtendField or is not a
            // cached property. With IsSupportExtend true, key names are not checked at all. A node
            // without a KeyName passes this test and is judged by its children.
            var result = filter.IsEmpty || (!string.IsNullOrEmpty(filter.KeyName) && !IsSupportExtend && (filter.IsExtendField || !CanQueryPropertys.ContainsKey(filter.KeyName)));
            //如果是有效的再验证子级
            if (!result && filter.SubFilterConditions.Any())
            {
                foreach (var subfilter in filter.SubFilterConditions)
                {
                    result = IsInvalid(subfilter);
                    //子级只要存在一项无效则跳出
                    if (result)
                        break;
                }
            }
            return result;
        }
        #endregion
    }
}
