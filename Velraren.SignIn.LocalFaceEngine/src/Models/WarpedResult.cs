/*
 * Extends ActionResult with a typed payload, a total count and a processing time, so every service
 * reply shares one success and error shape.
 */
using System;
using System.Runtime.Serialization;

namespace Velraren.SignIn.LocalFaceEngine.Models
{
    /// <summary>
    /// 服务端返回结果（查询结果）
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [Serializable]
    [DataContract]
    public class WarpedResult<T> : ActionResult
    {
        [DataMember]
        public long ProcessTimeMillseconds { get; set; }

        [DataMember]
        public int Total { get; set; }

        [DataMember]
        public T Data { get; set; }
    }
}
