/*
 * Records one message sent to one participant, with flags for which of SMS, MMS and email went out
 * and the text of each. LogId is the business key but, unlike the keys of the neighbouring message
 * entities, has no MongoDB index.
 */
using System;
using SignIn.Common.Attributes;
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;

namespace SignIn.Entity
{
    /// <summary>
    /// 预留
    /// 会议短信/彩信发送记录
    /// </summary>
    [Serializable]
    [JsonObject(MemberSerialization.OptOut)]
    public class CLSignCodeSMSSendLog : EntityObjectBase
    {
        [BussinessPrimaryKeyPropertyAttribute]
        public long LogId { get; set; }
        public long EventId { get; set; }
        public long RequestId { get; set; }
        public long JoinId { get; set; }
        public string RealName { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
        public bool IsSignCode { get; set; }
        public bool SendSMS { get; set; }
        public string SMSContent { get; set; }
        public bool SendMMS { get; set; }
        public string MMSContent { get; set; }

        public bool SendEmail { get; set; }
        public string EmailContent { get; set; }
        public bool IsEmailOpened { get; set; }

        /// <summary>
        /// 发送时的资费
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// Read back from MongoDB converted to local time, so comparisons with DateTime.Now need no
        /// conversion.
        /// </summary>
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime SendTime { get; set; }
    }
}
