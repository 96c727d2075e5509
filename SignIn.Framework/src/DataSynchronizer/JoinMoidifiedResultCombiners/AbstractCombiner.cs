/*
 * Base for combiners that apply join modification logs to the guest entities of one conference.
 * CombineToJoins groups the logs by JoinUuid and folds each group into one log with
 * CombineDetailsToNewLog. It then matches each join to a log by uuid and hands the pair to the
 * subclass's CombineToJoin. Folding keeps the latest detail for each field key and writes the
 * merged list back onto the group's newest log, so input log objects are modified.
 */
using SignIn.Entity;
using SignIn.Entity.JoinModifyLogs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SignIn.Framework.DataSynchronizer.JoinMoidifiedResultCombiners
{
    public abstract class AbstractCombiner : ICombiner
    {
        /// <summary>
        /// 当前合并器所属的会议
        /// </summary>
        public CLEvent OwnerEvent { get; private set; }

        public abstract void CombineToJoin(JoinModifyLog log, CLEventUserJoin join);

        /// <summary>
        /// The owning event is required; a null event throws before any combining can happen.
        /// </summary>
        protected AbstractCombiner(CLEvent e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            OwnerEvent = e;
        }

        /// <summary>
        /// 将给定的修改日志根据 <see cref="JoinModifyLog.JoinUuid"/> 分组后按时间从早到晚生成各自组的合并后的修改日志
        /// </summary>
        /// <param name="logs">要分组并合并的修改日志</param>
        /// <returns>返回各自分组合并后的日志列表</returns>
        /// <remarks>各自组最新的将作为该组的代表并对该组进行了合并，属性将被更新为最后一次合并的日志属性。</remarks>
        public virtual IList<JoinModifyLog> GetGroupAndCombinedLogs(IList<JoinModifyLog> logs)
        {
            List<JoinModifyLog> result = new List<JoinModifyLog>();
            // Null or empty input yields an empty list, not null.
            if (logs != null && logs.Any())
            {
                foreach (var group in logs.GroupBy(t => t.JoinUuid).ToList())
                {
                    var combinedLog = CombineDetailsToNewLog(group);
                    if (combinedLog != null)
                    {
                        result.Add(combinedLog);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 合并组的字段修改项到新的日志
        /// </summary>
        protected virtual JoinModifyLog CombineDetailsToNewLog(IGrouping<string, JoinModifyLog> group)
        {
            // Logs without field entries are dropped, and the rest are sorted oldest first so that
            // later details overwrite earlier ones below. For example, if Name is set to A at
            // 10:00 and to B at 10:05, the merged value is B.
            IList<JoinModifyLog> logs = group.Where(t => t.FieldList != null && t.FieldList.Any()).OrderBy(t => t.CreateTime).ToList();
            if (logs.Any())
            {
                Dictionary<string, FieldModifyDetail> fieldValueDict = new Dictionary<string, FieldModifyDetail>();
                foreach (var log in logs)
                {
                    foreach (var detail in log.FieldList)
                    {
                        if (!fieldValueDict.ContainsKey(detail.Key))
                        {
                            fieldValueDict.Add(detail.Key, detail);
                        }
                        else
                        {
                            fieldValueDict[detail.Key] = detail;
                        }
                    }
                }
                // The newest log is reused as the group's representative. Its FieldList is
                // replaced in place, which changes an object the caller supplied.
                JoinModifyLog lastLog = logs.Last();
                lastLog.FieldList = fieldValueDict.Values.ToList();
                return lastLog;
            }
            // A group in which every log lacks fields yields null, and that group is left out of
            // the result.
            return null;
        }

        /// <summary>
        /// 合并到嘉宾实体
        /// </summary>
        public virtual void CombineToJoins(IList<JoinModifyLog> logs, IList<CLEventUserJoin> joins)
        {
            if (joins == null || joins.Count <= 0 || logs == null || logs.Count <= 0)
            {
                return;
            }
            //按 JoinUuid 分组
            IList<JoinModifyLog> combinedLogs = GetGroupAndCombinedLogs(logs);
            if (combinedLogs != null && combinedLogs.Any())
            {
                foreach (CLEventUserJoin join in joins)
                {
                    // This is a linear search for each join. With the base grouping, each JoinUuid
                    // occurs at most once in combinedLogs, so the first match is the only match.
                    JoinModifyLog log = combinedLogs.FirstOrDefault(t => t.JoinUuid == join.uuid);
                    if (log != null)
                    {
                        CombineToJoin(log, join);
                    }
                }
            }
        }
    }
}
