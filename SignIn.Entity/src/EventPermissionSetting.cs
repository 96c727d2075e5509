using SignIn.Common.Attributes;
using System.Collections.Generic;

namespace SignIn.Entity
{
    /// <summary>
    /// 活动数据权限设置
    /// </summary>
    public class EventPermissionSetting : EntityObjectBase
    {
        /// <summary>
        /// 客户端用户的IP
        /// </summary>
        public string ClientUserIp { get; set; }

        /// <summary>
        /// 数据所属企业
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 创建权限配置记录的用户ID
        /// </summary>
        public long CreatedBy { get; set; }

        /// <summary>
        /// 创建者名称
        /// </summary>
        public string CreateName { get; set; }

        /// <summary>
        /// 最后更新人
        /// </summary>
        public long LastModifiedBy { get; set; }

        /// <summary>
        /// 数据所属部门
        /// </summary>
        public long OwnDepartment { get; set; }

        /// <summary>
        /// 数据所属人ID
        /// </summary>
        public long OwnUserID { get; set; }

        /// <summary>
        /// 共享数据给部门的ID
        /// </summary>
        public List<long> ShareDepartmentIds { get; set; }

        /// <summary>
        /// 共享数据给用户的ID
        /// </summary>
        public List<long> ShareUserIds { get; set; }

        /// <summary>
        /// 编辑项权限列表
        /// </summary>
        public List<EventFiledSetting> EventFileds { get; set; }

        /// <summary>
        /// 数据所属活动ID
        /// </summary>
        public long EventId { get; set; }

        /// <summary>
        /// ID主键
        /// </summary>
        [BussinessPrimaryKeyProperty]
        public long EventPermissionSettingId { get; set; }

        /// <summary>
        /// 用户组ID
        /// </summary>
        public long MembersId { get; set; }

        /// <summary>
        /// 用户组成员的ID
        /// </summary>
        public long UserId { get; set; }
    }
}
