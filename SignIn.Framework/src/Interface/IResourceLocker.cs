/*
 * Contract for per-resource business locks identified by a type string and an id string. Lock
 * throws on failure, the TryLock variants return false with a failure message, and Release handles
 * one id or a batch.
 */
using System.Collections.Generic;

namespace SignIn.Framework.Interface
{
    public interface IResourceLocker
    {
        /// <summary>
        /// 锁定资源
        /// </summary>
        /// <param name="resourceType"></param>
        /// <param name="resourceId"></param>
        /// <param name="fromOperate">来源：业务操作</param>
        void Lock(string resourceType, string resourceId, string fromOperate);

        bool TryLock(string resourceType, string resourceId, string fromOperate, out string failedMessage);
        /// <summary>
        /// ResourceLocker treats a millisecondsTimeout of -1 as waiting without limit.
        /// </summary>
        bool TryLock(string resourceType, string resourceId, string fromOperate, int millisecondsTimeout, out string failedMessage);
        bool TryLock(string resourceType, IList<string> resourceIds, string fromOperate, out string failedMessage);

        void Release(string resourceType, string resourceId);
        void Release(string resourceType, IList<string> resourceIds);
    }
}
