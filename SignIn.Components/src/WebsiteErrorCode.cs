namespace SignIn.Components
{
    /// <summary>
    /// 网站（云端）返回的用户状态错误码，BadUserStatusException.ErrorCode / CallbackUri.SchemeCode 以其数值的字符串传来
    /// </summary>
    public enum WebsiteErrorCode
    {
        /// <summary>有错误，详情见回调地址的 SchemeCode</summary>
        ECHasErrors = 1000,
        /// <summary>用户未开通企业版（需升级）</summary>
        ECUserScrmFlagIsNotPermilt = 1001,
        /// <summary>用户所在公司未开通企业版</summary>
        ECUserCompanyFlagCompanyScrmFlagIsNotPermit = 1002,
        /// <summary>密码过于简单</summary>
        ECPasswordIsNotComplex = 1003,
        /// <summary>公司已停用</summary>
        ECCompanyIsStop = 1004,
    }
}
