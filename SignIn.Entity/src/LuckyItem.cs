/*
 * Describes one prize of a lucky draw, linked by LuckyId. It holds the name and text, winner count
 * and numbers, sort order, status and image. It also carries a prize type, a user-type and
 * filter-condition string, draw, shake and count-money display settings, and a stored winner
 * count.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Runtime.Serialization;

namespace SignIn.Entity
{
    [Serializable]
    [DataContract]
    [JsonObject(MemberSerialization.OptOut)]
    public class LuckyItem : EntityObjectBase
    {
        [DataMember]
        public long LuckyItemId{ get; set; }
        [DataMember]
        public long LuckyId { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Content { get; set; }
        [DataMember]
        public int WinningCount { get; set; }
        [DataMember]
        public int Numbers { get; set; }
        [DataMember]
        public int Sort { get; set; }
        [DataMember]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime UpdateTime { get; set; }
        [DataMember]
        public int Status { get; set; }
        [DataMember]
        public string LuckyImage { get; set; }

        //类型:1,红包,2,淘宝,3,京东,4,QB/Q币,5,优惠卷,6,微信红包,7,实物(不带奖品图片)
        [DataMember]
        public int LuckType { get; set; }

        [DataMember]
        public string UserType { get; set; }

        [DataMember]
        public string FilterConditions { get; set; }

        /// <summary>
        /// DrawTime is nullable here, so null means unset, whereas CLLuckyModel.DrawTime is a plain
        /// int that defaults to 0.
        /// </summary>
        [DataMember]
        public int? DrawTime { get; set; }

        [DataMember]
        public int ShakeStatus { get; set; }

        /// <summary>
        /// IsShowPrize and IsRepeat are int flags; nothing here restricts them to 0 or 1.
        /// </summary>
        [DataMember]
        public int IsShowPrize { get; set; }
        [DataMember]
        public int IsRepeat { get; set; }
        [DataMember]
        public string ClientId { get; set; }
        /// <summary>
        /// DbWinnerCount is a long while WinningCount is an int; the class does not keep the two
        /// consistent.
        /// </summary>
        [DataMember]
        public long DbWinnerCount  { get; set; }

        [DataMember]
        public int ShakeStyle { get; set; }

        [DataMember]
        public string RaceRunIcon { get; set; }

        [DataMember]
        public string Advert { get; set; }

        [DataMember]
        public string CountMoneyUnit { get; set; }

        [DataMember]
        public string CountMoneyIconStatic { get; set; }

        [DataMember]
        public string CountMoneyIconMove { get; set; }

        [DataMember]
        public string CountMoneyIconDrop { get; set; }
        
        /// <summary>
        /// 中奖住户显示样式;1,左侧;2,右侧
        /// </summary>
        [DataMember]
        public int WinnerViewColumn { get; set; }
    }
}
