/*
 * Wraps an intercepted call in optional pre- and post-process advice supplied by subclasses, and
 * passes the pre step's return value to the post step as custom data.
 */
using Microsoft.Practices.Unity.InterceptionExtension;

namespace SignIn.AOP.Core
{
    public abstract class AspectBase : ICallHandler
    {
        protected abstract IPreProcessAdvice PreProcessAdvice { get; }

        protected abstract IPostProcessAdvice PostProcessAdvice { get; }

        public virtual IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext)
        {
            IMethodReturn result;
            object customData = null;

            try
            {
                customData = DoPreProcess(input);

                result = getNext()(input, getNext);
            }
            catch (System.Exception exception)
            {
                // A throw from the pre-process advice or from the pipeline becomes an exception
                // return; if the pre step threw, the target is skipped and customData stays null.
                result = input.CreateExceptionMethodReturn(exception);
            }

            DoPostProcess(input, ref result, customData);

            return result;
        }

        public int Order { get; set; }

        protected object DoPreProcess(IMethodInvocation input)
        {
            // A null advice makes this step do nothing and return null.
            return PreProcessAdvice?.DoPreProcess(input);
        }

        protected void DoPostProcess(IMethodInvocation input, ref IMethodReturn methodReturn, object customData)
        {
            PostProcessAdvice?.DoPostProcess(input, ref methodReturn, customData);
        }
    }
}
