using SignIn.Common.Enums;
using System;

namespace SignIn.Framework.Exceptions
{
    /// <summary>
    /// 业务逻辑异常类
    /// </summary>
    public class ServiceException : System.Exception
    {
        /// <summary>
        /// 异常类型
        /// </summary>
        public ErrLevel ErrLevel { get; private set; }
        /// <summary>
        /// 错误代码
        /// </summary>
        public string ErrCode { get; private set; }
        /// <summary>
        /// 错误消息
        /// </summary>
        public string ErrMessage { get; private set; }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="exType">异常类型</param>
        /// <param name="errCode">错误代码</param>
        /// <param name="errMessage">错误描述</param>
        public ServiceException(ErrLevel exType, string errCode, string errMessage)
            : base(errMessage)
        {
            // ErrLevel lets callers tell warnings from hard failures without parsing the message.
            this.ErrLevel = exType;
            // Empty when built through the two-argument constructor.
            this.ErrCode = errCode;
            this.ErrMessage = errMessage;
        }

        /// <summary>
        /// For cases with no error code: ErrCode is set to an empty string, never null.
        /// </summary>
        public ServiceException(ErrLevel errLevel, string ErrMessage)
            : this(errLevel, "", ErrMessage)
        {
        }

    }
}
