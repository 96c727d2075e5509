using System.Collections.Generic;

namespace SignIn.FaceIdentify.Model
{
    /// <summary>
    /// 人员
    /// </summary>
    public class Person
    {
        /// <summary>
        /// 人员服务组标识
        /// </summary>
        public string GroupId { get; set; }

        /// <summary>
        /// 人员标识
        /// </summary>
        public string PersonId { get; set; }

        /// <summary>
        /// 人员姓名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 自定义数据
        /// </summary>
        public string UserData { get; set; }

        /// <summary>
        /// 人员面部信息
        /// </summary>
        public List<string> PersistedFaceIds { get; set; }
    }
}
