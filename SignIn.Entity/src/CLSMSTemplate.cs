/*
 * Stores an SMS template keyed by SMSTemplateId, which is indexed in MongoDB; opt-out JSON
 * serialization writes every public property, including UserID and CreateEventID.
 */
using System;
using SignIn.Common.Attributes;
using Newtonsoft.Json;

namespace SignIn.Entity
{
    [Serializable]
    [JsonObject(MemberSerialization.OptOut)]
    public class CLSMSTemplate : EntityObjectBase
    {
        [MongoIndexed]
        [BussinessPrimaryKeyPropertyAttribute]
        public long SMSTemplateId { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public long UserID { get; set; }
        public long CreateEventID { get; set; }
    }
}
