/*
 * Post-call advice; implementations may replace the method return through the ref parameter.
 */
using Microsoft.Practices.Unity.InterceptionExtension;

namespace SignIn.AOP.Core
{
    public interface IPostProcessAdvice
    {
        void DoPostProcess(IMethodInvocation input, ref IMethodReturn methodReturn, object customData);

    }
}
