/*
 * Numeric values for the event-list status filter: all, active or ended.
 */
namespace SignIn.Components.UserRegion
{
    /// <summary>
    /// 会议列表按状态显示：全部、进行中、已过期
    /// </summary>
    public enum EventStatus
    {
        All = 0,
        Activing = 1,
        Ended = 2,
    }
}
