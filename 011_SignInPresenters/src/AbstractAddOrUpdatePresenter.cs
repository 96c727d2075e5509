using System;
using SignIn.Core.Interface;
using SignIn.Presenters.ViewInterfaces;
using SignIn.Entity;
using SignIn.Common.EventArgs;
using SignIn.Common;

namespace SignIn.Presenters
{
    public abstract class AbstractAddOrUpdatePresenter<T> : AbstractPresenterBase<T> where T : EntityObjectBase, new()
    {
        public event EventHandler<AddOrUpdateSuccessedEventArgs> OnAddOrUpdateSuccessed;

        protected AbstractAddOrUpdatePresenter(IAddOrUpdateView<T> addView, IModelBase<T> addModel)
            : base(addView, addModel)
        {
        }

        /// <summary>
        /// A first argument that parses to a positive id loads that record for editing; anything
        /// else (no args, empty, non-numeric, zero or negative) starts a new entity from the model.
        /// </summary>
        protected override void DoInitView(params string[] args)
        {
            long businessId;

            if (args != null && args.Length > 0
                && !string.IsNullOrEmpty(args[0])
                && long.TryParse(args[0], out businessId)
                && businessId > 0)
            { ((IAddOrUpdateView<T>)CurrentView).CurrentEntity = CurrentModel.GetModelByBusinessId(businessId); }
            else
            { ((IAddOrUpdateView<T>)CurrentView).CurrentEntity = CurrentModel.Create(); }
        }

        /// <summary>
        /// Validation runs first; only a valid entity is saved and announced. Any exception is
        /// logged and shown as a warning instead of being rethrown.
        /// </summary>
        public virtual void Save()
        {
            try
            {
                string msg;
                if (IsVaild(out msg))
                {
                    T entity = ((IAddOrUpdateView<T>)CurrentView).CurrentEntity;
                    CurrentModel.AddOrUpdate(entity);

                    // The success event fires only after AddOrUpdate returns without throwing.
                    if (OnAddOrUpdateSuccessed != null)
                    {
                        OnAddOrUpdateSuccessed(this, new AddOrUpdateSuccessedEventArgs(entity));
                    }
                }
                else
                {
                    this.CurrentView.ShowWarning(msg, "警告");
                }
            }
            catch (Exception e)
            {
                Logger.Error<T>(e);
                CurrentView.ShowWarning(e.Message, "警告");
            }
        }

        /// <summary>
        /// Must set errMessage whenever it returns false, because that text is shown to the user.
        /// </summary>
        protected abstract bool IsVaild(out string errMessage);        
    }
}
