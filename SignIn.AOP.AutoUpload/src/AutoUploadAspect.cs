/*
 * Unity call handler that runs AutoUploadAdvice before the intercepted method, decides whether the
 * call goes on to the next handler, and turns any exception into an exception return.
 */
using System;
using System.Collections;
using Microsoft.Practices.Unity.InterceptionExtension;
using SignIn.AOP.Core;
using SignIn.AOP.Core.UnityExtensions;

namespace SignIn.AOP.AutoUpload
{
    public class AutoUploadAspect : AspectBase
    {
        private readonly AutoUploadAdvice _advice = new AutoUploadAdvice();

        public AutoUploadAspect()
        {
            Order = 11;
        }

        protected override IPreProcessAdvice PreProcessAdvice
        {
            get { return _advice; }
        }

        protected override IPostProcessAdvice PostProcessAdvice
        {
            get { return _advice; }
        }

        public override IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext)
        {
            IMethodReturn result = null;
            object preResult = null;

            try
            {
                preResult = DoPreProcess(input);

                // As grouped, any non-null preResult continues the call, and a null one continues
                // only when the target returns a value; a null on a void target gives an empty
                // return without calling the target.
                if ((input.TargetMethodReturnsVoid() && preResult is bool && (bool)preResult) ||
                    (!input.TargetMethodReturnsVoid() && (preResult == null ||
                                                          (preResult is IEnumerable &&
                                                           ((IEnumerable)preResult).GetCount() <= 0)) ||
                                                          (preResult!=null)))
                {
                    result = getNext()(input, getNext);
                }
                else
                {
                    result = input.CreateMethodReturn(null);
                }
            }
            catch (Exception e)
            {
                // Unwraps one level, so an upload failure that reflection wrapped in
                // TargetInvocationException is reported as the upload's own exception.
                if (e.InnerException != null)
                {
                    result = input.CreateExceptionMethodReturn(e.InnerException);
                }
                else
                {
                    result = input.CreateExceptionMethodReturn(e);
                }
            }

            return result;
        }
    }
}
