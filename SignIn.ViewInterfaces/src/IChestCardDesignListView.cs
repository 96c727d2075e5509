using SignIn.Entity.ChestCardDesign;

namespace SignIn.ViewInterfaces
{
    /// <summary>
    /// 胸卡设计列表
    /// </summary>
    public interface IChestCardDesignListView : IPagedListOperationView<ChestCardDesign>
    {
    }
}
