/*
 * Marks a method for auto download and records the remote interface type, an optional remote
 * method name, whether to download even on non-empty results, and whether to clear old data first.
 * CreateHandler returns a new AutoDownloadAspect for each call.
 */
using Microsoft.Practices.Unity;
using SignIn.AOP.Core;
using System;
using Microsoft.Practices.Unity.InterceptionExtension;

namespace SignIn.AOP.AutoDownload
{
    [AttributeUsage(AttributeTargets.Method)]
    public class AutoDownloadAttribute : AspectBaseAttribute
    {
        /// <summary>
        /// Example: [AutoDownload(typeof(IX))] downloads through the same-named method on IX, only
        /// after an empty result, without clearing old data.
        /// </summary>
        public AutoDownloadAttribute(Type downLoadInterfaceType, bool mustTodo = false, string downLoadMethod = "", bool clearOld = false)
        {
            if (downLoadInterfaceType == null)
            {
                throw new ArgumentNullException("downLoadInterfaceType");
            }
            TargetInterfaceType = downLoadInterfaceType;
            TargetMethod = downLoadMethod;
            MustTodo = mustTodo;
            DownloadSuccessedDoClearOldData = clearOld;
        }

        public Type TargetInterfaceType { get; private set; }
        public string TargetMethod { get; private set; }

        public bool MustTodo { get; private set; }

        public bool DownloadSuccessedDoClearOldData { get; private set; }

        public override ICallHandler CreateHandler(IUnityContainer container)
        {
            return new AutoDownloadAspect();
        }
    }
}
