/*
 * Venue usage tiers: none, yearly free, then sizes spaced ten apart.
 */
namespace SignIn.Entity
{
    /// <summary>
    /// 会场使用状态
    /// </summary>
    public enum RoomStatus
    {
        none=0,
        YearFree=1,
        Small=10,
        Middle=20,
        Big=30,
    }
}
