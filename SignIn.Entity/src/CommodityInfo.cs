using System;

namespace SignIn.Entity
{
    /// <summary>
    /// 活动商品类
    /// </summary>
    [Serializable]
    public class CommodityInfo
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
        /// 商品名称
        /// </summary>
        public string DisplayName { get; set; }
        /// <summary>
        /// 商品图片
        /// </summary>
        public string ImageUrl { get; set; }
        /// <summary>
        /// 商品单价
        /// </summary>
        public decimal? CommodityPrice { get; set; }
        /// <summary>
        /// 商品剩余库存数量
        /// </summary>
        public decimal? CommodityStock { get; set; }
        /// <summary>
        /// 商品单位
        /// </summary>
        public string CommodityUnit { get; set; }

        /// <summary>
        /// 是否显示剩余库存数量
        /// </summary>
        public bool IsShowStock { get; set; }

        /// <summary>
        /// 可以选择的商品数量最少限制
        /// </summary>
        public decimal? LeastLimit { get; set; }
        /// <summary>
        /// 可以选择的商品数量最大限制
        /// </summary>
        public decimal? MaxLimit { get; set; }

        /// <summary>
        /// 默认商品数量
        /// </summary>
        public decimal? DefaultQuantity { get; set; }

        /// <summary>
        /// 是否允许参会人改变数量
        /// </summary>
        public bool IsQuantityChange { get; set; }

        /// <summary>
        /// 已预售数量
        /// </summary>
        public decimal? PreSellNumber { get; set; }

        /// <summary>
        /// 已售数量（实际订单的商品数量总和，取消的订单不计算）
        /// </summary>
        public decimal? SelNumber { get; set; }
        /// <summary>
        /// 回填报名笔数对应的值
        /// </summary>
        public double? BuyCount { get; set; }
    }
}
