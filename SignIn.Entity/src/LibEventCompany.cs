namespace SignIn.Entity
{
    /// <summary>
    /// 活动库Reader.sqlite的EventCompany数据表的结构体
    /// </summary>
    public class LibEventCompany
    {
        /// <summary>
        /// 自增ID，主键
        /// </summary>
        public long AutoId { get; set; }
        /// <summary>
        /// 企业ID
        /// </summary>
        public long CompanyId { get; set; }
        /// <summary>
        /// 企业类别
        /// </summary>
        public string CompanyCate { get; set; }
        /// <summary>
        /// 企业参与类型
        /// </summary>
        public EventCompanyType CompanyType { get; set; }


    }
}
