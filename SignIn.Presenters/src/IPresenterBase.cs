/*
 * Contract for a presenter over entities of type T: it initialises its view from string arguments
 * and exposes the view and the model it drives.
 */
using SignIn.ViewInterfaces;
using SignIn.Core.Interface;
using SignIn.Common.EventArgs;
using SignIn.Common;
using SignIn.Entity;

namespace SignIn.Presenters
{
    /// <summary>
    /// 表示现实层控制器的接口
    /// </summary>
    /// <typeparam name="T">实体类型</typeparam>
    public interface IPresenterBase<T>
        where T : EntityObjectBase, new()
    {
        /// <summary>
        /// 初始化视图
        /// </summary>
        void InitView(params string[] args);

        IViewBase CurrentView { get; }

        IModelBase<T> CurrentModel { get; }
    }
}
