/*
 * Reports whether a login succeeded, with an accompanying error message.
 */
namespace SignIn.Entity.RemoteApiRequest
{
    public  class LoginTokenResult
    {
        public bool IsLoginSuccess { get; set; }

        public string ErrorMsg { get; set; }
    }
}
