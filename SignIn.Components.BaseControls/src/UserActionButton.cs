using System;
using System.Windows.Forms;
using SignIn.Framework.EventAuth;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    /// 记录用户操作的按钮：点击时先经 <see cref="UserAuthorizeChecker"/> 检查当前用户能否执行 ActionName，
    /// 无权限时抛出 UnauthorizedException，Click 不触发。未设置 ActionName 的按钮不检查。
    /// </summary>
    public class UserActionButton : Button, IUserAction
    {
        public string ActionName { get; set; }

        public string ActionDescription { get; set; }

        public string ActionBehavior { get; set; }

        public string ActionDataType { get; set; }

        protected override void OnClick(EventArgs e)
        {
            // A null or empty ActionName skips the permission check.
            if (!string.IsNullOrEmpty(ActionName))
            {
                // This must come before base.OnClick, where Click is raised; if the check throws,
                // Click is never raised.
                UserAuthorizeChecker.CheckUserAction(this);
            }
            base.OnClick(e);
        }
    }
}
