/*
 * Holds one guess-list user tied to a wall by WallId and to a user by UserId: name, photo, sex
 * label, sort position, an add time kept as a long, and a deleted flag, keyed by PKId. It carries
 * no serialization attributes of its own, so Json.NET writes every public property.
 */
using SignIn.Common.Attributes;

namespace SignIn.Entity
{
    public class CLGuessUser : EntityObjectBase
    {
        /// <summary>
        /// 业务主键（用于缓存更新）;像皮肤、裂变等缓存的更新时，需要知道更新的缓存业务主键，这里牵涉到性能问题;取每个实体最合适的缓存某行的业务主键;
        /// 比如皮肤ID，业务主键就应该是皮肤ID;像MongoDB时至少包含2个业务主键  数据库主键ID + 常用业务筛选ID;
        /// </summary>
        [BussinessPrimaryKeyPropertyAttribute]
        public string PKId { get; set; }

        public string WallId { get; set; }

        public string UserName { get; set; }

        public string Photo { get; set; }

        public string SexTypeName { get; set; }

        public int SortId { get; set; }

        public long AddTimeLong { get; set; }

        public string UserId { get; set; }

        public bool IsDeleted { get; set; }
    }
}
