using SignIn.Entity;

namespace SignIn.Components.UserRegion
{
    /// <summary>
    /// 新增或修改会议界面的基类
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class UcTempAddOrUpdateEvent : UcAddOrUpdateBase<CLEvent>
    {
    }
}
