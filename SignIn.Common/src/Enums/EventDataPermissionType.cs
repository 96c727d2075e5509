/*
 * Chooses which event data a user sees: a custom set (0) or their own (1).
 */
namespace SignIn.Common.Enums
{
    /// <summary>
    /// 会议数据权限类型
    /// </summary>
    public enum EventDataPermissionType
    {
        Custom = 0,
        Mine = 1
    }
}
