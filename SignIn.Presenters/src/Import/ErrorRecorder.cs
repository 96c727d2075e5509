/*
 * Collects import error messages under group names and keeps a reverse index from each related
 * join to the distinct messages that mention it. Record updates both maps on every call, and
 * GetJoinErrorMessageInfo hands out a new dictionary built from that index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.Entity;

namespace SignIn.Presenters.Import
{
    public class ErrorRecorder
    {
        private readonly IDictionary<string, IList<RecordLog>> _errorLogs = new Dictionary<string, IList<RecordLog>>();
        private readonly IDictionary<CLEventUserJoin, List<string>> _joinErrorInfos = new Dictionary<CLEventUserJoin, List<string>>();

        public void Record(string group, string message, IList<CLEventUserJoin> relationJoins)
        {
            if (relationJoins == null) throw new ArgumentNullException("relationJoins");
            // A null or empty group is stored under the key "Empty".
            group = string.IsNullOrEmpty(group) ? "Empty" : group;
            // ToArray copies the caller's list, so adding to or removing from that list later does
            // not change the log.
            var errorLog = new RecordLog(group){ Message = message, RelationJoins = relationJoins.ToArray() };
            if(!_errorLogs.ContainsKey(group)) _errorLogs.Add(group, new List<RecordLog>());
            _errorLogs[group].Add(errorLog);

            foreach (var join in errorLog.RelationJoins)
            {
                if (!_joinErrorInfos.ContainsKey(join)) _joinErrorInfos.Add(join, new List<string>());
                // Each message is kept once per join, so recording the same message twice for one
                // join leaves a single entry.
                if (!_joinErrorInfos[join].Contains(message)) _joinErrorInfos[join].Add(message);
            }
        }

        public IDictionary<CLEventUserJoin, List<string>> GetJoinErrorMessageInfo()
        {
            // The dictionary is new but the message lists are the recorder's own, so editing a
            // returned list changes recorder state.
            return _joinErrorInfos.ToDictionary(t=>t.Key, t=>t.Value);
        }
        private class RecordLog
        {
            public RecordLog(string group)
            {
                Id = Guid.NewGuid(); Group = group;
            }
            public Guid Id { get; private set; }
            public string Group { get; private set; }
            public string Message { get; set; }
            public CLEventUserJoin[] RelationJoins { get; set; }
        }
    }
}
