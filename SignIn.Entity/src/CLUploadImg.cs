using Newtonsoft.Json;
using System;

namespace SignIn.Entity
{
    /// <summary>
    /// 相片上传对象
    /// </summary>
    [Serializable]
    [JsonObject(MemberSerialization.OptOut)]
    public class CLUploadImg : EntityObjectBase
    {
        /// <summary>
        /// 活动ID
        /// </summary>
        public long EventId { get; set; }
        /// <summary>
        /// 本地文件路径
        /// </summary>
        public string LocalPath { get; set; }

        /// <summary>
        /// 用户提交信息的唯一标识。
        /// </summary>
        public string UserHash { get; set; }
        /// <summary>
        /// 远程文件路径
        /// </summary>
        public string RemotePath { get; set; }
    }
}
