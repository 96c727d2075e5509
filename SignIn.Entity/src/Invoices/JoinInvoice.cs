using System.Runtime.Serialization;
using SignIn.Common.Attributes;

namespace SignIn.Entity.Invoices
{
    /// <summary>
    /// 签到人员开发票记录信息
    /// </summary>
    public class JoinInvoice: EntityObjectBase
    {
        /// <summary>
        /// Invoice.Id
        /// </summary>
        [DataMember]
        [BussinessPrimaryKeyProperty]
        public long InvoiceId { get; set; }

        /// <summary>
        /// 活动Id
        /// </summary>
        public long EventId { get; set; }

        /// <summary>
        /// 付款订单Id
        /// </summary>
        public long OrderId { get; set; }

        /// <summary>
        /// 发票对象Id
        /// </summary>
        public long UserId { get; set; }

        /// <summary>
        /// 发票抬头
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 发票项目
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 付款模式
        /// </summary>
        public PaymentMode PaymentMode { get; set; }

        /// <summary>
        /// 发票类型
        /// </summary>
        public InvoiceType InvoiceType { get; set; }

        /// <summary>
        /// 标记
        /// </summary>
        public bool Flag { get; set; }

        /// <summary>
        /// 收件人
        /// </summary>
        public string Receiver { get; set; }

        /// <summary>
        /// 联系电话
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 收件地址
        /// </summary>
        public string ReceiverAddress { get; set; }

        /// <summary>
        /// 单位税号
        /// </summary>
        public string TRCN { get; set; }

        /// <summary>
        /// 注册地址
        /// </summary>
        public string CRA { get; set; }

        /// <summary>
        /// 公司电话
        /// </summary>
        public string CompanyFinancialPhone { get; set; }

        /// <summary>
        /// 公司开户行
        /// </summary>
        public string CompanyBank { get; set; }

        /// <summary>
        /// 银行账户
        /// </summary>
        public string BankAccount { get; set; }

        /// <summary>
        /// 签到人员Id
        /// </summary>
        public long JoinId { get; set; }

        /// <summary>
        /// 数据来源：app 或 WebSite
        /// </summary>
        public DataSource DataSource { get; set; }
    }
}
