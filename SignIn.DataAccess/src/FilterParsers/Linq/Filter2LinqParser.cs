/*
 * Turns FilterCondition lists into LINQ expression trees over one entity type, using one shared
 * parameter "t". Parse goes through InnerParse: it validates, runs ParseItem per filter, and folds
 * the parts with Combine using each filter's LogicType. A top-level result is wrapped in a lambda.
 * ParseItem goes through InnerParseCompare to ParseCompareType, which pairs a property access from
 * GetLeftExpression with a constant from GetRightExpression. IsMongoDb decides whether string
 * operands are wrapped in string.Format("{0}", x). The generic subclass fixes the entity type.
 * EventJoinFilter2LinqParser sends keys that are not properties to ExtraFields lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Entity;

namespace SignIn.DataAccess.FilterParsers.Linq
{
    public class Filter2LinqParser : AbstractFilterParser
    {
        /// <summary>
        ///     is mongodb database?
        /// </summary>
        public bool IsMongoDb { get; private set; }

        public Filter2LinqParser(Type type, bool isMongoDb = false)
            : base(type)
        {
            this.IsMongoDb = isMongoDb;
            // Every property access and every lambda is built on this one ParameterExpression
            // instance. A lambda whose body refers to a different "t" instance fails when
            // compiled.
            this.Parameter = Expression.Parameter(type, "t");
        }

        /// <summary>
        ///     参数化
        /// </summary>
        protected ParameterExpression Parameter { get; private set; }

        public Expression Parse(IList<FilterCondition> queryFilters)
        {
            // Returns a lambda such as t => t.Age > 18 when at least one filter yields an
            // expression, and null when validation removes everything. For a null or empty list it
            // returns a bare true == true comparison rather than a lambda.
            return this.InnerParse(queryFilters);
        }

        public Expression GetOrderByKey(FilterCondition filterCondition)
        {
            // Returns null when there is no filter, no OrderBy, or no key name, so callers can
            // skip sorting.
            if (filterCondition != null && filterCondition.OrderBy != null && !string.IsNullOrEmpty(filterCondition.OrderBy.OrderKeyName))
            {
                var leftExp = this.GetLeftExpression(filterCondition.OrderBy.OrderKeyName);
                // The non-generic Lambda works out the delegate type from the key's type. For an
                // int property Age the result is a Func<T,int> for t => t.Age.
                return Expression.Lambda(leftExp, this.Parameter);
            }
            return null;
        }

        protected virtual Expression InnerParse(IList<FilterCondition> queryFilters, bool isSubCondition = false)
        {
            if (queryFilters == null || !queryFilters.Any())
            {
                // An always-true comparison stands for "no filter". It is returned before
                // validation and is never wrapped in a lambda.
                return Expression.Equal(Expression.Constant(true), Expression.Constant(true));
            }
            IList<FilterCondition> validateFilters = this.ValidateQueryFilters(queryFilters);
            Expression resultExp = null;
            if (validateFilters.Any())
            {
                Expression expression;
                foreach (FilterCondition validFilter in validateFilters)
                {
                    expression = this.ParseItem(resultExp, validFilter); //循环解析
                    if (expression != null)
                    {
                        // This is a left fold: each filter's LogicType decides how it joins
                        // everything before it. The first filter's LogicType has no effect.
                        // Example: [A(And), B(Or), C(And)] becomes (A || B) && C.
                        resultExp = this.Combine(resultExp, expression, validFilter.LogicType); //将当前生成的内容与之前生成的条件按逻辑拼接
                    }
                }
            }
            //如果传入子条件，直接返回，子条件需要与原始条件二层括号表达式，不能合并的一个条件，外层的LAMNBDA表达式里，否则在Linq to objects情况下，会出现子条件将父条件操作的集合给颠覆掉的情况
            if (isSubCondition || resultExp == null)
                return resultExp;
            // A top-level result is wrapped with the shared parameter. The delegate type is
            // Func<T,bool> because every built body is boolean.
            return Expression.Lambda(resultExp, Parameter);
        }


        /// <summary>
        ///     用于逐条筛选条件生成Linq的表达式核心
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <param name="filter">筛选条件</param>
        protected virtual Expression ParseItem(Expression expression, FilterCondition filter)
        {
            if (filter == null)
                return null;
            // Gives null when the filter has no KeyName. A filter can then act as a pure group
            // that carries only sub-filters.
            Expression filterExpression = this.InnerParseCompare(expression, filter);
            if (filter.SubFilterConditions != null && filter.SubFilterConditions.Any())
            {
                // This runs before the sub-filters are parsed, so the nested filters carry no
                // ordering.
                this.ClearSubOrderByCondition(filter);
                //拿当前筛选条件生成的表达式作为参数传给子查询条件进行解析，同理，把返回的Linq合并
                Expression subExpression = this.InnerParse(filter.SubFilterConditions, true);
                // The sub-filters come back as an unwrapped body on the same parameter and are
                // ANDed to the filter's own comparison. Being a separate tree node, they act as
                // one bracketed group. Example: Age > 18 with subs [Name like "a", Name like "b"
                // (Or)] gives Age > 18 && (like "a" || like "b").
                filterExpression = this.Combine(filterExpression, subExpression, FilterLogicType.And);
            }
            return filterExpression;
        }

        /// <summary>
        ///     分发查询逻辑类型
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <param name="filter">筛选条件</param>
        protected virtual Expression InnerParseCompare(Expression expression, FilterCondition filter)
        {
            Expression filterExpression = null;
            if (!string.IsNullOrEmpty(filter.KeyName))
            {
                // A null Value fails the is-string test and goes to the else branch. Only an empty
                // string takes this branch.
                if (filter.Value is string && (filter.Value == null || string.IsNullOrEmpty(filter.Value.ToString())))
                {
                    var letfEmpty = this.ParseCompareType(filter.CompareType, filter.KeyName, string.Empty);
                    var leftNull = this.ParseCompareType(filter.CompareType, filter.KeyName, null);
                    // An empty string is matched as both "" and null. For NotEqual and NotLike the
                    // two comparisons are ANDed, meaning neither empty nor null; otherwise they
                    // are ORed. For an int property both constants become 0, so Equal on "" gives
                    // Age == 0 || Age == 0.
                    filterExpression = this.Combine(leftNull, letfEmpty,
                        filter.CompareType == FilterCompareType.NotEqual || filter.CompareType == FilterCompareType.NotLike
                            ? FilterLogicType.And
                            : FilterLogicType.Or);
                }
                else
                {
                    filterExpression = this.ParseCompareType(filter.CompareType, filter.KeyName, filter.Value);
                }
            }
            return filterExpression;
        }

        protected virtual Expression ParseCompareType(FilterCompareType compareType, string keyName, object value)
        {
            Expression compareExpression = null;
            Expression leftExpression = this.GetLeftExpression(keyName);
            Expression rightExpression = this.GetRightExpression(keyName, value);
            // Any compare type not listed, as well as Equal, falls to an equality test.
            switch (compareType)
            {
                case FilterCompareType.NotEqual:
                    compareExpression = Expression.NotEqual(leftExpression, rightExpression);
                    break;
                case FilterCompareType.Greater:
                    compareExpression = this.ParseGreater(leftExpression, rightExpression);
                    break;
                case FilterCompareType.GreaterEqual:
                    compareExpression = this.ParseGreaterEqual(leftExpression, rightExpression);
                    break;
                case FilterCompareType.Less:
                    compareExpression = this.ParseLess(leftExpression, rightExpression);
                    break;
                case FilterCompareType.LessEqual:
                    compareExpression = this.ParseLessEqual(leftExpression, rightExpression);
                    break;
                case FilterCompareType.Like:
                    compareExpression = this.ParseLike(leftExpression, rightExpression);
                    break;
                case FilterCompareType.NotLike:
                    compareExpression = this.ParseNotLike(leftExpression, rightExpression);
                    break;
                case FilterCompareType.StartsWith:
                    compareExpression = this.ParseStartsWith(leftExpression, rightExpression);
                    break;
                case FilterCompareType.EndsWith:
                    compareExpression = this.ParseEndsWith(leftExpression, rightExpression);
                    break;
                case FilterCompareType.Equal:
                default:
                    compareExpression = Expression.Equal(leftExpression, rightExpression);
                    break;
            }
            return compareExpression;
        }

        protected virtual Expression ParseLike(Expression leftExpression, Expression rightExpression)
        {
            // Outside MongoDB both operands are routed through string.Format("{0}", x), which
            // turns null into "". A null property then does not throw inside Contains. On the
            // MongoDB path the raw member is used, so it must already be of type string for the
            // call to build.
            Expression safeLeft = this.IsMongoDb ? leftExpression : this.GetStringCompareSafeLeftExpression(leftExpression);
            MethodInfo containsMethod = typeof(string).GetMethod("Contains", new[] { typeof(string) });
            Expression safeRight = this.IsMongoDb
                ? rightExpression
                : this.GetStringCompareSafeLeftExpression(rightExpression);
            return Expression.Call(safeLeft, containsMethod, safeRight);
        }

        protected virtual Expression ParseNotLike(Expression leftExpression, Expression rightExpression)
        {
            Expression safeLeft = this.IsMongoDb ? leftExpression : this.GetStringCompareSafeLeftExpression(leftExpression);
            MethodInfo containsMethod = typeof(string).GetMethod("Contains", new[] { typeof(string) });
            Expression safeRight = this.IsMongoDb
                ? rightExpression
                : this.GetStringCompareSafeLeftExpression(rightExpression);
            // The same null-tolerant Contains as ParseLike, negated. Outside MongoDB an empty
            // filter value is contained in any string, so NotLike "" matches nothing.
            return Expression.Not(Expression.Call(safeLeft, containsMethod, safeRight));
        }

        protected virtual Expression ParseStartsWith(Expression leftExpression, Expression rightExpression)
        {
            Expression safeLeft = this.IsMongoDb ? leftExpression : this.GetStringCompareSafeLeftExpression(leftExpression);
            MethodInfo containsMethod = typeof(string).GetMethod("StartsWith", new[] { typeof(string) });
            Expression safeRight = this.IsMongoDb
                ? rightExpression
                : this.GetStringCompareSafeLeftExpression(rightExpression);
            // Built the same way as ParseLike, calling string.StartsWith instead of Contains.
            return Expression.Call(safeLeft, containsMethod, safeRight);
        }

        protected virtual Expression ParseEndsWith(Expression leftExpression, Expression rightExpression)
        {
            Expression safeLeft = this.IsMongoDb ? leftExpression : this.GetStringCompareSafeLeftExpression(leftExpression);
            MethodInfo containsMethod = typeof(string).GetMethod("EndsWith", new[] { typeof(string) });
            Expression safeRight = this.IsMongoDb
                ? rightExpression
                : this.GetStringCompareSafeLeftExpression(rightExpression);
            // Built the same way as ParseLike, calling string.EndsWith instead of Contains.
            return Expression.Call(safeLeft, containsMethod, safeRight);
        }

        protected virtual Expression GetStringCompareSafeLeftExpression(Expression leftExpression)
        {
            // Returns null unchanged when given no expression.
            if (leftExpression == null)
            {
                return null;
            }
            var method = typeof(string).GetMethod("Format",
                new[] { typeof(string), typeof(object) });
            var formatPatten = Expression.Constant("{0}", typeof(string));
            // The result is a string.Format("{0}", x) call expression. Despite the name, it is
            // applied to right-hand operands as well.
            return Expression.Call(method, formatPatten, leftExpression);
        }


        protected virtual Expression ParseGreater(Expression leftExpression, Expression rightExpression)
        {
            // Value types, nullable ones included, use the operator directly. GetRightExpression
            // types the constant with the same property type, so both sides match.
            if (leftExpression.Type.IsValueType)
            {
                return Expression.GreaterThan(leftExpression, rightExpression);
            }
            Expression safeLeft = this.IsMongoDb ? leftExpression : this.GetStringCompareSafeLeftExpression(leftExpression);
            MethodInfo compareMethod = typeof(string).GetMethod("CompareTo", new[] { typeof(string) });
            // Strings are ordered with string.CompareTo, which compares using the current culture.
            // Only the left side is wrapped; the right constant is passed as is.
            MethodCallExpression compareResult = Expression.Call(safeLeft, compareMethod, rightExpression);
            // Example: "b".CompareTo("a") gives 1, and 1 > 0 makes the filter true. GreaterEqual,
            // Less and LessEqual below follow the same pattern with their own operator against 0.
            return Expression.GreaterThan(compareResult, Expression.Constant(0, typeof(int)));
        }

        protected virtual Expression ParseGreaterEqual(Expression leftExpression, Expression rightExpression)
        {
            if (leftExpression.Type.IsValueType)
            {
                return Expression.GreaterThanOrEqual(leftExpression, rightExpression);
            }
            Expression safeLeft = this.IsMongoDb ? leftExpression : this.GetStringCompareSafeLeftExpression(leftExpression);
            MethodInfo compareMethod = typeof(string).GetMethod("CompareTo", new[] { typeof(string) });
            MethodCallExpression compareResult = Expression.Call(safeLeft, compareMethod, rightExpression);
            return Expression.GreaterThanOrEqual(compareResult, Expression.Constant(0,
                typeof(int)));
        }

        protected virtual Expression ParseLess(Expression leftExpression, Expression rightExpression)
        {
            if (leftExpression.Type.IsValueType)
            {
                return Expression.LessThan(leftExpression, rightExpression);
            }
            Expression safeLeft = this.IsMongoDb ? leftExpression : this.GetStringCompareSafeLeftExpression(leftExpression);
            MethodInfo compareMethod = typeof(string).GetMethod("CompareTo", new[] { typeof(string) });
            MethodCallExpression compareResult = Expression.Call(safeLeft, compareMethod, rightExpression);
            return Expression.LessThan(compareResult, Expression.Constant(0, typeof(int)));
        }

        protected virtual Expression ParseLessEqual(Expression leftExpression, Expression rightExpression)
        {
            if (leftExpression.Type.IsValueType)
            {
                return Expression.LessThanOrEqual(leftExpression, rightExpression);
            }
            Expression safeLeft = this.IsMongoDb ? leftExpression : this.GetStringCompareSafeLeftExpression(leftExpression);
            MethodInfo compareMethod = typeof(string).GetMethod("CompareTo", new[] { typeof(string) });
            MethodCallExpression compareResult = Expression.Call(safeLeft, compareMethod, rightExpression);
            return Expression.LessThanOrEqual(compareResult, Expression.Constant(0,
                typeof(int)));
        }

        /// <summary>
        ///     获取筛选关键词表达式
        /// </summary>
        /// <param name="keyName">关键词名称</param>
        /// <returns>返回筛选表达式</returns>
        protected virtual Expression GetLeftExpression(string keyName)
        {
            // The key must name a property or field of the entity; otherwise PropertyOrField
            // throws ArgumentException while the tree is being built.
            return Expression.PropertyOrField(Parameter, keyName);
        }

        /// <summary>
        ///     获取右边表达式
        /// </summary>
        /// <param name="keyName">The key name.</param>
        /// <param name="value">The value.</param>
        /// <returns>右边表达式树.</returns>
        protected virtual Expression GetRightExpression(string keyName, object value)
        {
            // The key must be a queryable property; otherwise the dictionary indexer throws. The
            // event-join subclass sends other keys elsewhere before reaching here.
            Type propertyType = this.CanQueryPropertys[keyName].PropertyType;
            object paramValue = value;
            if (propertyType.IsEnum)
            {
                if (value is int)
                {
                    paramValue = Convert.ChangeType(value, propertyType);
                }
                else if (value is string)
                {
                    if (!string.IsNullOrEmpty(value.ToString()))
                    {
                        // A non-empty string is parsed as an enum name or number, with case
                        // respected. An empty string gives the enum's zero value.
                        paramValue = Enum.Parse(propertyType, value.ToString());
                    }
                    else
                    {
                        paramValue = Activator.CreateInstance(propertyType);
                    }
                }
            }
            else if (propertyType.IsValueType)
            {
                if (value != null && !string.IsNullOrEmpty(value.ToString()))
                {
                    if (this.CanQueryPropertys[keyName].PropertyType.IsGenericType)
                    {
                        // For Nullable<T> the raw value is converted to the underlying type.
                        // Example: "18" for an int? property becomes the int 18, which Constant
                        // then accepts for int?.
                        Type t = propertyType.GetGenericArguments()[0];
                        paramValue = Convert.ChangeType(value, t);
                    }
                    else
                    {
                        paramValue = Convert.ChangeType(value, propertyType);
                    }
                }
                else
                {
                    // A missing or empty value on a value type becomes the type's default. That is
                    // 0 for int and null for int?.
                    paramValue = Activator.CreateInstance(propertyType);
                }

            }
            // Reference-type properties keep the value as given, so it must be null or already of
            // the property's type. Otherwise Constant throws.
            return Expression.Constant(paramValue, propertyType);
        }

        /// <summary>
        ///     合拼两个表达式
        /// </summary>
        /// <param name="aConstraint">The a constraint.</param>
        /// <param name="bConstraint">The b constraint.</param>
        /// <param name="logicType">逻辑类型</param>
        /// <returns>合并条件返回</returns>
        public Expression Combine(Expression aConstraint, Expression bConstraint, FilterLogicType logicType)
        {
            // A null operand returns the other one unchanged, and two nulls give null. This lets
            // the fold start from nothing and lets key-less filters add nothing.
            if (aConstraint == null)
            {
                return bConstraint;
            }
            if (bConstraint == null)
            {
                return aConstraint;
            }
            switch (logicType)
            {
                case FilterLogicType.Or:
                    return Expression.OrElse(aConstraint, bConstraint);
                default:
                    // Any logic type other than Or joins with the short-circuit AndAlso.
                    return Expression.AndAlso(aConstraint, bConstraint);
            }
        }
    }

    public class Filter2LinqParser<T> : Filter2LinqParser
    {
        /// <summary>
        ///     泛型转IEntityObject
        /// </summary>
        public Filter2LinqParser(bool isMongoDb = false)
            : base(typeof(T), isMongoDb)
        {
        }
    }

    /// <summary>
    /// Parser for CLEventUserJoin in which keys that are not public properties are read from the
    /// ExtraFields dictionary. Each such key becomes a call to GetExtFieldValue(t, key).
    /// </summary>
    public class EventJoinFilter2LinqParser : Filter2LinqParser<CLEventUserJoin>
    {
        /// <summary>
        /// GetMethod's default lookup finds the public static GetExtFieldValue declared below.
        /// </summary>
        private static readonly MethodInfo LinqGetExtFieldValueMethod = typeof(EventJoinFilter2LinqParser).GetMethod("GetExtFieldValue");

        public EventJoinFilter2LinqParser(bool isMongoDb = false)
            : base(isMongoDb)
        {
        }

        protected override Expression GetLeftExpression(string keyName)
        {
            //判断筛选条件中是否为ExtraFields中定义的字段名
            if (this.IsSystemField(keyName))
            {
                return base.GetLeftExpression(keyName);
            }
            else
            {
                var constantExpression = Expression.Constant(keyName, typeof(string));
                // The static method call takes the shared parameter and the key as a constant. The
                // left side is therefore a string for every extension key, whatever the filter
                // value's type.
                return Expression.Call(LinqGetExtFieldValueMethod, this.Parameter, constantExpression);
            }
        }

        /// <summary>
        ///     取得扩展字段的值
        /// </summary>
        /// <param name="join"></param>
        /// <param name="keyName"></param>
        /// <returns></returns>
        public static string GetExtFieldValue(CLEventUserJoin join, string keyName)
        {
            //关键字为空或扩展字段中不存在时返回空
            if (string.IsNullOrEmpty(keyName) || join == null || join.ExtraFields == null || !join.ExtraFields.ContainsKey(keyName))
                return "";
            // A null join, an empty key, a missing dictionary or a missing key all give "". A
            // stored null or empty value also gives "", so absent and empty look the same to a
            // filter.
            string fieldValue = join.ExtraFields[keyName];
            return !string.IsNullOrEmpty(fieldValue) ? fieldValue : "";
        }


        protected override Expression GetRightExpression(string keyName, object value)
        {
            //判断筛选条件中是否为ExtraFields中定义的字段名
            if (this.IsSystemField(keyName))
            {
                return base.GetRightExpression(keyName, value);
            }
            else
            {
                // For extension keys the constant takes the runtime type of the value instead of a
                // property type. A null value becomes a constant of type object.
                return Expression.Constant(value);
            }
        }

        protected override Expression ParseCompareType(FilterCompareType compareType, string keyName, object value)
        {
            //若为实体属性或不为Mongo时，用基类解析器解析
            if (this.IsSystemField(keyName) || !this.IsMongoDb)
            {
                // Property keys, and every key when not targeting MongoDB, go through the base
                // builder. On that path extension keys reach GetExtFieldValue via the overridden
                // left and right sides.
                return base.ParseCompareType(compareType, keyName, value);
            }
            // Written as lambdas so the document driver can translate the dictionary index; the
            // body is kept, bound to the parser's own parameter.
            Expression<Func<CLEventUserJoin, bool>> exp;
            if (value == null)
            {
                switch (compareType)
                {
                    case FilterCompareType.NotEqual:
                    case FilterCompareType.Greater:
                    case FilterCompareType.NotLike:
                        // A null value is treated as empty: NotEqual, Greater and NotLike match
                        // entries whose stored value is not empty.
                        exp = t => !string.IsNullOrEmpty(t.ExtraFields[keyName]);
                        break;
                    case FilterCompareType.GreaterEqual:
                        var parameter = Expression.Parameter(typeof(CLEventUserJoin), "t");
                        // Every string is at least the empty string, so GreaterEqual against null
                        // matches every row.
                        exp = Expression.Lambda<Func<CLEventUserJoin, bool>>(Expression.Constant(true, typeof(bool)), parameter);
                        break;
                    case FilterCompareType.Less:
                    case FilterCompareType.StartsWith:
                    case FilterCompareType.EndsWith:
                        var parameterx = Expression.Parameter(typeof(CLEventUserJoin), "t");
                        // Nothing sorts below empty, so Less, StartsWith and EndsWith against null
                        // match no row.
                        exp = Expression.Lambda<Func<CLEventUserJoin, bool>>(Expression.Constant(false, typeof(bool)), parameterx);
                        break;
                    case FilterCompareType.LessEqual:
                    case FilterCompareType.Like:
                    case FilterCompareType.Equal:
                    default:
                        // LessEqual, Like, Equal and unknown types match entries whose value is
                        // null or empty.
                        exp = t => string.IsNullOrEmpty(t.ExtraFields[keyName]);
                        break;
                }
            }
            else
            {
                switch (compareType)
                {
                    case FilterCompareType.NotEqual:
                        // keyName and value are captured by the lambda, and value.ToString() is
                        // part of the expression body, not computed beforehand.
                        exp = t => !t.ExtraFields[keyName].Equals(value.ToString());
                        break;
                    case FilterCompareType.Greater:
                        exp = t => (t.ExtraFields[keyName].CompareTo(value.ToString()) > 0);
                        break;
                    case FilterCompareType.GreaterEqual:
                        exp = t => t.ExtraFields[keyName].CompareTo(value.ToString()) >= 0;
                        break;
                    case FilterCompareType.Less:
                        exp = t => t.ExtraFields[keyName].CompareTo(value.ToString()) < 0;
                        break;
                    case FilterCompareType.LessEqual:
                        exp = t => t.ExtraFields[keyName].CompareTo(value.ToString()) <= 0;
                        break;
                    case FilterCompareType.Like:
                        exp = t => t.ExtraFields[keyName].Contains(value.ToString());
                        break;
                    case FilterCompareType.NotLike:
                        exp = t => !t.ExtraFields[keyName].Contains(value.ToString());
                        break;
                    case FilterCompareType.StartsWith:
                        exp = t => t.ExtraFields[keyName].StartsWith(value.ToString());
                        break;
                    case FilterCompareType.EndsWith:
                        exp = t => t.ExtraFields[keyName].EndsWith(value.ToString());
                        break;

                    case FilterCompareType.Equal:
                    default:
                        exp = t => t.ExtraFields[keyName].Equals(value.ToString());
                        break;
                }
            }
            // The lambda's own parameter is swapped for the parser's, so the body can be combined
            // with other parts built on this.Parameter. The hand-built lambdas have constant
            // bodies, so nothing is replaced there.
            return new ParameterBinder { From = exp.Parameters[0], To = this.Parameter }.Visit(exp.Body);
        }

        /// <summary>
        /// Puts the parser's parameter in place of a lambda's own.
        /// </summary>
        private class ParameterBinder : ExpressionVisitor
        {
            /// <summary>
            /// From is the parameter to replace and To is its replacement. Both must be set before
            /// Visit is called.
            /// </summary>
            public ParameterExpression From, To;

            protected override Expression VisitParameter(ParameterExpression node)
            {
                // Matching is by instance, so only the lambda's own parameter is replaced and
                // other parameters are left as they are.
                return node == From ? To : node;
            }
        }
    }
}
