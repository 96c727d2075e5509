/*
 * Describes a user action by name, description, behavior and data type, all settable strings.
 */
namespace SignIn.Framework.EventAuth
{
    public interface IUserAction
    {
        /// <summary>
        /// 计数器名称
        /// </summary>
        string ActionName { get; set; }

        string ActionDescription { get; set; }
        string ActionBehavior { get; set; }

        string ActionDataType { get; set; }
    }
}
