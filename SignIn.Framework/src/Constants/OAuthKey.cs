/*
 * Standard OAuth 1.0 parameter names for the token, its secret and the verifier.
 */
using System.Web;

namespace SignIn.Framework.Constants
{
    public static class OAuthKey
    {
        public static readonly string Token = "oauth_token";

        public static readonly string TokenSecret = "oauth_token_secret";

        public static readonly string Verifier = "oauth_verifier";
    }
}
