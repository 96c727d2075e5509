/*
 * Paged base view for join contacts whose status-change callback is an empty virtual hook that
 * subclasses override to react.
 */
using SignIn.Entity;
using SignIn.ViewInterfaces;

namespace SignIn.Components.UserRegion.JoinListRegion
{
    /// <summary>
    /// 参会人员联系人列表界面的基类
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class TempJoinContactList : UcSupportPagingBase<CLJoinContact>, IJoinContactListView
    {
        public virtual void ChangeJoinContactStatusSuccessed(CLJoinContact contact)
        {
        }
    }
}
