/*
 * Exception for when the background data-synchronization lock cannot be acquired in time. Its
 * parameterless constructor supplies a fixed Chinese message asking the user to retry later.
 */
using System;

namespace SignIn.Common.Exceptions
{
    public class DataSynchLockTimeoutException : SignInBaseException
    {
        public DataSynchLockTimeoutException() : base("获取后台数据同步锁超时，后台正在执行数据同步操作，请稍候再试！") { }

        public DataSynchLockTimeoutException(string message, Exception innerException = null) : base(message, innerException) { }
    }
}
