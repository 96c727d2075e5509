/*
 * Builds a property-access lambda from a property name at runtime and uses it to sort by that
 * property. In-memory sequences get a compiled delegate. Queryable sources get the expression tree
 * itself, so the query provider can translate the ordering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace SignIn.DataAccess.FilterParsers.Linq
{
    public static class Utility
    {
        public static Expression<Func<TSource, object>> GetExpression<TSource>(string propertyName)
        {
            var param = Expression.Parameter(typeof(TSource), "x");
            // The value is boxed to object so one lambda type covers properties of any type.
            // Expression.Property throws ArgumentException when TSource has no such member.
            Expression conversion = Expression.Convert(Expression.Property(param, propertyName), typeof(object));
            return Expression.Lambda<Func<TSource, object>>(conversion, param);
        }


        public static Func<TSource, object> GetFunc<TSource>(string propertyName)
        {
            var getName = GetExpression<TSource>(propertyName);
            return getName.Compile();
        }

        public static IOrderedEnumerable<TSource> OrderBy<TSource>(this IEnumerable<TSource> source, string propertyName)
        {
            return Enumerable.OrderBy(source, GetFunc<TSource>(propertyName));
        }

        public static IOrderedQueryable<TSource> OrderBy<TSource>(this IQueryable<TSource> source, string propertyName)
        {
            // The lambda is passed uncompiled, unlike the enumerable overload, so the provider
            // receives an expression tree it can inspect.
            return Queryable.OrderBy(source, GetExpression<TSource>(propertyName));
        }

        public static IOrderedQueryable<TSource> OrderByDesc<TSource>(this IQueryable<TSource> source, string propertyName)
        {
            return Queryable.OrderByDescending(source, GetExpression<TSource>(propertyName));
        }
    }





}
