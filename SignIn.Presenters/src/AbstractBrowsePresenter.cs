/*
 * Base for presenters that display one entity: InitView loads it by business id when the first
 * argument parses to a positive long. Otherwise it leaves the view's current entity untouched,
 * unlike the add-or-update base, which creates one.
 */
using SignIn.Core.Interface;
using SignIn.ViewInterfaces;
using SignIn.Entity;

namespace SignIn.Presenters
{
    public abstract class AbstractBrowsePresenter<T> : AbstractPresenterBase<T> where T : EntityObjectBase, new()
    {
        protected AbstractBrowsePresenter(IBrowseView<T> addView, IModelBase<T> addModel)
            : base(addView, addModel)
        {
        }

        protected override void DoInitView(params string[] args)
        {
            long businessId;

            if (args != null && args.Length > 0
                && !string.IsNullOrEmpty(args[0])
                && long.TryParse(args[0], out businessId)
                && businessId > 0)
            { ((IBrowseView<T>)CurrentView).CurrentEntity = CurrentModel.GetModelByBusinessId(businessId); }
        }
    }
}
