/*
 * Logs one device synchronisation or mode change, keyed by LogId, together with the event, the
 * spot and the sign-in counts reported at that moment.
 */
using System;
using Newtonsoft.Json.Converters;
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using SignIn.Common.Attributes;
namespace SignIn.Entity
{
    public class CLSignInDeviceSyncLog:EntityObjectBase
    {
        public string DeviceCode { get; set; }

        public long DeviceId { get; set; }

        [JsonConverter(typeof(IsoDateTimeConverter))]
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime SyncDateTime { get; set; }

        public long EventId { get; set; }

        public string LogGuid { get; set; }

        [BussinessPrimaryKeyPropertyAttribute]
        public long LogId { get; set; }

        public OperationType Operation { get; set; }

        public int SignInNum { get; set; }

        public int SignInUserNum { get; set; }

        public long SpotId { get; set; }

        /// <summary>
        /// Values start at 1, so an unset Operation holds 0, which matches no named member; stored
        /// numbers depend on these explicit values.
        /// </summary>
        public enum OperationType
        {
            SyncData = 1,
            SwitchToOffline = 2,
            SwitchToOnline = 3,
            SwitchToAnotherEvent = 4
        }
    }
}
