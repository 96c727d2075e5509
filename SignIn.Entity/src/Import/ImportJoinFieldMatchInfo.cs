using MongoDB.Bson.Serialization.Attributes;
using SignIn.Common.Attributes;
using SignIn.SQLite;

namespace SignIn.Entity.Import
{
    /// <summary>
    /// 导入的报名信息字段匹配信息
    /// </summary>
    public class ImportJoinFieldMatchInfo
    {
        /// <summary>
        /// 列索引
        /// </summary>
        public int ColIndex { get; set; }

        /// <summary>
        /// 列标题
        /// </summary>
        public string ColTitle { get; set; }

        /// <summary>
        /// 已匹配的字段项，如果为空则需要执行匹配操作
        /// </summary>
        public CLEventUserJoinField MatchedField { get; set; }


        /// <summary>
        /// 是否导入
        /// </summary>
        public bool IsImport { get; set; }

        /// <summary>
        /// 是否是主键
        /// </summary>
        public bool IsPrimarKey { get; set; }

        /// <summary>
        /// 是否是唯一键
        /// </summary>
        public bool IsUniqueKey { get; set; }

        /// <summary>
        /// 是否验证
        /// </summary>
        public bool? IsNeedValidData { get; set; }
    }
}
