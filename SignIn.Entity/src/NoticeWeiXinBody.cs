/*
 * Carries one WeiXin push: its content and a Type string, which nothing here checks against the
 * kinds listed.
 */
using Newtonsoft.Json;
using System;

namespace SignIn.Entity
{
    [Serializable]
    [JsonObject(MemberSerialization.OptOut)]
    public class NoticeWeiXinBody
    {
        /// <summary>
        /// 微信推送内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 微信推送类型，Text、image、Music、Link
        /// </summary>
        public string Type { get; set; }
    }
}
