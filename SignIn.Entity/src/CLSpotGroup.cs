/*
 * Holds one named group of sign-in spot IDs for an event, along with its group type and scan type.
 * SpotIdList creates its list on first read. SqliteSpotIdList converts that same list to and from
 * a comma-joined string, so writing either property changes what the other one reads.
 */
using MongoDB.Bson.Serialization.Attributes;
using SignIn.Common;
using SignIn.Common.Attributes;
using SignIn.Common.Enums;
using SignIn.SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace SignIn.Entity
{
    /// <summary>
    /// 签到场次分组类
    /// </summary>
    [DataContract]
    public class CLSpotGroup : EntityObjectBase
    {
        /// <summary>
        /// 签到场次分组类
        /// </summary>
        public CLSpotGroup()
        {
            // New groups start as Custom until a caller assigns another type.
            this.GroupType = SpotGroupType.Custom;
        }
        /// <summary>
        /// 活动ID
        /// </summary>
        [DataMember]
        public long EventId { get; set; }
        /// <summary>
        /// Stays null until SpotIdList is read or set. Assigning null only makes the next read
        /// create an empty list.
        /// </summary>
        private System.Collections.Generic.List<System.Int64> _spotIdList;
        /// <summary>
        /// 分组ID
        /// </summary>
        [DataMember]
        [BussinessPrimaryKeyProperty]
        public long GroupId { get; set; }

        /// <summary>
        /// 名称（MAX:60字符）
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// 扫描类型
        /// </summary>
        [DataMember]
        public HYEnum.ScanSpotType SpotType { get; set; }

        /// <summary>
        /// 场次ID列表
        /// </summary>
        [Ignore]
        [DataMember]
        public List<long> SpotIdList
        {
            get
            {
                if (_spotIdList == null)
                {
                    _spotIdList = new List<long>();
                }
                return _spotIdList;
            }
            set
            {
                _spotIdList = value;
            }
        }

        /// <summary>
        /// Sqlite存储用，请用SpotIdList属性
        /// </summary>
        [BsonIgnore]
        [Obsolete("Sqlite存储用，请用SpotIdList属性")]
        public string SqliteSpotIdList
        {
            get
            {
                if (SpotIdList != null && SpotIdList.Any())
                {
                    // For IDs 3 and 7 this returns "3,7". An empty list gives "", and duplicate
                    // IDs are kept.
                    return string.Join(",", SpotIdList.Select(t => t.ToString()).ToArray());
                }
                return "";
            }
            set
            {
                // The list is replaced, not cleared, so a list taken earlier from SpotIdList no
                // longer belongs to this object.
                SpotIdList = new List<long>();
                if (!string.IsNullOrEmpty(value))
                {
                    var ss = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var s in ss)
                    {
                        long sid;
                        // Only values that parse as long and are above zero are kept, so
                        // "3,,x,-2,7" becomes {3, 7}. An ID of 0 is written out as "0" but comes
                        // back as an empty list.
                        if (long.TryParse(s, out sid) && sid > 0)
                        {
                            this.SpotIdList.Add(sid);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 场次分组类型
        /// </summary>
        [DataMember]
        public SpotGroupType GroupType { get; set; }

    }
}
