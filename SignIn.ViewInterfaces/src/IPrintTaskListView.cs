using SignIn.Entity;

namespace SignIn.ViewInterfaces
{
    /// <summary>
    /// 批量打印任务列表
    /// </summary>
    public interface IPrintTaskListView : IPagedListOperationView<CLPrintGroup>
    {
    }
}
