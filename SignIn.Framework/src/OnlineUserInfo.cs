/*
 * Holds the signed-in user's identity, API token pair and session timeout. It is built either from
 * a user entity or, for a sign-in spot account, from that account's login details. Both paths fall
 * back to Builtin.ReleaseDefaultUserLoginTimeoutHours when the given hours are zero or negative.
 * LastOperationTime is not set here and keeps its default until a caller sets it.
 */
using System;
using SignIn.Entity;

namespace SignIn.Framework
{
    /// <summary>
    /// 当前登录(在线)用户信息
    /// </summary>
    public class OnlineUserInfo
    {
        public OnlineUserInfo(CLUser loginUser, string loginId, string loginPassword)
        {
            if (loginUser == null) throw new ArgumentNullException("loginUser");
            LoginUser = loginUser;
            UserId = loginUser.UserId;
            // The real name is preferred; an empty one falls back to the nickname.
            UserName = string.IsNullOrEmpty(loginUser.RealName) ? loginUser.NickName : loginUser.RealName;
            AccessToken = loginUser.AccessToken;
            AccessTokenSecret = loginUser.AccessTokenSecret;
            InvisibleFullMobile = loginUser.InvisibleFullMobile;
            LoginId = loginId;
            LoginPassword = loginPassword;
            // A timeout of 0 or less means the built-in default; 1.5 hours gives a 90-minute span.
            UserLoginTimeoutSpan = TimeSpan.FromHours(loginUser.LoginTimeoutHours > 0 ? loginUser.LoginTimeoutHours : Builtin.ReleaseDefaultUserLoginTimeoutHours);
        }

        /// <summary>
        /// Private, so that only SpotUserOnline builds an instance without a user entity, filling
        /// the private setters through its initializer.
        /// </summary>
        private OnlineUserInfo()
        {
        }

        /// <summary>
        /// 签到点账号登录：用户编号为 Builtin.SpotOnlineUserId，无 LoginUser
        /// </summary>
        public static OnlineUserInfo SpotUserOnline(string loginId, string password, string title, string authAccessCode, double loginTimeoutHours)
        {
            // The tokens are empty strings, not null, and LoginUser stays null, so code handling a
            // spot account cannot take user details from an entity.
            return new OnlineUserInfo
            {
                UserId = Builtin.SpotOnlineUserId,
                UserName = title,
                LoginId = loginId,
                LoginPassword = password,
                AuthAccessCode = authAccessCode,
                AccessToken = "",
                AccessTokenSecret = "",
                UserLoginTimeoutSpan = TimeSpan.FromHours(loginTimeoutHours > 0 ? loginTimeoutHours : Builtin.ReleaseDefaultUserLoginTimeoutHours)
            };
        }

        public CLUser LoginUser { get; set; }

        public long UserId { get; private set; }

        public string UserName { get; set; }

        public string LoginId { get; private set; }

        public string LoginPassword { get; private set; }

        /// <summary>
        /// 签到机授权码（签到点账号登录时）
        /// </summary>
        public string AuthAccessCode { get; private set; }

        public string AccessToken { get; set; }

        public string AccessTokenSecret { get; set; }

        /// <summary>
        /// 不可查看完整手机号
        /// </summary>
        public bool InvisibleFullMobile { get; set; }

        public TimeSpan UserLoginTimeoutSpan { get; set; }

        public DateTime LastOperationTime { get; set; }
    }
}
