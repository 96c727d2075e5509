/*
 * Collects the outcome of turning imported rows into CLEventUserJoin objects: the source joins,
 * the invalid joins, the importable joins, duplicates keyed by RepeatType, and resolved duplicate
 * lists keyed by string. Both methods treat CanImportJoins plus every resolved duplicate list as
 * the full set to import.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.Common;

namespace SignIn.Entity
{
    public class ImportProcessResult
    {
        public string SourceFileName { get; set; }
        ///// <summary>
        ///// 来源数据行转换成的对象集合
        ///// </summary>
        public IList<CLEventUserJoin> SourceJoins { get; set; }

        ///// <summary>
        ///// 导入时无效的数据
        ///// </summary>
        public IList<CLEventUserJoin> ErrorJoins { get; set; }

        ///// <summary>
        ///// 可导入的数据
        ///// </summary>
        public IList<CLEventUserJoin> CanImportJoins { get; set; }

        /// <summary>
        /// Keyed by RepeatType, whose Equals and GetHashCode compare RepeatKey only, so two
        /// instances with the same non-empty key find the same entry.
        /// </summary>
        public IDictionary<RepeatType, IList<CLEventUserJoin>> RepeatJoins { get; set; }

        /// <summary>
        /// 各类冲突处理结果集
        /// </summary>
        public IDictionary<string, IList<CLEventUserJoin>> RepeatJoinsHandleResult { get; set; }

        /// <summary>
        /// A null CanImportJoins, a null dictionary and null lists inside it all count as zero.
        /// </summary>
        public int GetAllCanImportJoinsCount()
        {
            return (CanImportJoins != null ? CanImportJoins.Count : 0)
                 + (RepeatJoinsHandleResult != null ? RepeatJoinsHandleResult.Values.Where(t => t != null).Sum(t => t.Count) : 0);
        }

        public IList<CLEventUserJoin> GetCanImportJoinsByPage(int pageIndex, int pageSize)
        {
            var joins = new List<CLEventUserJoin>();
            if (CanImportJoins!=null)
            {
                joins.AddRange(CanImportJoins);
            }
            if (RepeatJoinsHandleResult!=null && RepeatJoinsHandleResult.Any())
            {
                foreach (var repeatJoin in RepeatJoinsHandleResult)
                {
                    joins.AddRange(repeatJoin.Value);
                }
            }

            // Sorting by ImportedLine puts the merged lists back in file order. pageIndex is
            // 1-based, so page 3 with size 10 returns items 21 to 30.
            joins = joins.OrderBy(t => t.ImportedLine).ToList();

            int skip = (pageIndex - 1)*pageSize;
            var take = pageSize;

            return joins.Skip(skip).Take(take).ToList();
        }
    }
}
