/*
 * Before an intercepted method runs, finds its AutoUploadAttribute and, when present, calls a
 * method with the same parameter types on a service fetched through RemoteVisitors for the
 * attribute's interface type, passing the call's arguments in order. Attribute lookups are cached
 * per method key in a static dictionary shared by all instances, including misses. Each upload is
 * logged at start and finish under one Guid, with elapsed time and outcome. The pre-process result
 * is the upload's return value for non-void targets and true otherwise; post-processing does
 * nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Diagnostics;
using SignIn.AOP.Core;
using SignIn.AOP.Core.UnityExtensions;
using Microsoft.Practices.Unity.InterceptionExtension;
using SignIn.Common;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using System.Reflection;
using SignIn.Common.Extensions;

namespace SignIn.AOP.AutoUpload
{
    public class AutoUploadAdvice : IPreProcessAdvice, IPostProcessAdvice
    {
        #region 字段

        /// <summary>
        /// Written into both the start and finish log entries of one upload so they can be matched;
        /// replaced at the start of every DoPreProcess call.
        /// </summary>
        private Guid _logId;

        #endregion

        #region 方法实现

        public object DoPreProcess(IMethodInvocation input)
        {
            _logId = Guid.NewGuid();
            var uploadAttribute = GetUploadAttribute(input);

            if (uploadAttribute != null)
            {
                var uploadType = uploadAttribute.TargetInterfaceType;
                var uploadMethod = uploadAttribute.TargetMethod;

                if (string.IsNullOrEmpty(uploadMethod))//方法名为空时，缺省为原方法名
                    uploadMethod = input.MethodBase.Name;

                if (!string.IsNullOrEmpty(uploadMethod))
                {
                    // The intercepted method's parameter types, in order, select the overload on
                    // the upload interface with the same signature.
                    List<Type> types = new List<Type>();
                    for (int i = 0; i < input.Arguments.Count; i++)
                    {
                        ParameterInfo pi = input.Arguments.GetParameterInfo(i);
                        types.Add(pi.ParameterType);
                    }

                    MethodInfo targetMethod = CLRExtension.GetTargetMethodInfo(uploadType, uploadMethod, types.ToArray());

                    if (targetMethod != null)
                    {
                        object service = RemoteVisitors.GetService(uploadType);

                        if (service != null)
                        {
                            //将目标方法的参数作为上传接口的参数传入
                            var uploadMethodParams = new object[input.Arguments.Count];
                            input.Arguments.CopyTo(uploadMethodParams, 0);
                            Exception ex = null;
                            Logger.Track(string.Format(SR.GetResource("编号为[{0}]的[上传]操作，于[{1}]开始执行，\r\n    目标[{2}]的方法[{3}]"), _logId, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), service, uploadMethod));
                            var sw = Stopwatch.StartNew();
                            try
                            {
                                // If the upload throws, the exception is rethrown unchanged, and
                                // the finally block still logs the failure with the exception
                                // text.
                                object returnValue = targetMethod.Invoke(service, uploadMethodParams);
                                sw.Stop();

                                // For a non-void target the upload's result becomes the
                                // pre-process result; void targets fall through to return true.
                                if (!input.TargetMethodReturnsVoid())
                                    return returnValue;
                            }
                            catch (Exception e)
                            {
                                sw.Stop();
                                ex = e;
                                throw;
                            }
                            finally
                            {
                                Logger.Track(string.Format(SR.GetResource("编号为[{0}]的[上传]操作，于[{1}]完成执行，耗时[{2}]毫秒，\r\n    目标[{3}]的方法[{4}]，执行结果：[{5}]"), _logId, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), sw.ElapsedMilliseconds, service, uploadMethod, ex == null ? SR.GetResource("成功") : SR.GetResource("异常-->") + ex));
                            }

                        }
                    }
                }
            }

            // Also reached when no attribute, matching method or service is found.
            return true;
        }

        #endregion

        private AutoUploadAttribute GetUploadAttribute(IMethodInvocation input)
        {
            var methodKey = input.GetMethodKey();

            // The unlocked check skips the lock once a key is cached; the recheck inside the lock
            // stops two threads from both reading attributes for the same key.
            if (!AutoUploadMethodInfoCache.ContainsKey(methodKey))
            {
                lock (LockHelper)
                {
                    if (!AutoUploadMethodInfoCache.ContainsKey(methodKey))
                    {
                        var attrs = input.MethodBase.GetCustomAttributes(typeof(AutoUploadAttribute), true);
                        if (attrs.Length != 0)
                        {
                            // Only the first AutoUploadAttribute is used, inherited ones included;
                            // a null tag is stored for methods without one so they are also looked
                            // up only once.
                            AutoUploadMethodInfoCache[methodKey] = new AttributeTag(attrs[0] as AutoUploadAttribute);
                        }
                        else
                            AutoUploadMethodInfoCache[methodKey] = new AttributeTag(null);
                    }
                }
            }

            if (AutoUploadMethodInfoCache[methodKey].HasAttribute)
                return AutoUploadMethodInfoCache[methodKey].Attribute as AutoUploadAttribute;

            return null;
        }

        public void DoPostProcess(IMethodInvocation input, ref IMethodReturn methodReturn, object customData)
        {
        }

        #region 缓存

        private static readonly IDictionary<string, AttributeTag> AutoUploadMethodInfoCache =
            new ConcurrentDictionary<string, AttributeTag>();

        private static readonly object LockHelper = new object();

        #endregion
    }
}
