/*
 * Bridges the seat-allocation browser page to C#, with the base proxy registered under the page
 * object name AllocateSeats.
 */
using Newtonsoft.Json;
using SignIn.Cef;
using SignIn.Entity;

namespace SignIn.Components.UserRegion.SignInRegion.AllocateSeats
{
    /// <summary>
    /// 座位分配页面的JS代理（页面中的对象名为 AllocateSeats）
    /// </summary>
    public class AllocateSeatsCefJsProxy : AbstractCefJsProxy
    {
        public AllocateSeatsCefJsProxy(UcCefBrowser ownerBrowser) : base(ownerBrowser, "AllocateSeats")
        {
        }

        /// <summary>
        /// 在页面上显示等待选座的参会人
        /// </summary>
        public void ShowSignInJoin(CLEventUserJoin join)
        {
            // The join is serialized to JSON, which reaches the page's showSignInJoin as a
            // JavaScript object literal.
            ExecScript(string.Format("showSignInJoin({0})", JsonConvert.SerializeObject(join)));
        }
    }
}
