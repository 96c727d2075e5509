/*
 * Signals that a user's account is in a bad state. It carries the user id, an error code, the
 * message, and an optional callback target whose properties Newtonsoft.Json maps to the keys
 * schemetype, uri and schemecode.
 */
using Newtonsoft.Json;
using SignIn.Framework.Resource;
using System;

namespace SignIn.Framework.Exceptions
{
    public class BadUserStatusException : SignInBaseException
    {
        /// <summary>
        /// Uses an empty error code and a localized default message.
        /// </summary>
        public BadUserStatusException(string userId)
            : this(userId, "", SR.GetResource("用户账号异常！"))
        {
        }
        public BadUserStatusException(string userId, string errorCode, string errorMessage, CallbackUri callbackUri = null, Exception innerException = null)
            : base(errorMessage, innerException)
        {
            this.UserId = userId;
            this.ErrorCode = errorCode;
            // ErrorMessage keeps the text exactly as given, while Message goes through the base
            // class's resource lookup.
            this.ErrorMessage = errorMessage;
            this.CallbackUri = callbackUri;
        }

        public string UserId { get; private set; }

        public string ErrorCode { get; private set; }

        public string ErrorMessage { get; private set; }

        public CallbackUri CallbackUri { get; private set; }
    }

    public class CallbackUri
    {
        [JsonProperty("schemetype")]
        public string SchemeType { get; set; }

        [JsonProperty("uri")]
        public string Uri { get; set; }

        [JsonProperty("schemecode")]
        public string SchemeCode { get; set; }
    }
}
