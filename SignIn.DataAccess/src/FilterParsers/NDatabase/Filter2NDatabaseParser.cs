/*
 * Translates a list of FilterCondition objects into one NDatabase IConstraint on a query. Parse
 * walks the filters that ValidateQueryFilters returns, asks InnerParse for each one, and folds the
 * results together with Combine in list order. InnerParse applies any ordering to the query,
 * builds the field comparison through InnerParseCompare and ParseCompareType, then recurses
 * through Parse for sub-filters and ANDs their result on. Subclasses override InnerParse to
 * rewrite filters before handing them back to this logic; the generic subclass only supplies the
 * entity type.
 */
using System.Collections.Generic;
using System.Linq;
using NDatabase.Api.Query;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Entity;

namespace SignIn.DataAccess.FilterParsers.NDatabase
{
    public class Filter2NDatabaseParser : AbstractFilterParser
    {
        public Filter2NDatabaseParser(System.Type entityObjectType)
            : base(entityObjectType)
        {
        }

        /// <summary>
        /// 解释查询过滤条件
        /// </summary>
        /// <param name="query"></param>
        /// <param name="queryFilters"></param>
        /// <returns></returns>
        public virtual IConstraint Parse(IQuery query, IList<FilterCondition> queryFilters)
        {
            // A null query or a null or empty filter list yields null, which callers treat as no
            // condition; Combine then keeps the other side alone.
            if (null == query)
            {
                return null;
            }

            if (null == queryFilters || !queryFilters.Any())
            {
                return null;
            }

            IConstraint resultConstraint = null;
            var filterItems = ValidateQueryFilters(queryFilters);
            //过滤非排序字段
            if (filterItems.Any())
            {
                foreach (var queryFilter in filterItems)
                {
                    // Filters whose InnerParse yields null are skipped. Each remaining constraint
                    // is joined to everything before it with its own LogicType, left to right:
                    // A(And), B(Or), C(And) gives (A OR B) AND C, so the first filter's LogicType
                    // has no effect.
                    var iconstraint = InnerParse(query, queryFilter);
                    if (null != iconstraint)
                    {
                        //逻辑运行符,and、or
                        resultConstraint = Combine(resultConstraint, iconstraint, queryFilter.LogicType);
                    }
                }

            }

            return resultConstraint;
        }

        protected virtual IConstraint InnerParse(IQuery query, FilterCondition filter)
        {
            if (null == query || null == filter)
            {
                return null;
            }

            // Ordering is applied by descending the shared query, a side effect that happens even
            // when the filter builds no comparison.
            InnerParseOrderBy(query, filter);

            //过滤条件
            IConstraint fieldConstraint = InnerParseCompare(query, filter);
            //处理字段比较条件
            if (null != filter.SubFilterConditions && filter.SubFilterConditions.Any())
            {
                //重重条件，需要清空子类的排序条件
                ClearSubOrderByCondition(filter);

                // Sub-filters go back through Parse, so each may carry sub-filters of its own.
                // Their combined result is always ANDed onto this filter's comparison, whatever
                // the parent's LogicType.
                var subConstraint = Parse(query, filter.SubFilterConditions);
                fieldConstraint = Combine(fieldConstraint, subConstraint, FilterLogicType.And);
            }

            return fieldConstraint;
        }

        protected virtual IConstraint InnerParseCompare(IQuery query, FilterCondition filter)
        {
            IConstraint resCompareConstraint = null;
            if (!string.IsNullOrEmpty(filter.KeyName))
            {
                // Only an empty string value gets the special handling below. A null Value is not
                // a string, so it falls through to the general path and is constrained to null
                // directly.
                if (filter.Value is string)
                {
                    if (null == filter.Value || string.IsNullOrEmpty(filter.Value.ToString()))
                    {
                        if (filter.IsExtendField)
                        {
                            // Extend fields compare against the inherited
                            // ExtendFieldDefaultEmptyValue instead of null or the empty string.
                            var extendConstraint = query.Descend(filter.KeyName).Constrain(ExtendFieldDefaultEmptyValue);
                            resCompareConstraint = ParseCompareType(extendConstraint, filter.CompareType);
                        }
                        else
                        {
                            var nullConstraint = ParseCompareType(query.Descend(filter.KeyName).Constrain(null), filter.CompareType);
                            var emptyConstraint = ParseCompareType(query.Descend(filter.KeyName).Constrain(string.Empty), filter.CompareType);
                            // A system field counts as empty when it is null or the empty string.
                            // NotEqualsTo and NotLike need both negated tests to hold (neither
                            // null nor empty); every other compare type accepts either match.
                            resCompareConstraint = filter.CompareType ==  FilterCompareType.NotEqualsTo ||
                                                   filter.CompareType == FilterCompareType.NotLike
                                ? nullConstraint.And(emptyConstraint)
                                : nullConstraint.Or(emptyConstraint);
                        }
                    }
                }

                // Reached for non-string values and for non-empty strings.
                if (null == resCompareConstraint)
                {
                    var constraint = query.Descend(filter.KeyName).Constrain(filter.Value);
                    resCompareConstraint = ParseCompareType(constraint, filter.CompareType);
                }
            }

            return resCompareConstraint;
        }

