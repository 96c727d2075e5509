/*
 * Lists the reasons a user is refused; -10, -20 and 601 are the same numbers ApiResultCode uses.
 */
namespace SignIn.Common.Enums
{
    public enum BadUserStatus
    {
        ClientAppVersionTooLower = 601,
        ShowMessageAndDoCallbackOperate = -1,
        CompanyDisabled = -10,
        CompanyIsEmpty = -20,
        PasswordTooSimple = -30,
        UserPasswordChanged = -40,
        UserLoginTimeout = -50,
        UserDisabled = -60
    }
}
