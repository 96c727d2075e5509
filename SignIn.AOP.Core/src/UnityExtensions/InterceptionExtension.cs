/*
 * Extension helpers for intercepted calls: a check for a void return, a text key built from the
 * target type, the method name and the parameter list, and an element count for non-generic
 * sequences.
 */
using Microsoft.Practices.Unity.InterceptionExtension;
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Text;

namespace SignIn.AOP.Core.UnityExtensions
{
    public static class InterceptionExtension
    {
        #region Extension Methods

        public static bool TargetMethodReturnsVoid(this IMethodInvocation input)
        {
            var methodInfo = input.MethodBase as MethodInfo;
            // A constructor gives a ConstructorInfo rather than a MethodInfo, so it reports false.
            return methodInfo != null && methodInfo.ReturnType == typeof(void);
        }

        public static string GetMethodKey(this IMethodInvocation input)
        {
            if (input == null) throw new ArgumentNullException(nameof(input));

            // Uses the target's runtime type, so subclass instances give different keys.
            var sb = new StringBuilder($"{input.Target.GetType().FullName}.{input.MethodBase.Name}");

            var parameters = input.MethodBase.GetParameters();

            sb.Append("(");
            if (parameters.Any())
            {
                foreach (var parameter in parameters)
                {
                    sb.Append($"{parameter.ParameterType.FullName} {parameter.Name},");
                }

                // Drops the trailing comma, giving e.g. NS.Foo.Bar(System.Int32 id,System.String
                // name), or NS.Foo.Bar() when there are no parameters.
                sb.Length -= 1;
            }
            sb.Append(")");

            return sb.ToString();
        }

        public static int GetCount(this IEnumerable enumerable)
        {
            // Null counts as zero; otherwise every element is enumerated once.
            if(enumerable == null) return 0;

            var count = 0;

            var enumerator = enumerable.GetEnumerator();
            while(enumerator.MoveNext())
            {
                count++;
            }

            return count;
        }

        #endregion
    }
}
