using System.Windows.Forms;
using SignIn.Common.SkinFramework;
using SignIn.Entity;

namespace SignIn.Presenters.ViewInterfaces
{
    /// <summary>
    /// 导入参会者视图
    /// </summary>
    public interface IImportEventJoinView : IAddOrUpdateView<ImportEventJoinMatchLog>, IStepContainerView
    {
        /// <summary>
        /// 处理数据完成
        /// </summary>
        void ProcessDataCompleted();
    }
}
