/*
 * A participant with a null or empty Mobile passes. Otherwise the trimmed number must satisfy
 * RegexProvider.IsGlobalMobile.
 */
using SignIn.Common;
using static SignIn.Common.Regexs;

namespace SignIn.Presenters.Import.Validators
{
    /// <summary>
    /// 参会人字段验证器 Mobile
    /// </summary>
    public class JoinMobileFieldValidator : IJoinFieldValueValidator
    {
        #region ------ IJoinFieldValueValidator ------

        /// <summary>
        /// 验证指定的参会人字段值是否符合此验证器的规则。
        /// </summary>
        public bool Validate(SignIn.Entity.CLEventUserJoin join)
        {
            if (join == null || string.IsNullOrEmpty(join.Mobile)) { return true; }
            
            // Trimming means surrounding spaces do not cause a failure, and a whitespace-only
            // value arrives as an empty string.
            return RegexProvider.IsGlobalMobile(join.Mobile.Trim());
        }

        public string[] ValidFieldNames { get { return new string[] { "Mobile" }; } }
        #endregion
    }
}
