/*
 * Common abstract base for Unity handler attributes, with no members of its own.
 */
using Microsoft.Practices.Unity.InterceptionExtension;

namespace SignIn.AOP.Core
{
    public abstract class AspectBaseAttribute : HandlerAttribute
    {
    }
}
