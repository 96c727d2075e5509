/*
 * Accepts blank values and otherwise trims the text and passes it to RegexProvider.IsGlobalMobile.
 * The factory registers one instance under both Mobile and Mobile2, the same names ValidFieldNames
 * lists.
 */
using SignIn.Common;
using SignIn.Framework;
using System;

namespace SignIn.Presenters.ImportV6.DataValidators
{
    /// <summary>
    /// 手机号数据验证器。
    /// </summary>
    public class MobileDataValidator : IDataValidator
    {
        public bool Validate(object data)
        {
            var sData = "" + data;

            if (string.IsNullOrWhiteSpace(sData))
            {
                return true;
            }

            // Because of the trim, surrounding spaces do not make a number fail.
            return RegexProvider.IsGlobalMobile(sData.Trim());
        }

        public string[] ValidFieldNames
        {
            get { return new[] { "Mobile" , "Mobile2"}; }
        }

        public string Description
        {
            get
            {
                return SignIn.Framework.Resource.SR.GetResource("手机号数据格式不正确");
            }
        }
    }
}
