/*
 * Lists the template save modes: save, save as, and save default.
 */
namespace SignIn.SelfService.Core.Entites
{
    /// <summary>
    /// 保存模板类型
    /// </summary>
    public enum TemplateSaveType
    {
        Save = 0,
        SaveAs = 1,
        SaveDefault = 2,

    }
}
