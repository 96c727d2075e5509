/*
 * Maps field names to the validators used during import. The static constructor registers shared
 * instances under fixed keys, and Mobile and Mobile2 point at the same MobileDataValidator. A
 * lookup by name goes straight to this table. A lookup by field first sends selection-type fields
 * to a new CustomFieldDataValidator.
 */
using SignIn.Framework;
using SignIn.Framework.Extensions;
using System;
using System.Collections.Concurrent;

namespace SignIn.Presenters.ImportV6.DataValidators
{
    public static class DataValidatorFactory
    {
        /// <summary>
        /// Keys use the default ordinal, case-sensitive comparer, so "email" does not find the
        /// Email validator.
        /// </summary>
        private static readonly ConcurrentDictionary<string, IDataValidator> _validators;

        #region Construtors

        static DataValidatorFactory()
        {
            _validators = new ConcurrentDictionary<string, IDataValidator>();

            ////注册手机号验证器

            MobileDataValidator mobileDataValidator = new MobileDataValidator();

            // The validators shown keep no state between calls, so one instance serves both keys.
            _validators.GetOrAdd("Mobile", mobileDataValidator);
            _validators.GetOrAdd("Mobile2", mobileDataValidator);

            EmailDataValidator emailDataValidator = new EmailDataValidator();

            _validators.GetOrAdd("Email", emailDataValidator);
            IdCardNoDataValidator idCardNoDataValidator = new IdCardNoDataValidator();

            _validators.GetOrAdd("IdCardNo", idCardNoDataValidator);
        }

        #endregion

        #region Method

        /// <summary>
        /// 获取特定名称对应的数据验证器实例。
        /// </summary>
        /// <param name="fieldName">字段名称。</param>
        /// <returns>对应的验证器实例。</returns>
        public static IDataValidator GetDataValidator(string fieldName)
        {
            if (string.IsNullOrWhiteSpace(fieldName))
            {
                throw new ArgumentNullException("fieldName");
            }

            IDataValidator result;

            if (_validators.TryGetValue(fieldName, out result))
            {
                return result;
            }

            // An unknown name is an error in this overload, whereas the field overload returns
            // null.
            throw new NotSupportedException("不支持对字段 [" + fieldName + "] 的数据验证");
        }

        public static IDataValidator GetDataValidator(SignIn.Entity.CLEventUserJoinField field)
        {
            if (field == null)
            {
                return null;
            }

            // A new validator is built on each call because it carries this field's options.
            if (field.IsSelectField())
            {
                return new CustomFieldDataValidator(field);
            }
            else
            {
                IDataValidator result;

                if (_validators.TryGetValue(field.FieldName, out result))
                {
                    return result;
                }

                // null means no validator is registered under the field's name.
                return null;
            }
        }

        #endregion
    }
}
