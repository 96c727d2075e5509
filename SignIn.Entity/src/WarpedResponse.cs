namespace SignIn.Entity
{
    using Newtonsoft.Json;
    using System.Runtime.Serialization;

    /// <summary>
    /// WEB API消息
    /// </summary>
    [DataContract]
    public class WarpedResponse<T>
    {
        /// <summary>
        /// Envelope for web API replies. Callers should check success and code before reading
        /// data, which may be default on failure.
        /// </summary>
        [DataMember]
        public bool success { get; set; }

        [DataMember]
        public long code { get; set; }

        [DataMember]
        public string msg { get; set; }

        /// <summary>
        /// total may count more items than data holds.
        /// </summary>
        [DataMember]
        public int total { get; set; }
        [DataMember]
        public T data { get; set; }
    }
}
