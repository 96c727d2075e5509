/*
 * Accepts blank values and otherwise requires Regexs.EmailRegex to match the text. Unlike the
 * mobile check, the value is not trimmed first.
 */
using SignIn.Common;

namespace SignIn.Presenters.ImportV6.DataValidators
{
    /// <summary>
    /// 邮箱数据验证器。
    /// </summary>
    public class EmailDataValidator : IDataValidator
    {
        public string[] ValidFieldNames
        {
            get { return new[] { "Email" }; }
        }

        public bool Validate(object data)
        {
            var sData = "" + data;

            if (string.IsNullOrWhiteSpace(sData))
            {
                return true;
            }

            return Regexs.EmailRegex.IsMatch(sData);
        }

        public string Description
        {
            get
            {
                return SignIn.Framework.Resource.SR.GetResource("邮箱数据格式不正确");
            }
        }
    }
}
