/*
 * Records who holds a business resource lock: the operation name passed in, plus the managed
 * thread id and local time captured when the value is constructed.
 */
using System;
using System.Threading;

namespace SignIn.Framework.BusinessResourceLock
{
    internal class ResouceLockValue
    {

        public ResouceLockValue(string fromOperate)
        {
            this.FromOperate = fromOperate;
            this.OwnerThreadId = Thread.CurrentThread.ManagedThreadId;
            this.OwnerTime = DateTime.Now;
        }

        public string FromOperate { get; private set; }

        public int OwnerThreadId { get; private set; }

        // 资源锁定时间
        public DateTime OwnerTime { get; private set; }
    }
}
