/*
 * Collects error messages raised against source rows. It keeps them both as grouped log entries
 * and as a per-row message list that GetJoinErrorMessageInfo hands out.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SignIn.Presenters.ImportV6
{
    /// <summary>
    /// DataRow 错误记录器
    /// </summary>
    public class DataRowErrorRecorder
    {
        private class RecordLog
        {
            public RecordLog(string group)
            {
                Id = Guid.NewGuid();
                Group = group;
            }

            public Guid Id { get; private set; }
            public string Group { get; private set; }

            public string Message { get; set; }
            public DataRow[] RelationJoins { get; set; }
        }

        #region ------ DataRowErrorRecorder ------

        private readonly IDictionary<string, IList<RecordLog>> _errorLogs = new Dictionary<string, IList<RecordLog>>();
        private readonly IDictionary<DataRow, List<string>> _rowErrorInfos = new Dictionary<DataRow, List<string>>();
        
        public void Record(string group, string message, IList<DataRow> relationRows)
        {
            if (relationRows == null) { throw new ArgumentNullException("relationJoins"); }
            // A null or empty group is filed under "Empty".
            group = string.IsNullOrEmpty(group) ? "Empty" : group;

            // The rows are copied to an array, so later changes to the caller's list do not alter
            // this entry.
            RecordLog log = new RecordLog(group) { Message = message, RelationJoins = relationRows.ToArray() };
            if (!_errorLogs.ContainsKey(group))
            {
                _errorLogs.Add(group, new List<RecordLog>());
            }
            _errorLogs[group].Add(log);            
            
            foreach (var row in log.RelationJoins)
            {
                if (!_rowErrorInfos.ContainsKey(row)) { _rowErrorInfos.Add(row, new List<string>()); }
                // A row keeps each message once, even when several groups report it, in the order
                // first recorded.
                if (!_rowErrorInfos[row].Contains(message)) { _rowErrorInfos[row].Add(message); }
            }
        }

        /// <summary>
        /// 获取参会人的行错误信息
        /// </summary>
        public IDictionary<DataRow, List<string>> GetJoinErrorMessageInfo()
        {
            // The dictionary is new, but its message lists are the recorder's own, so changes to
            // either show in the other.
            return _rowErrorInfos.ToDictionary(t => t.Key, t => t.Value);
        }
        #endregion        
    }
}
