/*
 * Marks a method for automatic upload, naming the interface whose service receives the call and
 * optionally the method to call there; each CreateHandler call returns a fresh AutoUploadAspect.
 */
using System;
using SignIn.AOP.Core;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.InterceptionExtension;

namespace SignIn.AOP.AutoUpload
{
    [AttributeUsage(AttributeTargets.Method)]
    public class AutoUploadAttribute : AspectBaseAttribute
    {
        public AutoUploadAttribute(Type uploadInterfaceType,bool mustTodo=false,string uploadMethod="")
        {
            if (uploadInterfaceType==null)
                throw new ArgumentNullException("uploadInterfaceType");
            TargetInterfaceType = uploadInterfaceType;
            // Empty by default, in which case the advice uses the intercepted method's own name.
            TargetMethod = uploadMethod;
            MustTodo = mustTodo;
        }

        public Type TargetInterfaceType { get; private set; }

        public string TargetMethod { get; private set; }

        /// <summary>
        /// 是否是必做的，即无论业务操作成功与否，仍需继续执行上传操作
        /// </summary>
        public bool MustTodo { get; private set; }

        public override ICallHandler CreateHandler(IUnityContainer container)
        {
            return new AutoUploadAspect();
        }
    }
}
