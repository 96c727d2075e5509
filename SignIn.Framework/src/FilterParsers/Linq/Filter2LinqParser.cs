/*
 * Turns a list of FilterCondition objects into a LINQ expression tree over one parameter named t
 * of the parsed type. InnerParse folds the filters kept by ValidateQueryFilters from left to
 * right. Each filter goes through ParseItem, InnerParseCompare and ParseCompareType, which picks a
 * Parse method by compare type, and Combine joins the pieces using each filter's LogicType. Nested
 * SubFilterConditions are parsed by the same InnerParse without a lambda and ANDed onto their
 * parent's comparison. GetRightExpression converts each raw value to the property's type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using SignIn.Common.Filters;
using SignIn.Common.Enums;
using SignIn.DataAccess.FilterParsers;

namespace SignIn.Framework.FilterParsers.Linq
{
    /// <summary>
    /// 查询条件转换为Linq表达式类
    /// </summary>
    public class Filter2LinqParser : AbstractFilterParser
    {
        /// <summary>
        /// When true, both operands of Like, NotLike, StartsWith and EndsWith, and the left operand
        /// of string ordering comparisons, go through GetStringCompareSafeLeftExpression, so a null
        /// field reads as an empty string in a compiled in-memory call.
        /// </summary>
        public bool IsMemoryParser { get; private set; }

        public Filter2LinqParser(Type type, bool isMemory = false)
            : base(type)
        {
            IsMemoryParser = isMemory;
            // Every member access from GetLeftExpression and every lambda from InnerParse and
            // GetOrderByKey share this one parameter; a lambda over a different parameter object
            // would leave t unbound.
            Parameter = Expression.Parameter(type, "t");
        }

        /// <summary>
        /// 表达式参数
        /// </summary>
        protected ParameterExpression Parameter { get; private set; }

        /// <summary>
        /// 查询条件解析
        /// </summary>
        /// <param name="queryFilters">查询条件列表</param>
        /// <returns>Linq表达式树</returns>
        public Expression Parse(IList<FilterCondition> queryFilters)
        {
            return InnerParse(queryFilters);
        }

        /// <summary>
        /// 获取排序表达式树
        /// </summary>
        /// <param name="filterCondition"></param>
        /// <returns></returns>
        public Expression GetOrderByKey(FilterCondition filterCondition)
        {
            // Returns an untyped lambda such as t => t.Name for OrderKeyName "Name"; returns null
            // when there is no condition, no OrderBy or an empty key name.
            if (filterCondition != null && filterCondition.OrderBy != null &&
                !string.IsNullOrEmpty(filterCondition.OrderBy.OrderKeyName))
            {
                var left = GetLeftExpression(filterCondition.OrderBy.OrderKeyName);
                return Expression.Lambda(left, Parameter);
            }
            return null;
        }

        /// <summary>
        /// 内部解析
        /// </summary>
        /// <param name="queryFilters">查询条件列表</param>
        /// <param name="isSubCondition">是否子条件</param>
        /// <returns>Linq表达式树</returns>
        protected virtual Expression InnerParse(IList<FilterCondition> queryFilters, bool isSubCondition = false)
        {
            // A null or empty list gives the bare expression true == true, not a lambda, even at
            // top level.
            if (queryFilters == null || !queryFilters.Any())
            {
                var left = Expression.Constant(true);
                var right = Expression.Constant(true);
                return Expression.Equal(left, right);
            }

            var filters = ValidateQueryFilters(queryFilters);

            Expression exp = null;
            if (filters.Any())
            {
                // Folding example: filters A (And), B (Or), C (And) give A, then A || B, then (A
                // || B) && C. The first filter's LogicType never takes effect, because Combine
                // with a null left side returns the right side. Filters that parse to null are
                // skipped.
                foreach (var filter in filters)
                {
                    var itemExp = ParseItem(exp, filter);
                    if (itemExp != null) exp = Combine(exp, itemExp, filter.LogicType);
                }
            }

            // Only the top-level call wraps the body in a lambda over Parameter; nested calls
            // return the body so the parent can AND it into its own tree. If every filter parsed
            // to null, null is returned.
            return !isSubCondition && exp != null ? Expression.Lambda(exp, Parameter) : exp;
        }

        /// <summary>
        /// 单条件解析
        /// </summary>
        /// <param name="expression">当前Linq表达式树</param>
        /// <param name="filter">条件</param>
        /// <returns>Linq表达式树</returns>
        protected virtual Expression ParseItem(Expression expression, FilterCondition filter)
        {
            if (filter == null) return null;
            var exp2 = InnerParseCompare(expression, filter);
            // A filter with sub-conditions becomes (its comparison) && (sub-tree). With an empty
            // KeyName the comparison is null, so only the sub-tree remains through Combine.
            if (filter.SubFilterConditions != null && filter.SubFilterConditions.Any())
            {
                ClearSubOrderByCondition(filter);

                Expression explicitSub = InnerParse(filter.SubFilterConditions, true);
                exp2 = Combine(exp2, explicitSub, FilterLogicType.And);
            }
            return exp2;
        }

        /// <summary>
        /// 内部解析比较关系
        /// </summary>
        /// <param name="expression">当前Linq表达式树</param>
        /// <param name="filter">条件</param>
        /// <returns>Linq表达式树</returns>
        protected virtual Expression InnerParseCompare(Expression expression, FilterCondition filter)
        {
            Expression exp = null;
            // An empty KeyName yields null, so such a filter adds nothing on its own.
            if (!string.IsNullOrEmpty(filter.KeyName))
            {
                if (filter.Value is string)
                {
                    // An empty string value matches both null and "" in the field. Example: Equal
                    // on Name gives t.Name == null || t.Name == "", and NotEqual gives t.Name !=
                    // null && t.Name != "". NotLike becomes NotEqual for both parts and is joined
                    // with And; every other compare type keeps its own type and is joined with Or.
                    if (filter.Value == null || string.IsNullOrEmpty(filter.Value.ToString()))
                    {
                        var emptyCompareType = filter.CompareType == FilterCompareType.NotLike
                                                   ? FilterCompareType.NotEqual
                                                   : filter.CompareType;
                        var exp2 = ParseCompareType(emptyCompareType, filter.KeyName, string.Empty);
                        var exp3 = ParseCompareType(emptyCompareType, filter.KeyName, null);
                        exp = Combine(exp3, exp2, filter.CompareType == FilterCompareType.NotEqual
                                                      || filter.CompareType == FilterCompareType.NotLike
                                                      ? FilterLogicType.And
                                                      : FilterLogicType.Or);
                        return exp;
                    }
                }
                // Non-string values and non-empty strings go straight to ParseCompareType.
                exp = ParseCompareType(filter.CompareType, filter.KeyName, filter.Value);
            }
            return exp;
        }

        /// <summary>
        /// 根据filter的compareType属性解析
        /// </summary>
        /// <param name="compareType">比较类型</param>
        /// <param name="keyName">键值</param>
        /// <param name="value">值</param>
        /// <returns>Linq表达式树</returns>
        protected virtual Expression ParseCompareType(SignIn.Common.Enums.FilterCompareType compareType, string keyName, object value)
        {
            Expression exp = null;

            // Both operands are built before the switch, so an unknown key name or a failed value
            // conversion throws here whatever the compare type is.
            Expression exp2 = GetLeftExpression(keyName);
            Expression exp3 = GetRightExpression(keyName, value);

            switch (compareType)
            {
                case SignIn.Common.Enums.FilterCompareType.NotEqual:
                    exp = Expression.NotEqual(exp2, exp3);
                    break;
                case SignIn.Common.Enums.FilterCompareType.Greater:
                    exp = ParseGreater(exp2, exp3);
                    break;
                case SignIn.Common.Enums.FilterCompareType.GreaterOrEqual:
                    exp = ParseGreaterEqual(exp2, exp3);
                    break;
                case SignIn.Common.Enums.FilterCompareType.Less:
                    exp = ParseLess(exp2, exp3);
                    break;
                case SignIn.Common.Enums.FilterCompareType.LessOrEqual:
                    exp = ParseLessEqual(exp2, exp3);
                    break;
                case SignIn.Common.Enums.FilterCompareType.Like:
                    exp = ParseLike(exp2, exp3);
                    break;
                case SignIn.Common.Enums.FilterCompareType.NotLike:
                    exp = ParseNotLike(exp2, exp3);
                    break;
                case SignIn.Common.Enums.FilterCompareType.StartsWith:
                    exp = ParseStartsWith(exp2, exp3);
                    break;
                case SignIn.Common.Enums.FilterCompareType.EndsWith:
                    exp = ParseEndsWith(exp2, exp3);
                    break;
                case SignIn.Common.Enums.FilterCompareType.Equal:
                // Equal and any compare type not listed fall through to a plain equality.
                default:
                    exp = Expression.Equal(exp2, exp3);
                    break;
            }
            return exp;
        }

        /// <summary>
        /// 解析Like
        /// </summary>
        /// <param name="leftExpression">左边表达式</param>
        /// <param name="rightExpression">右边表达式</param>
        /// <returns>Linq表达式树</returns>
        protected virtual Expression ParseLike(Expression leftExpression, Expression rightExpression)
        {
            // In memory mode both sides become string.Format("{0}", x), so a null field is
            // compared as "" rather than calling Contains on null. Otherwise the member access and
            // the constant are used as they are, and the member must be a string for Contains to
            // bind.
            var left = IsMemoryParser ? GetStringCompareSafeLeftExpression(leftExpression) : leftExpression;
            var method = typeof(string).GetMethod("Contains", new[] { typeof(string) });
            var right = IsMemoryParser ? GetStringCompareSafeLeftExpression(rightExpression) : rightExpression;

            return Expression.Call(left, method, right);
        }

        /// <summary>
        /// 解析Not Like
        /// </summary>
        /// <param name="leftExpression">左边表达式</param>
        /// <param name="rightExpression">右边表达式</param>
        /// <returns>Linq表达式树</returns>
        protected virtual Expression ParseNotLike(Expression leftExpression, Expression rightExpression)
        {
            var left = IsMemoryParser ? GetStringCompareSafeLeftExpression(leftExpression) : leftExpression;
            var method = typeof(string).GetMethod("Contains", new[] { typeof(string) });
            var right = IsMemoryParser ? GetStringCompareSafeLeftExpression(rightExpression) : rightExpression;

            // NotLike negates the same Contains call; in memory mode a null field, read as "", is
            // therefore NotLike any non-empty text.
            return Expression.Not(Expression.Call(left, method, right));
        }

        /// <summary>
        /// 解析StartsWith
        /// </summary>
        /// <param name="leftExpression">左边表达式</param>
        /// <param name="rightExpression">右边表达式</param>
        /// <returns>Linq表达式树</returns>
        protected virtual Expression ParseStartsWith(Expression leftExpression, Expression rightExpression)
        {
            var left = IsMemoryParser ? GetStringCompareSafeLeftExpression(leftExpression) : leftExpression;
            // Same operand handling as ParseLike, with string.StartsWith(string) in place of
            // Contains.
            var method = typeof(string).GetMethod("StartsWith", new[] { typeof(string) });
            var right = IsMemoryParser ? GetStringCompareSafeLeftExpression(rightExpression) : rightExpression;

            return Expression.Call(left, method, right);
        }

        /// <summary>
        /// 解析EndsWith
        /// </summary>
        /// <param name="leftExpression">左边表达式</param>
        /// <param name="rightExpression">右边表达式</param>
        /// <returns>Linq表达式树</returns>
        protected virtual Expression ParseEndsWith(Expression leftExpression, Expression rightExpression)
        {
            var left = IsMemoryParser ? GetStringCompareSafeLeftExpression(leftExpression) : leftExpression;
            var method = typeof(string).GetMethod("EndsWith", new[] { typeof(string) });
            var right = IsMemoryParser ? GetStringCompareSafeLeftExpression(rightExpression) : rightExpression;

            return Expression.Call(left, method, right);
        }

        /// <summary>
        /// 比较数据库时，转换Expression为安全Expression以防左表达式为DBNull
        /// </summary>
        /// <param name="leftExpression">左边表达式</param>
        /// <returns>Linq表达式树</returns>
        protected virtual Expression GetStringCompareSafeLeftExpression(Expression leftExpression)
        {
            if (leftExpression == null)
                return null;
            // The string.Format(string, object) overload is chosen explicitly; Format writes a
            // null argument as an empty string, so a null Name becomes "".
            var method = typeof(string).GetMethod("Format", new[] { typeof(string), typeof(object) });
            var formatString = Expression.Constant("{0}");
            return Expression.Call(method, formatString, leftExpression);
        }

        /// <summary>
        /// 解析Greater
        /// </summary>
        /// <param name="leftExpression">左边表达式</param>
        /// <param name="rightExpression">右边表达式</param>
        /// <returns>Linq表达式树</returns>
        protected virtual Expression ParseGreater(Expression leftExpression, Expression rightExpression)
        {
            // Value-type properties, Nullable<T> included, use a direct > comparison, lifted for
            // nullables, against a constant of the same type from GetRightExpression. Other types
            // are compared as strings through CompareTo(right) > 0; for example "b".CompareTo("a")
            // is 1, so "b" > "a" holds. In memory mode only the left side is wrapped.
            if (leftExpression.Type.IsValueType)
            {
                return Expression.GreaterThan(leftExpression, rightExpression);
            }
            var left = IsMemoryParser ? GetStringCompareSafeLeftExpression(leftExpression) : leftExpression;
            var method = typeof(string).GetMethod("CompareTo", new[] { typeof(string) });

            return Expression.GreaterThan(Expression.Call(left, method, rightExpression),
                                          Expression.Constant(0, typeof(int)));
        }

        /// <summary>
        /// 解析GreaterEqual
        /// </summary>
        /// <param name="leftExpression">左边表达式</param>
        /// <param name="rightExpression">右边表达式</param>
        /// <returns>Linq表达式树</returns>
        protected virtual Expression ParseGreaterEqual(Expression leftExpression, Expression rightExpression)
        {
            // Same split as ParseGreater: >= directly for value types, CompareTo(right) >= 0 for
            // strings.
            if (leftExpression.Type.IsValueType)
            {
                return Expression.GreaterThanOrEqual(leftExpression, rightExpression);
            }
            var left = IsMemoryParser ? GetStringCompareSafeLeftExpression(leftExpression) : leftExpression;
            var method = typeof(string).GetMethod("CompareTo", new[] { typeof(string) });

            return Expression.GreaterThanOrEqual(Expression.Call(left, method, rightExpression),
                                                 Expression.Constant(0, typeof(int)));
        }

        /// <summary>
        /// 解析更小
        /// </summary>
        /// <param name="leftExpression">左边表达式</param>
        /// <param name="rightExpression">右边表达式</param>
        /// <returns>Linq表达式树</returns>
        protected virtual Expression ParseLess(Expression leftExpression, Expression rightExpression)
        {
            // Same split as ParseGreater: < directly for value types, CompareTo(right) < 0 for
            // strings.
            if (leftExpression.Type.IsValueType)
            {
                return Expression.LessThan(leftExpression, rightExpression);
            }
            var left = IsMemoryParser ? GetStringCompareSafeLeftExpression(leftExpression) : leftExpression;

            var method = typeof(string).GetMethod("CompareTo", new[] { typeof(string) });
            return Expression.LessThan(Expression.Call(left, method, rightExpression), Expression.Constant(0, typeof(int)));
        }

        /// <summary>
        /// 解析更小或者相等
        /// </summary>
        /// <param name="leftExpression">左边表达式</param>
        /// <param name="rightExpression">右边表达式</param>
        /// <returns>Linq表达式树</returns>
        protected virtual Expression ParseLessEqual(Expression leftExpression, Expression rightExpression)
        {
            // Same split as ParseGreater: <= directly for value types, CompareTo(right) <= 0 for
            // strings.
            if (leftExpression.Type.IsValueType)
            {
                return Expression.LessThanOrEqual(leftExpression, rightExpression);
            }
            var left = IsMemoryParser ? GetStringCompareSafeLeftExpression(leftExpression) : leftExpression;
            var method = typeof(string).GetMethod("CompareTo", new[] { typeof(string) });

            return Expression.LessThanOrEqual(Expression.Call(left, method, rightExpression),
                                              Expression.Constant(0, typeof(int)));
        }

        /// <summary>
        /// 获取左表达式
        /// </summary>
        /// <param name="keyName">获取到左边的表达式</param>
        /// <returns>左表达式</returns>
        protected virtual Expression GetLeftExpression(string keyName)
        {
            // PropertyOrField throws ArgumentException when the type has no such property or
            // field, which ends the whole parse.
            return Expression.PropertyOrField(Parameter, keyName);
        }

        /// <summary>
        /// 获取右表达式
        /// </summary>
        /// <param name="keyName">右边的表达式</param>
        /// <param name="value">值</param>
        /// <returns>右表达式</returns>
        protected virtual Expression GetRightExpression(string keyName, object value)
        {
            // The target type comes from the property metadata in CanQueryPropertys under the same
            // key name.
            var valueType = CanQueryPropertys[keyName].PropertyType;
            object realValue = value;
            if (valueType.IsEnum)
            {
                // An int or long (stored JSON gives a long) is turned into the enum member with that
                // number; an empty string gives the enum's zero value.
                if (value is int || value is long)
                    realValue = Enum.ToObject(valueType, value);
                else if (value is string)
                {
                    if (!string.IsNullOrEmpty(value.ToString()))
                        realValue = Enum.Parse(valueType, value.ToString());
                    else
                        realValue = Activator.CreateInstance(valueType);
                }
            }
            else if (valueType.IsValueType)
            {
                // For other value types, a null or empty value becomes the type's default: 0 for
                // int, and null for int? because Activator.CreateInstance returns null for a
                // Nullable type. Any other value is converted; for example the string "42" becomes
                // 42 for an int property through Convert.ChangeType.
                if (value != null && !string.IsNullOrEmpty(value.ToString()))
                {
                    // A generic value type such as int? converts to its first type argument, with
                    // an enum argument parsed from a name or built from a number; the constant
                    // below still carries the nullable type.
                    if (valueType.IsGenericType)
                    {
                        var type = valueType.GetGenericArguments()[0];
                        if (type.IsEnum)
                            realValue = value is string
                                            ? Enum.Parse(type, value.ToString())
                                            : Enum.ToObject(type, value);
                        else
                            realValue = Convert.ChangeType(value, type);
                    }
                    else
                        realValue = Convert.ChangeType(value, valueType);
                }
                else
                {
                    realValue = Activator.CreateInstance(valueType);
                }
            }
            // Reference types such as string keep the value as given. The constant is typed as the
            // property, so the comparisons in ParseCompareType bind without any extra conversion.
            return Expression.Constant(realValue, valueType);
        }

        /// <summary>
        /// 组合表达式
        /// </summary>
        /// <param name="aConstraint">表达式1</param>
        /// <param name="bConstraint">表达式2</param>
        /// <param name="logicType">逻辑条件</param>
        /// <returns>Linq表达式树</returns>
        public Expression Combine(Expression aConstraint, Expression bConstraint, FilterLogicType logicType)
        {
            // A null side returns the other side unchanged, which lets callers start a fold from
            // null; two nulls give null. AndAlso and OrElse short-circuit like && and ||.
            if (aConstraint == null) return bConstraint;
            if (bConstraint == null) return aConstraint;

            if (logicType == FilterLogicType.Or)
            {
                return Expression.OrElse(aConstraint, bConstraint);
            }

            return Expression.AndAlso(aConstraint, bConstraint);
        }
    }
}
