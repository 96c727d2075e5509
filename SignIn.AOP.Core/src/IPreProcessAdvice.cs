/*
 * Pre-call advice whose return value AspectBase passes on to post-process advice.
 */
using Microsoft.Practices.Unity.InterceptionExtension;

namespace SignIn.AOP.Core
{
    public interface IPreProcessAdvice
    {
        object DoPreProcess(IMethodInvocation input);

    }
}
