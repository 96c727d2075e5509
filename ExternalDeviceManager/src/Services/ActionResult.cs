using System.Runtime.Serialization;

namespace ExternalDeviceManager.Services
{
    /// <summary>
    /// 外接设备服务接口的操作结果
    /// </summary>
    [DataContract]
    public class ActionResult
    {
        /// <summary>
        /// 操作是否成功
        /// </summary>
        [DataMember]
        public bool Successed { get; set; }

        /// <summary>
        /// 操作返回的消息
        /// </summary>
        [DataMember]
        public string Message { get; set; }

        /// <summary>
        /// 返回的数据
        /// </summary>
        [DataMember]
        public string Data { get; set; }
    }
}
