/*
 * Keeps an entity list in step with the view's search condition. The constructor subscribes to the
 * view's SearchConditionChanged event. Each change reads the view's current condition, queries the
 * model through the WorkExecuter, and assigns the results back to the view when the job completes.
 * Initial display reassigns the condition to itself, so the first load happens only if the view's
 * setter raises that event.
 */
using System.Collections.Generic;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Resource;
using SignIn.ViewInterfaces;

namespace SignIn.Presenters
{
    /// <summary>
    /// 实体类别显示列表的呈现器基类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class AbstractEntityListPresenter<T> : AbstractPresenterBase<T> where T : EntityObjectBase, new()
    {
        /// <summary>
        /// 初始化一个实体列表呈现器的新实例
        /// </summary>
        /// <param name="view"></param>
        /// <param name="modelBase"></param>
        protected AbstractEntityListPresenter(IEntityListOperationView<T> view, IModelBase<T> modelBase)
            : base(view, modelBase)
        {
            IEntityListOperationView<T> view4List = (IEntityListOperationView<T>)this.CurrentView;
            // With a null view no handler is attached, so condition changes never reload the list.
            if (view4List != null)
            {
                view4List.SearchConditionChanged += new System.EventHandler<SearchConditionChangedEventArgs>(this.CurrentView_OnSearchConditionChanged);
            }
        }

        /// <summary>
        /// 处理查询条件发生改变的方法。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void CurrentView_OnSearchConditionChanged(object sender, SearchConditionChangedEventArgs e)
        {
            // Starts as an empty list so the view is handed a non-null collection if the query
            // never assigns it.
            IList<T> entities = new List<T>();

            this.WorkExecuter.Process(
                () =>
                {
                    // The condition is read from the view when the job runs, not taken from the
                    // event arguments.
                    entities = this.CurrentModel.GetAllByFilter(((IEntityListOperationView<T>)this.CurrentView).CurrentCondition);
                }).Completed(() =>
                    {
                        ((IEntityListOperationView<T>)this.CurrentView).Entites = entities;

                    }).Run();

        }

        /// <summary>
        /// 执行初始化显示
        /// </summary>
        /// <param name="args"></param>
        protected override void DoInitView(params string[] args)
        {
            IEntityListOperationView<T> view4List = (IEntityListOperationView<T>)this.CurrentView;
            // This self-assignment has no effect of its own; it triggers a load only through the
            // view's setter.
            view4List.CurrentCondition = view4List.CurrentCondition;
        }
    }
}
