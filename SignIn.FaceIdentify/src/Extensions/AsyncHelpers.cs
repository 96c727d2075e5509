using System;
using System.Threading.Tasks;

namespace SignIn.FaceIdentify.Extensions
{
    /// <summary>
    /// 同步执行异步方法（人脸云接口调用）
    /// </summary>
    internal static class AsyncHelpers
    {
        /// <summary>
        /// Runs the call off the caller's synchronization context and waits for it. A failure comes out as an
        /// AggregateException whose InnerException is the call's own exception, which is what the callers inspect.
        /// </summary>
        public static T RunSync<T>(Func<Task<T>> func)
        {
            return Task.Run(func).Result;
        }
    }
}
