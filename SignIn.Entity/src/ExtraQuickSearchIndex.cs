/*
 * Pairs a field name with its value under a uuid string, as one extra quick-search entry; all
 * three are unvalidated strings.
 */
using System;

namespace SignIn.Entity
{
    /// <summary>
    /// 快速搜索的额外索引项
    /// </summary>
    [Serializable]
    public class ExtraQuickSearchIndex
    {
        public string uuid
        {
            get;
            set;
        }

        /// <summary>
        /// 字段名称
        /// </summary>
        public string FieldName
        {
            get;
            set;
        }

        /// <summary>
        /// 字段值
        /// </summary>
        public string Value
        {
            get;
            set;
        }
    }
}
