using SignIn.Entity;
using System;

namespace SignIn.Framework.EventArgs
{
    /// <summary>
    /// 签到完成时的事件参数
    /// </summary>
    public class SignInCompletedEventArgs : System.EventArgs
    {
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="result">签到的结果</param>
        /// <param name="isFromExtScreen">如果为 true 表示是从扩展屏发起的签到请求。</param>
        public SignInCompletedEventArgs(SignInWithCodeResult result, bool isFromExtScreen = false)
        {
            // Null is rejected so handlers can always read SignInResult; isFromExtScreen defaults
            // to false for callers that omit it.
            if (result == null)
            {
                throw new ArgumentNullException("result");
            }
            SignInResult = result;
            IsFromExtScreen = isFromExtScreen;
        }

        /// <summary>
        /// 签到的结果
        /// </summary>
        public SignInWithCodeResult SignInResult { get; private set; }

        /// <summary>
        /// 如果为 true 表示是从扩展屏发起的签到请求。
        /// </summary>
        public bool IsFromExtScreen { get; private set; }
    }
}
