/*
 * Login view contract: login id, password and an auto-login flag.
 */
namespace SignIn.Presenters.ViewInterfaces
{
    public interface IUserLoginView : IViewBase
    {
         string LoginId { get; set; }

         string Password { get; set; }

         bool IsAutoLogin { get; set; }

    }
}
