namespace SignIn.Entity
{
    /// <summary>
    /// 编辑项权限设置
    /// </summary>
    public class EventFiledSetting
    {
        /// <summary>
        /// 编辑项ID
        /// </summary>
        public long FieldId { get; set; }
        /// <summary>
        /// 编辑项名称
        /// </summary>
        public string FieldName { get; set; }
        /// <summary>
        /// 是否允许显示
        /// </summary>
        public bool IsDisplay { get; set; }
        /// <summary>
        /// 是否允许编辑
        /// </summary>
        public bool IsEdit { get; set; }
    }
}
