using SignIn.Common.Enums;
using SignIn.Entity;

namespace SignIn.ViewInterfaces
{
    /// <summary>
    /// 添加/更新关卡
    /// </summary>
    public interface IAddOrUpdateSpotView : IAddOrUpdateView<CLSpot>
    {
        /// <summary>
        /// 是否自动添加签到
        /// </summary>
        bool AutoSignIn { get; set; }
        /// <summary>
        /// 关卡类型签到、打印
        /// </summary>
        HYEnum.ScanSpotType SpotType { get; }
    }
}
