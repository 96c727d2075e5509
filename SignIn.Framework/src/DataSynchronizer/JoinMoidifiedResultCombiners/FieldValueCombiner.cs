using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using Newtonsoft.Json;
using SignIn.Common;
using SignIn.Entity;
using SignIn.Entity.JoinModifyLogs;

namespace SignIn.Framework.DataSynchronizer.JoinMoidifiedResultCombiners
{
    /// <summary>
    /// 将变更日志中的字段值写回参会者：参会者属性按其类型转换，其他字段写入扩展字段 ExtraFields。
    /// A value that cannot be converted is logged and skipped; the other fields are still applied.
    /// </summary>
    public abstract class FieldValueCombiner : AbstractCombiner
    {
        protected FieldValueCombiner(CLEvent e) : base(e)
        {
        }

        /// <summary>
        /// The text of a logged value as a value of the property type.
        /// </summary>
        protected abstract object ConvertValue(string value, Type propertyType);

        public override void CombineToJoin(JoinModifyLog log, CLEventUserJoin join)
        {
            // Null input is ignored rather than thrown, so a partial log only applies what it has.
            if (log == null || join == null || log.FieldList == null) return;
            foreach (var detail in log.FieldList)
            {
                if (detail == null || string.IsNullOrEmpty(detail.Key)) continue;
                // Property names must match exactly, including case; any other key is kept as an
                // extra field.
                var property = typeof(CLEventUserJoin).GetProperty(detail.Key, BindingFlags.Public | BindingFlags.Instance);
                if (property == null)
                {
                    join.ExtraFields[detail.Key] = detail.Value;
                    continue;
                }
                // Read-only properties and indexers are skipped without logging.
                if (!property.CanWrite || property.GetIndexParameters().Length > 0) continue;
                // The try covers one field only, so a bad value does not stop the fields after it.
                try
                {
                    property.SetValue(join, ConvertValue(detail.Value, property.PropertyType), null);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Converts text to the given type; empty text becomes the type's default value.
        /// </summary>
        protected static object FromText(string value, Type type)
        {
            // Strings are returned as they are, so null and empty stay different.
            if (type == typeof(string)) return value;
            if (string.IsNullOrEmpty(value))
            {
                // Empty text gives 0 for int or false for bool, and null for Nullable types and
                // reference types.
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            }
            // The invariant culture is used so that "1.5" parses the same on every machine; text
            // the converter cannot read throws.
            return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(value);
        }
    }

    /// <summary>
    /// 属性格式：值为文本（JoinModifyLogDataFormat.Property）
    /// </summary>
    public class PropertyCombiner : FieldValueCombiner
    {
        public PropertyCombiner(CLEvent e) : base(e)
        {
        }

        protected override object ConvertValue(string value, Type propertyType)
        {
            return FromText(value, propertyType);
        }
    }

    /// <summary>
    /// JSON格式：字符串原样，其他为JSON文本（JoinModifyLogDataFormat.Json）
    /// </summary>
    public class JsonCombiner : FieldValueCombiner
    {
        public JsonCombiner(CLEvent e) : base(e)
        {
        }

        /// <summary>
        /// Non-string values were written as JSON text, so they are read back with the JSON
        /// serializer first.
        /// </summary>
        protected override object ConvertValue(string value, Type propertyType)
        {
            // Strings and empty text need no JSON parsing, and empty text is not valid JSON.
            if (propertyType == typeof(string) || string.IsNullOrEmpty(value)) return FromText(value, propertyType);
            try
            {
                // For example "5" becomes 5 for an int property, and "true" becomes true for a
                // bool.
                return JsonConvert.DeserializeObject(value, propertyType);
            }
            catch (JsonException)
            {
                // Plain text such as 2020-01-01 or an enum name.
                return FromText(value, propertyType);
            }
        }
    }
}
