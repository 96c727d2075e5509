/*
 * Holds one permission as name, value and description strings, with no behavior.
 */
namespace SignIn.Entity
{
    /// <summary>
    /// 角色，用户的权限
    /// </summary>
    public class UserPermission
    {
        public string PermissionName { get; set; }

        public string PermissionValue { get; set; }

        public string PermissionDescription { get; set; }
    }
}
