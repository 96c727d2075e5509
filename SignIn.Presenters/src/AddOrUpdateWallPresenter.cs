/*
 * Presenter for adding or updating a CLWall: saving is refused with a warning when the entity's
 * RoomName is null or empty, and otherwise goes through the base class's background save.
 */
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.ViewInterfaces;

namespace SignIn.Presenters
{
    public class AddOrUpdateWallPresenter : AbstractAddOrUpdatePresenter<CLWall>
    {
        public AddOrUpdateWallPresenter(IAddOrUpdateView<CLWall> view, IWallModel model) : base(view, model) { }

        protected override bool IsVaild(out string errMessage)
        {
            errMessage = "";
            IAddOrUpdateView<CLWall> thisView = CurrentView;
            if (string.IsNullOrEmpty(thisView.CurrentEntity.RoomName))
            { errMessage = "名称无效！"; return false; }
            return true;
        }
    }
}
