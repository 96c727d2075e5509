namespace SignIn.Common.Enums
{
    /// <summary>
    /// Server result codes; negative values share numbers with BadUserStatus, and 601 appears in
    /// both.
    /// </summary>
    public enum ApiResultCode
    {
        公司被停用 = -10,
        所属公司为空 = -20,
        成功 = 0,
        未知错误 = 1,
        验证失败 = 2,
        对象不存在 = 3,
        对象创建失败 = 5,
        对象已存在 = 7,
        客户端版本过低 = 601,

        // Names other parts use for the values above.
        Success = 成功,
    }
}