        /// <summary>
        /// Descends into the OrderBy key on the query and adds ascending or descending order. Any
        /// OrderBy value other than Asc sorts descending, and null is returned when no order key is
        /// set.
        /// </summary>
        protected virtual IQuery InnerParseOrderBy(IQuery query, FilterCondition filter)
        {
            if (null != filter.OrderBy && !string.IsNullOrEmpty(filter.OrderBy.OrderKeyName))
            {
                IQuery resQuery = null;
                if (filter.OrderBy.OrderBy == OrderByType.Asc)
                {
                    //增序
                    resQuery = query.Descend(filter.OrderBy.OrderKeyName).OrderAscending();
                }
                else
                {
                    //降序
                    resQuery = query.Descend(filter.OrderBy.OrderKeyName).OrderDescending();
                }
                return resQuery;
            }
            return null;
        }

        /// <summary>
        /// 比较运算符
        /// </summary>
        /// <param name="constraint"></param>
        /// <param name="compareType"></param>
        /// <returns></returns>
        public IConstraint ParseCompareType(IConstraint constraint, FilterCompareType compareType)
        {
            if (null == constraint)
            {
                return null;
            }

            //just default
            IConstraint resConstraint = constraint;
            // Maps each compare type onto NDatabase constraint calls. >= and <= are built by
            // chaining Equal after Greater or Smaller. EqualsTo shares the default branch, so an
            // unlisted compare type becomes an equality test.
            switch (compareType)
            {
                case FilterCompareType.NotEqualsTo:
                    resConstraint = constraint.Equal().Not();
                    break;
                case FilterCompareType.GreaterThan:
                    resConstraint = constraint.Greater();
                    break;
                case FilterCompareType.GreaterEqualsThan:
                    resConstraint = constraint.Greater().Equal();
                    break;
                case FilterCompareType.LessThan:
                    resConstraint = constraint.Smaller();
                    break;
                case FilterCompareType.LessEqualsThan:
                    resConstraint = constraint.Smaller().Equal();
                    break;
                case FilterCompareType.Like:
                    resConstraint = constraint.Like();
                    break;
                case FilterCompareType.NotLike:
                    resConstraint = constraint.Like().Not();
                    break;
                case FilterCompareType.StartsWith:
                    resConstraint = constraint.StartsWith(false);
                    break;
                case FilterCompareType.EndsWith:
                    resConstraint = constraint.EndsWith(false);
                    break;
                case FilterCompareType.EqualsTo:
                default:
                    resConstraint = constraint.Equal();
                    break;
            }
            return resConstraint;
        }

        /// <summary>
        /// 联合条件
        /// </summary>
        /// <param name="aConstraint"></param>
        /// <param name="bConstraint"></param>
        /// <param name="logicType"></param>
        /// <returns></returns>
        public IConstraint Combine(IConstraint aConstraint, IConstraint bConstraint, FilterLogicType logicType)
        {
            // Null on either side returns the other unchanged, which lets callers start from a
            // null accumulator; any logic type other than Or joins with And.
            if (null == aConstraint)
            {
                return bConstraint;
            }
            if (null == bConstraint)
            {
                return aConstraint;
            }

            switch (logicType)
            {
                case FilterLogicType.Or:
                    return aConstraint.Or(bConstraint);
                default:
                    return aConstraint.And(bConstraint);
            }
        }
    }

    /// <summary>
    /// Supplies typeof(T) as the entity type, so subclasses name their entity once as a type
    /// argument.
    /// </summary>
    public class Filter2NDatabaseParser<T> : Filter2NDatabaseParser
        where T : EntityObjectBase
    {
        public Filter2NDatabaseParser()
            : base(typeof(T))
        {
        }
    }
}
