using SignIn.Entity.ChestCardDesign;

namespace SignIn.ViewInterfaces
{
    /// <summary>
    /// 添加/更新胸卡设计
    /// </summary>
    public interface IAddOrUpdateChestCardDesignView : IAddOrUpdateView<ChestCardDesign>
    {
    }
}
