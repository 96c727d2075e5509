/*
 * View for sending sign-in error logs, told through SendSuccess when sending succeeds.
 */
namespace SignIn.ViewInterfaces
{
    public interface ISendSignInErrorLogView : IViewBase
    {
        void SendSuccess();
    }
}
