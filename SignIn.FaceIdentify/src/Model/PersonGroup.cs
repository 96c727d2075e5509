namespace SignIn.FaceIdentify.Model
{
    /// <summary>
    /// 人员服务组
    /// </summary>
    public class PersonGroup
    {
        /// <summary>
        /// 组标识
        /// </summary>
        public string PersonGroupId { get; set; }

        /// <summary>
        /// 组名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 自定义数据
        /// </summary>
        public string UserData { get; set; }
    }
}
