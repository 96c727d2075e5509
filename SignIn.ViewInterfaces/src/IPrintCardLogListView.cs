using SignIn.Entity;

namespace SignIn.ViewInterfaces
{
    /// <summary>
    /// 胸卡打印记录列表
    /// </summary>
    public interface IPrintCardLogListView : IPagedListOperationView<PrintCardLog>
    {
    }
}
