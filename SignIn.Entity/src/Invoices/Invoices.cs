using System;
using System.ComponentModel;

namespace SignIn.Entity.Invoices
{
    /// <summary>
    /// 数据来源
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Stored numbers are spaced by 10: 0 and 10.
        /// </summary>
        线上报名 = 0,
        签到软件 = 10,
        // Names the other parts use for these values.
        Manual = 签到软件,
    }
    /// <summary>
    /// 发票类型
    /// </summary>
    public enum InvoiceType
    {
        /// <summary>
        /// Spaced by 10 (0, 10, 20). Keep the numbers fixed because they are stored.
        /// </summary>
        NormalInvoice = 0,
        SpecialInvoice = 10,
        PrintedInvoice=20,
        // Names the other parts use for these values.
        Normal = NormalInvoice,
        Special = SpecialInvoice,
    }

    public enum PaymentMode
    {
        /// <summary>
        /// The Description text gives the label for each mode. The numeric values 0 and 10 are what
        /// get stored.
        /// </summary>
        [Description("现场领取")]
        Locale = 0,
        [Description("快递寄送")]
        Express = 10,
        // Names the other parts use for these values.
        Logistics = Express,
    }

    

    /// <summary>
    /// 发票配送方式
    /// </summary>
    [Flags]
    public enum InvoiceDeliveryType
    {
        /// <summary>
        /// 全部不允许
        /// </summary>
        None=0,
        /// <summary>
        /// 会场领取
        /// </summary>
        OnSite=1,
        /// <summary>
        /// 快递
        /// </summary>
        Express=2,
        /// <summary>
        /// 会场领取或者快递
        /// </summary>
        OnSiteOrExpress=3
    }
}
