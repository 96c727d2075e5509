/*
 * Holds the per-event message texts for SMS, MMS and mail, keyed by MsgId, which is indexed in
 * MongoDB; CLSignInMsgSendRequest carries a MsgId field of the same type.
 */
using System;
using SignIn.Common.Attributes;
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;

namespace SignIn.Entity
{
    /// <summary>
    /// 会议签到消息
    /// </summary>
    [Serializable]
    [JsonObject(MemberSerialization.OptOut)]
    public class CLSignCodeMessage : EntityObjectBase
    {
        [MongoIndexed]
        [BussinessPrimaryKeyPropertyAttribute]
        public long MsgId { get; set; }
        public long EventId { get; set; }
        public string SMSContent { get; set; }
        public string MMSTitle { get; set; }
        public string MMSContent { get; set; }
        public string MailTitle { get; set; }
        public string MailContent { get; set; }
        public string MailSender { get; set; }
        //系统模板，（暂时弃用）
        public bool DefaultMsg { get; set; }
    }
}
