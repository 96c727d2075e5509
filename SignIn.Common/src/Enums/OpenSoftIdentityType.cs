namespace SignIn.Common.Enums
{
    /// <summary>
    /// 用于区分是SignInService.exe与 签到服务跨软件的请求，用于判断签到服务是否启动
    /// </summary>
    public enum OpenSoftIdentityType
    {
        /// <summary>
        /// None = -1 leaves 0 for SignIn31, the default of an unset field.
        /// </summary>
        None = -1,
        SignIn31 = 0x00,
        SignInMachine = 0x01,

        // Names other parts use for the values above.
        PC = SignIn31,
        SelfServiceMachine = SignInMachine,
        Host = SignInMachine,
    }
}
