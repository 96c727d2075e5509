using SignIn.Common.Enums;

namespace SignIn.Common
{
    /// <summary>
    /// 查询列表时，排序条件
    /// </summary>
    public class OrderByCondition
    {
        /// <summary>
        /// 排序字段
        /// </summary>
        public string OrderKeyName { get; set; }
        /// <summary>
        /// 升序or降序
        /// </summary>
        public OrderByType OrderBy { get; set; }
    }
}
