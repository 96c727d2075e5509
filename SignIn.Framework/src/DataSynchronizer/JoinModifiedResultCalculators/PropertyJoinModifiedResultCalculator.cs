using System;
using System.Collections.Generic;
using System.Globalization;
using SignIn.Common.Extensions;
using SignIn.Entity;

namespace SignIn.Framework.DataSynchronizer.JoinModifiedResultCalculators
{
    /// <summary>
    /// 按属性计算：每个可读写属性的值以文本记录
    /// </summary>
    public class PropertyJoinModifiedResultCalculator : AbstractJoinModifiedResultCalculator
    {
        public PropertyJoinModifiedResultCalculator(CLEvent e) : base(e)
        {
        }

        protected override IDictionary<string, string> GetFieldValues(CLEventUserJoin join)
        {
            var values = new Dictionary<string, string>();
            if (join == null) return values;
            foreach (var property in typeof(CLEventUserJoin).GetPublicCanReadWritePropertys().Values)
            {
                // Indexers are skipped because GetValue with no index arguments would throw for
                // them.
                if (property.Name == ExtraFieldsName || property.GetIndexParameters().Length > 0) continue;
                var value = property.GetValue(join, null);
                // DateTime uses the fixed default format and other values use the invariant
                // culture, so 1.5 stays "1.5" on any machine; a null value becomes an empty
                // string.
                values[property.Name] = value is DateTime
                    ? ((DateTime)value).ToString(Builtin.DefaultValueConstants.DefaultDateTimeStringFormater)
                    : Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            // Extra fields are written last, so one named like a property replaces the property's
            // text.
            foreach (var pair in join.ExtraFields)
            {
                values[pair.Key] = pair.Value;
            }
            return values;
        }
    }
}
