/*
 * Exception for a timed-out wait on the background data-synchronization lock, built on
 * SignInBaseException.
 */
using SignIn.Framework.Resource;

namespace SignIn.Framework.Exceptions
{
    /// <summary>
    /// 数据同步锁超时异常
    /// </summary>
    public class DataSynchLockTimeoutException : SignInBaseException
    {

        /// <summary>
        /// The default message goes through SR.GetResource and tells the user that synchronization
        /// is running and to retry later.
        /// </summary>
        public DataSynchLockTimeoutException()
            : base(SR.GetResource("获取后台数据同步锁超时，后台正在执行数据同步操作，请稍候再试！"))
        { }

        public DataSynchLockTimeoutException(string message, System.Exception innerException = null)
            : base(message, innerException)
        { }

    }

}
