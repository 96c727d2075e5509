/*
 * Business exception that carries a severity level, an error code and a user-facing message, on
 * top of the standard Exception message.
 */
using log4net;
using SignIn.Common.Enums;
using System;

namespace SignIn.Common.Exceptions
{
    /// <summary>
    /// 业务异常对象
    /// </summary>
    /// <remarks>业务异常或友好异常信息。</remarks>
    public class ServiceException : System.Exception
    {

        public ErrLevel ErrLevel { get; private set; }
        
        
        public string ErrCode { get; private set; }
        /// <summary>
        /// Holds the same text passed to the base Exception, so Message and ErrMessage match.
        /// </summary>
        public string ErrMessage { get; private set; }


       
        public ServiceException(ErrLevel exType, string errCode, string errMessage)
            : base(errMessage)
        {
            this.ErrLevel = exType;
            this.ErrCode = errCode;
            this.ErrMessage = errMessage;
         
        }

        /// <summary>
        /// Overload without a code: ErrCode becomes an empty string, never null.
        /// </summary>
        public ServiceException(ErrLevel errLevel, string ErrMessage) : this(errLevel, "", ErrMessage) { }


    }
}
