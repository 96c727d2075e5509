using SignIn.Entity.Import;

namespace SignIn.ViewInterfaces
{
    /// <summary>
    /// 浏览导入记录
    /// </summary>
    public interface IBrowserImportLogView : IBrowseView<ImportJoinLog>
    {
    }
}
