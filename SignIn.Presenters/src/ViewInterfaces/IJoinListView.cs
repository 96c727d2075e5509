using System.Collections;
using System.Collections.Generic;
using SignIn.Entity;
using SignIn.Framework;

namespace SignIn.Presenters.ViewInterfaces
{
    /// <summary>
    /// 参会者视图
    /// </summary>
    public interface IJoinListView : IPagedListOperationView<CLEventUserJoin>
    {
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="filePath"></param>
        void Export(string filePath);
        /// <summary>
        /// 导出成功
        /// </summary>
        void ExportSuccessed();
        /// <summary>
        /// 获取当前视图数据列
        /// </summary>
        /// <returns></returns>
        IList<CLEventUserJoinField> GetCurrentFields();
        /// <summary>
        /// 获取当前选择的参会者
        /// </summary>
        IList<CLEventUserJoin> SelectedJoins { get; }
    }
}
