using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.Entity;
using SignIn.Entity.JoinModifyLogs;

namespace SignIn.Framework.DataSynchronizer.JoinModifiedResultCalculators
{
    /// <summary>
    /// 参会者数据变更结果计算：比较新旧参会者的各字段值（含扩展字段 ExtraFields），得出变更明细
    /// </summary>
    public abstract class AbstractJoinModifiedResultCalculator : IJoinModifiedResultCalculator
    {
        protected const string ExtraFieldsName = "ExtraFields";

        protected AbstractJoinModifiedResultCalculator(CLEvent e)
        {
            if (e == null) throw new ArgumentNullException("e");
            OwnerEvent = e;
        }

        public CLEvent OwnerEvent { get; private set; }

        public string[] NotCalcPropertyNames
        {
            get { return Builtin.DefaultNotCalculteModifyJoinFieldNames; }
        }

        /// <summary>
        /// The field values of a join as stored in the log (null join: no fields).
        /// </summary>
        protected abstract IDictionary<string, string> GetFieldValues(CLEventUserJoin join);

        /// <summary>
        /// An add (old null) lists every field with a value, a delete (new null) every old value;
        /// otherwise only the fields whose value differs.
        /// </summary>
        public List<FieldModifyDetail> GetModifiedResult(CLEventUserJoin oldJoin, CLEventUserJoin newJoin)
        {
            var result = new List<FieldModifyDetail>();
            if (oldJoin == null && newJoin == null) return result;
            var oldValues = GetFieldValues(oldJoin);
            var newValues = GetFieldValues(newJoin);
            foreach (var key in oldValues.Keys.Union(newValues.Keys))
            {
                if (NotCalcPropertyNames.Contains(key)) continue;
                string oldValue, newValue;
                oldValues.TryGetValue(key, out oldValue);
                newValues.TryGetValue(key, out newValue);
                if (string.IsNullOrEmpty(oldValue) && string.IsNullOrEmpty(newValue)) continue;
                if (oldValue != newValue)
                {
                    result.Add(new FieldModifyDetail { Key = key, OldValue = oldValue, Value = newValue });
                }
            }
            return result;
        }

        /// <summary>
        /// The current values of the named fields; names the join does not have are skipped.
        /// </summary>
        public List<FieldModifyDetail> GetModifiedResult(CLEventUserJoin newJoin, IList<string> modifiedFields)
        {
            var result = new List<FieldModifyDetail>();
            if (newJoin == null || modifiedFields == null) return result;
            var values = GetFieldValues(newJoin);
            foreach (var key in modifiedFields.Distinct())
            {
                string value;
                if (key == null || NotCalcPropertyNames.Contains(key) || !values.TryGetValue(key, out value)) continue;
                result.Add(new FieldModifyDetail { Key = key, Value = value });
            }
            return result;
        }
    }
}
