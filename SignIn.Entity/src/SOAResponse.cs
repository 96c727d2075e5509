/*
 * Wraps a service result of type T as a Body with a Total, an ErrorCode and a dictionary of
 * messages. A new response starts as a success with an empty message map. Fail and the message
 * methods change the code and append text, so repeated failures accumulate messages under one key
 * instead of replacing them.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SignIn.Entity
{
    [Serializable]
    [DataContract]
    [JsonObject(MemberSerialization.OptOut)]
    public class SOAResponse<T>
    {
        /// <summary>
        /// Body and Total are public fields, not properties; DataMember and Json.NET opt-out mode
        /// still include both.
        /// </summary>
        [DataMember]
        public T Body;
        [DataMember]
        public int Total;
        public SOAResponse()
        {
            Code = ErrorCode.成功;
            // Message starts empty so the message methods can add at once; if Message is later set
            // to null, they throw NullReferenceException.
            Message = new Dictionary<string, string>();
        }
        [DataMember]
        public ErrorCode Code { get; set; }
        [DataMember]
        public Dictionary<string, string> Message { get; set; }
        /// <summary>
        /// 生成成功返回值
        /// </summary>
        /// <param name="body"></param>
        /// <returns></returns>
        public static SOAResponse<T> MakeSucc(T body)
        {
            return new SOAResponse<T>()
            {
                Code = ErrorCode.成功,
                Body = body
            };
        }

        /// <summary>
        /// 增加默认的提示
        /// </summary>
        /// <param name="defaultMessage"></param>
        public void AddDefaultMessage(string defaultMessage)
        {
            if (!this.Message.ContainsKey("defaultMessage"))
            {
                this.Message.Add("defaultMessage", defaultMessage);
            }
            else
            {
                // Repeat calls join with "; ": adding "a" then "b" leaves "a; b".
                this.Message["defaultMessage"] += "; " + defaultMessage;
            }
        }

        /// <summary>
        /// 错误时，生成错误对象
        /// </summary>
        /// <param name="defaultMessage">错误提示</param>
        /// <param name="errorCode">错误代码</param>
        /// <returns></returns>
        public SOAResponse<T> Fail(string defaultMessage = "失败!", ErrorCode errorCode = ErrorCode.未知错误)
        {
            // The latest call decides Code while messages pile up: Fail("x", c1) then Fail("y",
            // c2) ends with c2 and "x; y".
            Code = errorCode;
            AddDefaultMessage(defaultMessage);
            // Returns the same instance, so the call can be chained or returned directly.
            return this;
        }

        /// <summary>
        /// 错误时反向生产错误
        /// </summary>
        /// <param name="defaultMessage"></param>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        public static SOAResponse<T> CreateFailed(string defaultMessage = "失败!", ErrorCode errorCode = ErrorCode.未知错误)
        {
            SOAResponse<T> response = new SOAResponse<T>();
            response.Fail(defaultMessage, errorCode);
            return response;
        }

        /// <summary>
        /// 是否整个返回结果OK
        /// </summary>
        /// <returns></returns>
        public bool IsOk()
        {
            // Only Code is checked, so a response holding messages but still coded 成功 counts as
            // OK.
            return Code == ErrorCode.成功;
        }



        /// <summary>
        /// 增加错误信息
        /// </summary>
        /// <param name="key"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool AddMessage(string key, string message)
        {
            // A null key makes the dictionary throw ArgumentNullException.
            if (!this.Message.ContainsKey(key))
            {
                this.Message.Add(key, message);
                return true;
            }
            // An existing key gets the new text after a comma: AddMessage("name","a") then
            // AddMessage("name","b") gives "a,b" and returns true, then false.
            this.Message[key] += "," + message;
            return false;
        }
    }
}
