/*
 * Error log sending view with a SendSuccess callback for a completed send.
 */
namespace SignIn.Presenters.ViewInterfaces
{
    public interface ISendSignInErrorLogView : IViewBase
    {
        void SendSuccess();
    }
}
