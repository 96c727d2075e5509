/*
 * Login view driven by an auth code and machine code, with DoLogin to start the login.
 */
namespace SignIn.ViewInterfaces
{
    public interface IAuthCodeLoginView : IViewBase
    {
        string AuthCode { get; set; }

        string MchineCode { get; set; }
        void DoLogin();
    }
}
