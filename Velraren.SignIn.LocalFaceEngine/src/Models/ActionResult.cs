/*
 * A serializable outcome of a service call: a success flag plus an error text, which FaceService
 * fills only on failure.
 */
using System;
using System.Runtime.Serialization;

namespace Velraren.SignIn.LocalFaceEngine.Models
{
    [Serializable]
    [DataContract]
    public class ActionResult
    {
        /// <summary>
        /// 操作是否成功
        /// </summary>
        [DataMember]
        public bool IsSuccessed { get; set; }

        /// <summary>
        /// 错误原因
        /// </summary>
        [DataMember]
        public string ErrorMessage { get; set; }
    }
}
