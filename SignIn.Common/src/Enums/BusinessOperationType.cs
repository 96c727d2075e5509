/*
 * Lists business operations (browse, add, edit, login) as the integers 0 to 3.
 */
namespace SignIn.Common.Enums
{
    public enum BusinessOperationType
    {
        Browse = 0,
        Add = 1,
        Edit = 2,
        Login = 3
    }
}
