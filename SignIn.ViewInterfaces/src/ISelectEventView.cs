using SignIn.Entity;

namespace SignIn.ViewInterfaces
{
    /// <summary>
    /// 选择会议
    /// </summary>
    public interface ISelectEventView : IPagedListOperationView<CLEvent>
    {
    }
}
