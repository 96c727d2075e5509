using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SignIn.Entity;

namespace SignIn.Framework.DataSynchronizer.JoinModifiedResultCalculators
{
    /// <summary>
    /// 按JSON计算：参会者的JSON表示中的每个值（字符串原样，其他为JSON文本）
    /// </summary>
    public class JsonJoinModifiedResultCalculator : AbstractJoinModifiedResultCalculator
    {
        public JsonJoinModifiedResultCalculator(CLEvent e) : base(e)
        {
        }

        /// <summary>
        /// Every property of the JSON form is recorded except ExtraFields, which is flattened into
        /// one entry per extra field.
        /// </summary>
        protected override IDictionary<string, string> GetFieldValues(CLEventUserJoin join)
        {
            var values = new Dictionary<string, string>();
            if (join == null) return values;
            var json = JObject.FromObject(join);
            foreach (var property in json.Properties())
            {
                if (property.Name == ExtraFieldsName) continue;
                values[property.Name] = ToText(property.Value);
            }
            // Extra fields are written after the properties, so an extra field named like a
            // property overwrites the property's value.
            foreach (var pair in join.ExtraFields)
            {
                values[pair.Key] = pair.Value;
            }
            return values;
        }

        private static string ToText(JToken token)
        {
            // A JSON null is recorded as null, not as the text "null".
            if (token == null || token.Type == JTokenType.Null) return null;
            // Strings stay bare; other values keep compact JSON, e.g. true stays true and a nested
            // object becomes one line.
            return token.Type == JTokenType.String ? (string)token : token.ToString(Formatting.None);
        }
    }
}
