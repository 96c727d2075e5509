/*
 * Detail and edit view for one attendee that exposes a read-only sign-in spot to presenters.
 */
using SignIn.Entity;

namespace SignIn.Presenters.ViewInterfaces
{
    /// <summary>
    /// 参会者详情/修改视图
    /// </summary>
    public interface ISignInEventJoinDetailView : IAddOrUpdateView<CLEventUserJoin>
    {
        CLSpot SignInSpot { get; }
    }
}
