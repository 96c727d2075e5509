using SignIn.Components.UserRegion;
using SignIn.Entity.ChestCardDesign;
using SignIn.ViewInterfaces;

namespace SignIn.Components.V6.Print
{
    /// <summary>
    /// 胸卡设计列表界面的基类
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class TempUcChestCardDesignList : UcSupportPagingBase<ChestCardDesign>, IChestCardDesignListView
    {
    }
}
