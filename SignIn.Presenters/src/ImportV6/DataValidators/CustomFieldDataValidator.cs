/*
 * Checks one imported cell against the choices of a single selection-type field: yes/no, select,
 * radio box or multiselect. The factory builds one instance per field, and the constructor rejects
 * any field that IsSelectField does not accept. Validate accepts blank input and fields that allow
 * an "other" option. For anything else it compares the text with the entries of the field's
 * Options string.
 */
using SignIn.Common;
using SignIn.Entity;
using SignIn.Framework.Extensions;
using System;
using System.Linq;

namespace SignIn.Presenters.ImportV6.DataValidators
{
    /// <summary>
    /// 自定义字段数据验证器。
    /// </summary>
    /// <remarks>
    /// 负责 单选、多选、（是/否）字段的数据验证。
    /// </remarks>
    public class CustomFieldDataValidator : IDataValidator
    {
        public CustomFieldDataValidator(SignIn.Entity.CLEventUserJoinField field)
        {
            this.Field = field ?? throw new ArgumentNullException("field");

            if (!field.IsSelectField())
            {
                throw new NotSupportedException(Framework.Resource.SR.GetResource("不支持的字段类型！"));
            }
        }

        public SignIn.Entity.CLEventUserJoinField Field { get; private set; }

        public String[] ValidFieldNames
        {
            get
            {
                return new[] { Field.FieldName };
            }
        }

        public string Description
        {
            get
            {
                return string.Format(SignIn.Framework.Resource.SR.GetResource("字段 [{0}] 不存在对应的选项"), Field.DisplayName);
            }
        }

        public bool Validate(object data)
        {
            // Concatenating with "" turns null into an empty string, so null data counts as blank
            // and passes.
            String sData = "" + data;

            if (string.IsNullOrWhiteSpace(sData))
            {
                return true;
            }

            // With an "other" option any free text is allowed, so no option check is done.
            if (Field.EnableOtherOption())
            {
                return true;
            }

            // Options is one string joined by MultiselectSplitChar, and empty pieces are dropped.
            // A null Options gives an empty list, so every non-blank select, radio or multiselect
            // value then fails.
            var options = (Field.Options ?? string.Empty).Split(new char[] { SignIn.Framework.Constants.KeyChars.MultiselectSplitChar }, StringSplitOptions.RemoveEmptyEntries).ToList();

            if (Field.FieldType == Common.Enums.HYEnum.EventCustomFieldType.YesOrNo)
            {
                // Only the yes/no branch lowercases and trims; for example " TRUE " becomes "true"
                // and passes.
                sData = sData.ToLower().Trim();

                return ( new[] { "是", "否", "true", "false" } ).Contains(sData);
            }

            else if (Field.FieldType == Common.Enums.HYEnum.EventCustomFieldType.Select 
                || Field.FieldType == Common.Enums.HYEnum.EventCustomFieldType.RadioBox)
            {
                // This is an exact, case-sensitive match with no trimming of the cell text.
                return options.Contains(sData);
            }

            else if (Field.FieldType == Common.Enums.HYEnum.EventCustomFieldType.Multiselect)
            {
                // Each piece of a multiselect value must be one of the options; with options A and
                // B, a value made of A and C fails on C.
                var values = sData.Split(new char[] { SignIn.Framework.Constants.KeyChars.MultiselectSplitChar }, StringSplitOptions.RemoveEmptyEntries);

                foreach (var v in values)
                {
                    if (!options.Contains(v))
                    {
                        return false;
                    }
                }
            }

            // Field types not handled above fall through as valid.
            return true;
        }
    }
}
