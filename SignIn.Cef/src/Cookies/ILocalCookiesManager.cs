/*
 * Contract for keeping string values by key; AddLocalCookie takes an optional lifetime in hours,
 * defaulting to -1.
 */
namespace SignIn.Cef.Cookies
{
    /// <summary>
    /// 本地Cookie管理：按键保存、读取、移除，可设过期小时数。
    /// </summary>
    public interface ILocalCookiesManager
    {
        void AddLocalCookie(string key, string value, int expireHours = -1);

        string GetLocalCookie(string key);

        void RemoveLocalCookie(string key);
    }
}
