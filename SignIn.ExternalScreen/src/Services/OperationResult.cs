using System.Runtime.Serialization;

namespace SignIn.ExternalScreen.Services
{
    /// <summary>
    /// 指示后台业务操作的结果
    /// </summary>
    public class OperationResult
    {
        /// <summary>
        /// 操作是否成功
        /// </summary>
        [DataMember]
        public bool Successed { get; set; }
        /// <summary>
        /// 操作返回的消息，当操作失败时返回
        /// </summary>
        [DataMember]
        public string Message { get; set; }
        /// <summary>
        /// 返回的数据
        /// </summary>
        [DataMember]
        public string Data { get; set; }
    }

    /// <summary>
    /// 服务响应
    /// </summary>
    [DataContract]
    public class ServiceResponse<T>
    {
        /// <summary>
        /// 操作成功
        /// </summary>
        [DataMember]
        public bool Success { get; set; }
        /// <summary>
        /// 消息
        /// </summary>
        [DataMember]
        public string Msg { get; set; }
        /// <summary>
        /// 描述签到人数的
        /// </summary>
        [DataMember]
        public int Total { get; set; }
        /// <summary>
        /// 数据
        /// </summary>
        [DataMember]
        public T Data { get; set; }
    }
}
