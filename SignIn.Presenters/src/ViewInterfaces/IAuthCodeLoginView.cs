/*
 * Login view contract with read-write AuthCode and MchineCode values and a DoLogin action.
 */
namespace SignIn.Presenters.ViewInterfaces
{
    public interface IAuthCodeLoginView : IViewBase
    {
        string AuthCode { get; set; }

        string MchineCode { get; set; }

        void DoLogin();
    }
}
