/*
 * Records whether an event id is a test; OptOut makes Json.NET serialize every public property.
 */
using Newtonsoft.Json;
using System;

namespace SignIn.Entity
{
    [Serializable]
    [JsonObject(MemberSerialization.OptOut)]
    public class CLEventTest : EntityObjectBase
    {
        public long EventId { get; set; }
        public bool IsTest { get; set; }
    }
}
