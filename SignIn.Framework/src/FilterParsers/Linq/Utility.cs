/*
 * Builds property selectors from a property name and uses them to sort sequences and queries by
 * that property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace SignIn.Framework.FilterParsers.Linq
{
    public static class Utility
    {
        public static Expression<Func<TSource, object>> GetExpression<TSource>(string propertyName)
        {
            var parameter = Expression.Parameter(typeof(TSource), "x");
            // Convert boxes value-type properties, so one Func<TSource, object> shape fits every
            // property; Property throws ArgumentException for an unknown name.
            var converted = Expression.Convert(Expression.Property(parameter, propertyName), typeof(object));

            return Expression.Lambda<Func<TSource, object>>(converted, parameter);
        }

        public static Func<TSource, object> GetFunc<TSource>(string propertyName)
        {
            return GetExpression<TSource>(propertyName).Compile();
        }

        /// <summary>
        /// This overload compiles a new delegate on each call, while the queryable overloads pass
        /// the expression tree to the provider.
        /// </summary>
        public static IOrderedEnumerable<TSource> OrderBy<TSource>(this IEnumerable<TSource> source, string propertyName)
        {
            return source.OrderBy(GetFunc<TSource>(propertyName));
        }

        public static IOrderedQueryable<TSource> OrderBy<TSource>(this IQueryable<TSource> source, string propertyName)
        {
            return source.OrderBy(GetExpression<TSource>(propertyName));
        }

        public static IOrderedQueryable<TSource> OrderByDesc<TSource>(this IQueryable<TSource> source, string propertyName)
        {
            return source.OrderByDescending(GetExpression<TSource>(propertyName));
        }
    }
}
