using SignIn.Entity;
using SignIn.ViewInterfaces;

namespace SignIn.Components.UserRegion
{
    /// <summary>
    /// 会议列表界面的基类（分页的会议列表视图）
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class TempUcSelectEvent : UcSupportPagingBase<CLEvent>, ISelectEventView
    {
    }
}
