using SignIn.Entity;

namespace SignIn.ViewInterfaces
{

    /// <summary>
    /// 导入嘉宾
    /// </summary>
    public interface IImportEventJoinView : IAddOrUpdateView<ImportEventJoinMatchLog>, IStepContainerView
    {
        /// <summary>
        /// 处理完成，但服务未处理
        /// </summary>
        void ProcessDataCompleted();
    }
}
