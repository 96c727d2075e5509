using SignIn.Entity;

namespace SignIn.Presenters.ViewInterfaces
{
    /// <summary>
    /// 修改页签
    /// </summary>
    public interface IAddOrUpdateSpotView : IAddOrUpdateView<CLSpot>
    {
        /// <summary>
        /// 自动签到
        /// </summary>
        bool AutoSignIn { get; set; }
    }
}
