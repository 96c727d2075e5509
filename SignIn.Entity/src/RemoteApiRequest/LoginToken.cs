/*
 * Holds a token endpoint reply: access and refresh tokens, token type, lifetime in Expires_in and
 * the granted scope string.
 */
namespace SignIn.Entity.RemoteApiRequest
{
    public class LoginToken
    {
        public string Access_token { get; set; }

        public long Expires_in { get; set; }

        public string Token_type { get; set; }

        public string Refresh_token { get; set; }

        /// <summary>
        /// openid,AppGateway,offline_access
        /// </summary>
        public string scope { get; set; }
    }
}
