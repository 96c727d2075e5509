/*
 * Describes one notice recipient: user id, real name, phone, email, source table, device tokens
 * grouped by topic, WeiXin data, and extra key-value pairs. NoticeMessageDetail stores it as JSON
 * text through SqliteUserBody.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace SignIn.Entity
{
    [Serializable]
    [JsonObject(MemberSerialization.OptOut)]
    public class UserBody
    {
        /// <summary>
        /// key:Topic,value:List<string>
        /// </summary>
        public Dictionary<string, List<string>> DeviceToken
        {
            // Keys are topics and each value is a list of tokens. This dictionary, like the other
            // two, has no initializer and is null on a fresh object.
            get;
            set;
        }

        /// <summary>
        /// 邮箱地址
        /// </summary>
        public string Email
        {
            get;
            set;
        }

        /// <summary>
        /// 自定义的额外属性，TopicType=Manage_EventAdminManageSet时存放操作者信息
        /// </summary>
        public Dictionary<string, string> ExtraDictonary
        {
            get;
            set;
        }

        /// <summary>
        /// 来自哪个表ManageUser，JoinContact
        /// </summary>
        public string FromTable
        {
            // FromTable is free text, not an enum, so any table name is accepted.
            get;
            set;
        }

        /// <summary>
        /// 手机号码
        /// </summary>
        public string MobilePhone
        {
            get;
            set;
        }

        /// <summary>
        /// 用户真实姓名
        /// </summary>
        public string RealName
        {
            get;
            set;
        }

        /// <summary>
        /// 用户ID
        /// </summary>
        public long UserID
        {
            get;
            set;
        }

        /// <summary>
        /// 业务相关的属性，如activityid，appendid等
        /// </summary>
        public Dictionary<string, string> WeiXin
        {
            get;
            set;
        }
    }
}
