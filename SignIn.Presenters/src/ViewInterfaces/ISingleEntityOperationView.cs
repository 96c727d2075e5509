/*
 * View contract for one entity of type T, read and replaced through CurrentEntity, plus the base
 * view's messaging.
 */
using SignIn.Entity;
using SignIn.Common.EventArgs;
using SignIn.Common;

namespace SignIn.Presenters.ViewInterfaces
{
    /// <summary>
    /// 视图接口
    /// 表示针对单个实体对象的查询、编辑、保存等操作
    /// </summary>
    /// <typeparam name="T">实体类型</typeparam>
    public interface ISingleEntityOperationView<T> : IViewBase
        where T : EntityObjectBase, new()
    {
        T CurrentEntity { get; set; }
    }
}
