/*
 * Plug AutoDownloadAdvice into the AOP pipeline as both the pre-processing and the post-processing
 * step, so the flag from DoPreProcess can reach DoPostProcess. Each aspect instance creates its
 * own advice object, while the advice's caches stay static and shared.
 */
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.InterceptionExtension;
using SignIn.AOP.Core;

namespace SignIn.AOP.AutoDownload
{
    public class AutoDownloadAspect : AspectBase
    {
        private readonly AutoDownloadAdvice _advice = new AutoDownloadAdvice();

        public AutoDownloadAspect()
        {
            // Order 10 fixes where this aspect runs among the other aspects in the pipeline.
            Order = 10;
        }

        protected override IPreProcessAdvice PreProcessAdvice
        {
            get { return _advice; }
        }

        protected override IPostProcessAdvice PostProcessAdvice
        {
            get { return _advice; }
        }
    }

    public class AutoDownloadAspectBehavior : IInterceptionBehavior
    {
        private readonly AutoDownloadAdvice _advice = new AutoDownloadAdvice();

        public System.Collections.Generic.IEnumerable<System.Type> GetRequiredInterfaces()
        {
            return System.Type.EmptyTypes;
        }

        public IMethodReturn Invoke(IMethodInvocation input, GetNextInterceptionBehaviorDelegate getNext)
        {
            // Passes each call straight to the next behavior without changing input or result.
            return getNext().Invoke(input, getNext);
        }

        public bool WillExecute
        {
            get { return true; }
        }
    }
}
