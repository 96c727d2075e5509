using SignIn.Entity;

namespace SignIn.Components.UserRegion
{
    /// <summary>
    /// 新增或修改参会人员界面的基类
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class UcTempAddOrUpdateEventJoin : UcAddOrUpdateBase<CLEventUserJoin>
    {
    }
}
