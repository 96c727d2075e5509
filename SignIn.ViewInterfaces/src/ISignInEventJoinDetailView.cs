using SignIn.Entity;

namespace SignIn.ViewInterfaces
{
    /// <summary>
    /// Attendee details as opened from a checkpoint; SignInSpot is the checkpoint where binding and
    /// sign-in happen.
    /// </summary>
    public interface ISignInEventJoinDetailView : IAddOrUpdateView<CLEventUserJoin>
    {
        /// <summary>
        /// 签到关卡
        /// </summary>
        CLSpot SignInSpot { get; }

        /// <summary>
        /// 显示绑定卡成功消息
        /// </summary>
        /// <param name="msg"></param>
        void ShowBindCardSuccessMessage(string msg);
    }
}
