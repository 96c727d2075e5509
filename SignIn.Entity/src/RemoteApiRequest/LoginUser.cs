using System;

namespace SignIn.Entity.RemoteApiRequest
{
    /// <summary>
    /// Signed-in user profile with its tokens. Auth_time is a numeric timestamp, while
    /// TokenExpiresTime is a DateTime, so the two need converting before they can be compared.
    /// UserId and Sub are separate fields and need not match. UserOrgs holds both organization id
    /// and name in one string. AccessToken and RefreshToken are credentials and should not be
    /// logged.
    /// </summary>
    public class LoginUser : BaseEntity
    {
        /// <summary>
        /// 用户Id
        /// </summary>
        public string UserId { get; set; }
        /// <summary>
        /// 唯一标识
        /// </summary>
        public string Sub { get; set; }

        /// <summary>
        /// 登录时间戳
        /// </summary>
        public long Auth_time { get; set; }

        /// <summary>
        /// 认证类型
        /// </summary>
        public string Idp { get; set; }

        /// <summary>
        /// 用户邮箱
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// 用户电话
        /// </summary>
        public string Mobile { get; set; }

        /// <summary>
        /// 用户真实姓名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 用户头像
        /// </summary>
        public string ProfileImage { get; set; }

        /// <summary>
        /// 用户所属组织Id和名称
        /// </summary>
        public string UserOrgs { get; set; }

        /// <summary>
        /// 验证类型
        /// </summary>
        public string Amr { get; set; }

        /// <summary>
        /// 应用Id
        /// </summary>
        public string ClientId { get; set; }

        /// <summary>
        /// 访问凭据
        /// </summary>
        public string AccessToken { get; set; }
        /// <summary>
        /// token过期时间
        /// </summary>
        public DateTime TokenExpiresTime { get; set; }


        /// <summary>
        /// 刷新访问令牌
        /// </summary>
        public string RefreshToken { get; set; }

        /// <summary>
        /// Token类型，Bearer
        /// </summary>
        public string TokenType { get; set; }
    }
}
