using Newtonsoft.Json;
using System;

namespace SignIn.Entity
{
    /// <summary>
    /// 实体基类
    /// </summary>
    public abstract class BaseEntity
    {
        /// <summary>
        /// Every new entity gets the local clock time as its creation date, so a deserializer or
        /// caller that sets CreatedDate afterwards overwrites it.
        /// </summary>
        protected BaseEntity()
        {
            // DateTime.Now is local time, not UTC, so comparing dates from machines in different
            // time zones can be off by the offset.
            CreatedDate = DateTime.Now;
        }
        /// <summary>
        /// 实体主键（===字段名要与mongo数据库的ID大小写一致===）
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 最后更新日期
        /// </summary>
        public DateTime LatestUpdatedDate { get; set; }
        /// <summary>
        /// 最后更新人
        /// </summary>
        [JsonIgnore]
        public string LatestUpdatedUserId { get; set; }
        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime CreatedDate { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        [JsonIgnore]
        public string CreatedUserId { get; set; }
        /// <summary>
        /// 企业码
        /// </summary>
        [JsonIgnore]
        public string TenantId { get; set; }
        /// <summary>
        /// 扩展ID
        /// </summary>
        public string TopOrgId { get; set; }
        /// <summary>
        /// 是否被标记为删除
        /// </summary>
        [JsonIgnore]
        public bool IsDeleted { get; set; }
    }
}
