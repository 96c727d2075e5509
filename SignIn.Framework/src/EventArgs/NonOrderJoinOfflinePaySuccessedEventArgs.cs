/*
 * Carries the details of an offline payment recorded for a participant who signed in without an
 * order: the join, the commodity lines, the amounts due and paid, a remark and the invoice flag.
 * Every argument after the commodities is optional and defaults to null or false.
 */
using SignIn.Entity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SignIn.Framework.EventArgs
{
    /// <summary>
    /// 表示非订单签到参会人离线支付成功时的事件参数
    /// </summary>
    public class NonOrderJoinOfflinePaySuccessedEventArgs : System.EventArgs
    {
        /// <summary>
        /// 初始化一个新的非订单签到离线支付成功的事件参数
        /// </summary>
        /// <param name="join">离线支付的参会人</param>
        /// <param name="commditys">非订单商品信息</param>
        /// <param name="needPayMoney">需要支付的金额</param>
        /// <param name="realPayMoney">实际支付的金额</param>
        /// <param name="realPayRemark">支付备注</param>
        /// <param name="needInvoice">是否需要发票</param>
        public NonOrderJoinOfflinePaySuccessedEventArgs(CLEventUserJoin join,IList<CommodityInfo> commditys,double? needPayMoney=null,double? realPayMoney=null,string realPayRemark=null,bool needInvoice=false)
        {
            // The join is the only mandatory argument.
            if (join == null)
                throw new ArgumentNullException("join");

            Join = join;
            // A null commodity list becomes an empty read-only wrapper, so Commditys is never
            // null. A non-null list is wrapped rather than copied and exposed as IList, whose
            // mutating methods throw NotSupportedException.
            Commditys = new ReadOnlyCollection<CommodityInfo>(commditys ?? new List<CommodityInfo>());
            // Amounts are nullable doubles stored unchanged. Nothing checks that the real payment
            // matches the amount due, so for example 100.0 due with 80.0 paid passes through as
            // is.
            NeedPayMoney = needPayMoney;
            RealPayMoney = realPayMoney;
            RealPayRemark = realPayRemark;
            NeedInvoice = needInvoice;
        }

        /// <summary>
        /// 获取支付的参与人
        /// </summary>
        public CLEventUserJoin Join { get; private set; }

        /// <summary>
        /// 获取商品明细
        /// </summary>
        public IList<CommodityInfo> Commditys { get; private set; }

        /// <summary>
        /// 获取应付金额
        /// </summary>
        public double? NeedPayMoney { get; private set; }

        /// <summary>
        /// 获取实际支付的金额
        /// </summary>
        public double? RealPayMoney { get; private set; }

        /// <summary>
        /// 获取支付备注
        /// </summary>
        public string RealPayRemark { get; private set; }

        /// <summary>
        /// 是否需要发票
        /// </summary>
        public bool NeedInvoice { get; private set; }
    }
}
