using SignIn.Entity;

namespace SignIn.ViewInterfaces
{
    /// <summary>
    /// 浏览视图：只显示 CurrentEntity，不保存
    /// </summary>
    public interface IBrowseView<T> : ISingleEntityOperationView<T>
        where T : EntityObjectBase, new()
    {
    }
}
