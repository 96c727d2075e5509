/*
 * Base for presenters that edit one entity: InitView loads an existing entity or creates a new
 * one. Save checks it through the subclass's IsVaild, then runs the optional pre-handler, the
 * model's AddOrUpdate and the optional post-handler on the background executer. When that work
 * completes without an exception, subscribers and the view are told on the view's thread.
 */
using System;
using SignIn.Core.Interface;
using SignIn.ViewInterfaces;
using SignIn.Entity;
using SignIn.Common.EventArgs;
using SignIn.Common;

namespace SignIn.Presenters
{
    public abstract class AbstractAddOrUpdatePresenter<T> : AbstractPresenterBase<T> where T : EntityObjectBase, new()
    {
        /// <summary>
        /// Raised after a background save finished without an exception, and before the view's
        /// SaveSuccessed; it carries the same entity instance that was saved.
        /// </summary>
        public event EventHandler<AddOrUpdateSuccessedEventArgs> OnAddOrUpdateSuccessed;

        protected AbstractAddOrUpdatePresenter(IAddOrUpdateView<T> addView, IModelBase<T> addModel)
            : base(addView, addModel)
        {
        }

        /// <summary>
        /// Hides the base property; the cast holds because the constructor only accepts an
        /// IAddOrUpdateView.
        /// </summary>
        public new IAddOrUpdateView<T> CurrentView
        {
            get { return (IAddOrUpdateView<T>)base.CurrentView; }
        }

        /// <summary>
        /// 保存前、保存后执行的处理（在保存的后台线程中运行）
        /// </summary>
        protected Action PreHandler { get; set; }

        protected Action PostHandler { get; set; }

        protected void PreProcess()
        {
            if (PreHandler != null)
            {
                PreHandler();
            }
        }

        protected void PostProcess()
        {
            if (PostHandler != null)
            {
                PostHandler();
            }
        }

        protected override void DoInitView(params string[] args)
        {
            long businessId;

            // Only a first argument that parses to a positive long loads a stored entity: "42"
            // loads business id 42, while "0", "-3", "abc" or no arguments give a fresh entity
            // from Create.
            if (args != null && args.Length > 0
                && !string.IsNullOrEmpty(args[0])
                && long.TryParse(args[0], out businessId)
                && businessId > 0)
            { CurrentView.CurrentEntity = CurrentModel.GetModelByBusinessId(businessId); }
            else
            { CurrentView.CurrentEntity = CurrentModel.Create(); }
        }

        public virtual void Save()
        {
            try
            {
                string msg;
                if (IsVaild(out msg))
                {
                    InnerSave();
                }
                else
                {
                    this.CurrentView.ShowWarning(msg, "警告");
                }
            }
            catch (Exception e)
            {
                // Catches only what fails synchronously here, such as validation or starting the
                // worker; exceptions inside the background save go to the executer's
                // HandleException instead.
                Logger.Error<T>(e);
                CurrentView.ShowWarning(e.Message, "警告");
            }
        }

        /// <summary>
        /// Saves in the background: PreHandler, AddOrUpdate, PostHandler; the view hears of success
        /// on the UI thread, and not at all when one of them throws.
        /// </summary>
        protected virtual void InnerSave()
        {
            // Read once on the calling thread, so the background save and the success event use
            // the same instance even if the view's entity changes meanwhile.
            T entity = CurrentView.CurrentEntity;
            WorkExecuter.Process(() =>
            {
                PreProcess();
                CurrentModel.AddOrUpdate(entity);
                PostProcess();
            }).Completed(() =>
            {
                if (OnAddOrUpdateSuccessed != null)
                {
                    OnAddOrUpdateSuccessed(this, new AddOrUpdateSuccessedEventArgs(entity));
                }
                CurrentView.SaveSuccessed();
            }, true).Run();
        }

        protected abstract bool IsVaild(out string errMessage);        
    }
}
