/*
 * Password-grant token request: only UserName and Password are settable; client_id, grant_type and
 * scope are fixed by getter-only properties.
 */
using Newtonsoft.Json;

namespace SignIn.Entity.RemoteApiRequest
{
    public class LoginQuery
    {
        public string UserName { get; set; }
        public string client_id { get { return "native_assistant"; } }
        public string Password { get; set; }
        public string grant_type { get { return "password"; } }
        public string scope { get { return "openid AppGateway offline_access"; } }
    }
}
