/*
 * Keeps per-account login statistics: the username and password used, counts of logins and
 * failures, and the time, result and message of the latest attempt.
 */
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using System;

namespace SignIn.Entity
{
    /// <summary>
    /// 登录信息表
    /// </summary>
    [Serializable]
    [JsonObject(MemberSerialization.OptOut)]
    public class CLLoginLog : EntityObjectBase
    {
        /// <summary>
        /// 登录账号
        /// </summary>
        public string UserName
        {
            get;
            set;
        }

        /// <summary>
        /// 登录密码
        /// </summary>
        public string Password
        {
            get;
            set;
        }

        /// <summary>
        /// 累计登录次数
        /// </summary>
        public int LoginCount
        {
            get;
            set;
        }

        /// <summary>
        /// 最后登录时间
        /// </summary>
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime LastLoginTime
        {
            // With Kind set to Local, the MongoDB driver converts the stored UTC value back to
            // local time on reading. LastLoginTime is not nullable, so an unset value is
            // DateTime.MinValue. LastLoginFailedTime is nullable and stays null unless assigned.
            get;
            set;
        }

        /// <summary>
        /// 累计登录失败次数
        /// </summary>
        public int LoginFailedCount
        {
            get;
            set;
        }

        /// <summary>
        /// 最后登录是否成功
        /// </summary>
        public bool LastLoginResult
        {
            get;
            set;
        }

        /// <summary>
        /// 最后登录失败时间
        /// </summary>
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime? LastLoginFailedTime
        {
            get;
            set;
        }

        /// <summary>
        /// 最后登录失败原因
        /// </summary>
        public string LastLoginFailedMessage
        {
            get;
            set;
        }
    }
}
