/*
 * Holds LIKE-style predicates that compare two values through their ToString text, with null read
 * as an empty string, and publishes their MethodInfos so expression builders can call them through
 * Expression.Call. ExpressionWhere applies a filter expression to an IQueryable.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using SignIn.Common;

namespace SignIn.Framework.FilterParsers.Linq
{
    public static class LinqSearchMethodHelper
    {
        static LinqSearchMethodHelper()
        {
            var helperType = typeof(LinqSearchMethodHelper);
            // The helpers are private, so they are found with NonPublic | Static binding, once,
            // when the class is first used.
            LinqLike = helperType.GetMethod("SqlLike", BindingFlags.Static | BindingFlags.NonPublic);
            LinqNotLike = helperType.GetMethod("SqlNotLike", BindingFlags.Static | BindingFlags.NonPublic);
            LinqStartWith = helperType.GetMethod("StartsWith", BindingFlags.Static | BindingFlags.NonPublic);
            LinqEndWith = helperType.GetMethod("EndsWith", BindingFlags.Static | BindingFlags.NonPublic);
        }

        private static bool SqlLike(object fieldValue, object searchValue)
        {
            var origin = fieldValue == null ? "" : fieldValue.ToString();
            var contain = searchValue == null ? "" : searchValue.ToString();
            // Like is false when either text is empty; for example SqlLike(null, "a") and
            // SqlLike("abc", "") are both false, while SqlNotLike below returns true for the same
            // inputs.
            if (string.IsNullOrEmpty(origin) || string.IsNullOrEmpty(contain))
            {
                return false;
            }
            return origin.Contains(contain);
        }

        private static bool SqlNotLike(object fieldValue, object searchValue)
        {
            var origin = fieldValue == null ? "" : fieldValue.ToString();
            var contain = searchValue == null ? "" : searchValue.ToString();
            if (string.IsNullOrEmpty(origin) || string.IsNullOrEmpty(contain))
            {
                return true;
            }
            return !origin.Contains(contain);
        }

        private static bool StartsWith(object fieldValue, object searchValue)
        {
            var origin = fieldValue == null ? "" : fieldValue.ToString();
            var contain = searchValue == null ? "" : searchValue.ToString();
            // Unlike Like, an empty search value makes StartsWith and EndsWith true, so an
            // empty search matches everything.
            if (string.IsNullOrEmpty(contain))
            {
                return true;
            }
            return origin.StartsWith(contain);
        }

        private static bool EndsWith(object fieldValue, object searchValue)
        {
            var origin = fieldValue == null ? "" : fieldValue.ToString();
            var contain = searchValue == null ? "" : searchValue.ToString();
            if (string.IsNullOrEmpty(contain))
            {
                return true;
            }
            return origin.EndsWith(contain);
        }

        public static MethodInfo LinqLike { get; private set; }

        public static MethodInfo LinqNotLike { get; private set; }

        public static MethodInfo LinqStartWith { get; private set; }

        public static MethodInfo LinqEndWith { get; private set; }

        /// <summary>
        /// 使用表达式where
        /// </summary>
        /// <param name="source">数据源</param>
        /// <param name="whereExpression">表达式</param>
        /// <returns>返回Query语句所选对象源</returns>
        public static IQueryable<T> ExpressionWhere<T>(this IQueryable<T> source, Expression whereExpression)
        {
            if (source == null)
                throw new ArgumentNullException("source");
            // A lambda that compiles to Func<T, bool> is applied with Enumerable.Where and wrapped
            // by AsQueryable, so the filter and any later operators run in memory. Compile runs
            // outside the try, and the try only covers building that deferred query, so predicate
            // errors surface when the result is enumerated.
            if (whereExpression.NodeType == ExpressionType.Lambda)
            {
                var objQuery = ((LambdaExpression)whereExpression).Compile() as Func<T, bool>;
                try
                {
                    if (objQuery != null)
                        return source.Where(objQuery).AsQueryable();
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            }
            // Every other case, including a lambda whose delegate type is not Func<T, bool>, goes
            // to Queryable.Where, and the source's provider builds the query.
            var whereCall = Expression.Call(typeof(Queryable), "Where",
                                            new[] { source.ElementType },
                                            source.Expression, whereExpression);
            return source.Provider.CreateQuery<T>(whereCall);
        }
    }
}
