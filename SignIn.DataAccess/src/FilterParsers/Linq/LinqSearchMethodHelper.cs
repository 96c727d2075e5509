/*
 * Holds four null-tolerant string predicates, exposed as MethodInfo properties for use in
 * Expression.Call nodes. It also adds ExpressionWhere, which applies an untyped predicate
 * expression to an IQueryable. When the expression is a lambda of type Func<T,bool>,
 * ExpressionWhere filters in memory; otherwise it asks the source's provider to build a
 * Queryable.Where query.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace SignIn.DataAccess.FilterParsers.Linq
{
    /// <summary>
    ///     linq 方法附加到类里面
    /// </summary>
    public static class LinqSearchMethodHelper
    {
        /// <summary>
        /// Runs once, before first use of the class, so the four properties are filled before any
        /// caller reads them.
        /// </summary>
        static LinqSearchMethodHelper()
        {
            Type t = typeof(LinqSearchMethodHelper);
            // NonPublic | Static is required because the helpers are private. The names StartsWith
            // and EndsWith refer to this class's own methods, not string's.
            LinqLike = t.GetMethod("SqlLike", BindingFlags.NonPublic | BindingFlags.Static);
            LinqNotLike = t.GetMethod("SqlNotLike", BindingFlags.NonPublic | BindingFlags.Static);
            LinqStartWith = t.GetMethod("StartsWith", BindingFlags.NonPublic | BindingFlags.Static);
            LinqEndWith = t.GetMethod("EndsWith", BindingFlags.NonPublic | BindingFlags.Static);
        }

        #region Methods

        private static bool SqlLike(object a, object b)
        {
            string sa = a == null ? "" : a.ToString();
            string sb = b == null ? "" : b.ToString();
            // Null becomes "" and either side empty gives false. For example, SqlLike("abc", "")
            // is false even though "abc" contains "".
            return !string.IsNullOrEmpty(sa) && !string.IsNullOrEmpty(sb) && sa.Contains(sb);
        }

        private static bool SqlNotLike(object a, object b)
        {
            string sa = a == null ? "" : a.ToString();
            string sb = b == null ? "" : b.ToString();
            // The opposite of SqlLike: an empty or null operand counts as "not like", so the
            // result is true.
            if (string.IsNullOrEmpty(sa) || string.IsNullOrEmpty(sb))
                return true;
            return !sa.Contains(sb);
        }

        private static bool StartsWith(object a, object b)
        {
            string sa = a == null ? "" : a.ToString();
            string sb = b == null ? "" : b.ToString();
            // Unlike SqlLike, an empty operand matches here. For example, StartsWith(null, "x")
            // gives true, and EndsWith below behaves the same way.
            if (string.IsNullOrEmpty(sa) || string.IsNullOrEmpty(sb))
                return true;
            return sa.StartsWith(sb);
        }

        private static bool EndsWith(object a, object b)
        {
            string sa = a == null ? "" : a.ToString();
            string sb = b == null ? "" : b.ToString();
            if (string.IsNullOrEmpty(sa) || string.IsNullOrEmpty(sb))
                return true;
            return sa.EndsWith(sb);
        }

        #endregion

        #region Propertys

        public static MethodInfo LinqLike { get; private set; }

        public static MethodInfo LinqNotLike { get; private set; }

        public static MethodInfo LinqStartWith { get; private set; }

        public static MethodInfo LinqEndWith { get; private set; }

        #endregion

        public static IQueryable<T> ExpressionWhere<T>(this IQueryable<T> source, Expression whereExpression)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            if (whereExpression.NodeType == ExpressionType.Lambda)
            {
                var lambda = (LambdaExpression)whereExpression;
                // The lambda is compiled outside the try block, so compile errors reach the
                // caller. Lambdas from Filter2LinqParser.Parse work out to Func<entity,bool>, so
                // they take this path when T is that entity type.
                Delegate dd = lambda.Compile();
                var f = dd as Func<T, bool>;
                try
                {
                    if (f != null)
                    {
                        // This filters in memory with LINQ to Objects over the source rather than
                        // handing the predicate to the provider. The result is wrapped back as an
                        // IQueryable.
                        return Enumerable.Where(source, f).AsQueryable();
                    }
                }
                catch (Exception)
                {
                    //还是不走快捷方式计算吧，可能出错
                }
            }
            // Fallback when the expression is not a lambda or its delegate is not Func<T,bool>. It
            // builds a Queryable.Where call over the source's own expression, and Expression.Call
            // quotes a lambda argument to fit the Expression<Func<T,bool>> parameter.
            MethodCallExpression resultExp = Expression.Call(typeof(Queryable), "Where", new[] { source.ElementType }, source.Expression, whereExpression);
            return source.Provider.CreateQuery<T>(resultExp);
        }
    }
}
