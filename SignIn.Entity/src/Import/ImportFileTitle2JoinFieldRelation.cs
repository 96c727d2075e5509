namespace SignIn.Entity.Import
{
    /// <summary>
    /// 导入文件的表头入住人员字段的匹配关系
    /// </summary>
    public class ImportFileTitle2JoinFieldRelation
    {
        /// <summary>
        /// 匹配到的列索引
        /// </summary>
        public int ColIndex { get; set; }

        /// <summary>
        /// 列标题
        /// </summary>
        public string ColTitle { get; set; }

        /// <summary>
        /// 匹配到的入住人员字段
        /// </summary>
        public CLEventUserJoinField MatchedField { get; set; }

        /// <summary>
        /// 该列是否需要被导入
        /// </summary>
        public bool IsImport { get; set; }

        /// <summary>
        /// 该列是否所作为主键
        /// </summary>
        public bool IsPrimarKey { get; set; }

        /// <summary>
        /// 该列在整个文件中是否需要是唯一，如”微信“关系中指定是唯一列，则相同微信的入住人员只能存在一条
        /// </summary>
        public bool IsUniqueKey { get; set; }

        /// <summary>
        /// 是否需要验证本列的数据
        /// </summary>
        public bool? IsNeedValidData { get; set; }
    }
}
