using SignIn.Components.UserRegion.SpotGroup;

namespace SignIn.Components.SubUserRegion
{
    /// <summary>
    /// 由签到点列表的宿主显示分组选择界面
    /// </summary>
    public delegate void ShowSelectSpotGroupView(UcSpotGroupTabListView view);
}
