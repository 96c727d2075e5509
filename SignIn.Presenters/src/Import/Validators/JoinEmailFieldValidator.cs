/*
 * Checks a participant's Email against the shared EmailRegex. A null participant or an empty
 * address counts as valid, so the field is optional.
 */
using SignIn.Common;
using static SignIn.Common.Regexs;

namespace SignIn.Presenters.Import.Validators
{
    /// <summary>
    /// 参会人字段验证器 Email
    /// </summary>
    public class JoinEmailFieldValidator : IJoinFieldValueValidator
    {                
        #region ------ IJoinFieldValueValidator ------
        
        /// <summary>
        /// 验证指定的参会人字段值是否符合此验证器的规则。
        /// </summary>
        public bool Validate(SignIn.Entity.CLEventUserJoin join)
        {
            if (join == null || string.IsNullOrEmpty(join.Email)) { return true; }
            
            // The address is not trimmed first, unlike the mobile check.
            return EmailRegex.IsMatch(join.Email);            
        }

        /// <summary>
        /// 此验证程序可以验证的参会人字段信息
        /// </summary>
        public string[] ValidFieldNames { get { return new string[] { "Email" }; } }
        #endregion
    }
}
