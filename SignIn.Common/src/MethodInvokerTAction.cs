/*
 * Declares a generic delegate that takes one argument and returns nothing.
 */
namespace SignIn.Common
{
    public delegate void MethodInvokerTAction<T>(T t);
}
