/*
 * Query filter for event statistics by event, spot and device code over an optional time range.
 * The Serializable and DataContract attributes let it pass through both binary and data-contract
 * serializers.
 */
using System;
using System.Runtime.Serialization;

namespace SignIn.Framework.Helper.LanService
{
    [Serializable]
    [DataContract]
    public class EventStatisticsQueryInfo
    {
        [DataMember]
        public long EventId { get; set; }
        [DataMember]
        public long SpotId { get; set; }
        [DataMember]
        public string DeviceCode { get; set; }
        /// <summary>
        /// Json.NET reads and writes these times as ISO 8601 text, and because they are nullable
        /// either bound can be left empty.
        /// </summary>
        [DataMember]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.IsoDateTimeConverter))]
        public DateTime? StartTime { get; set; }
        [DataMember]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.IsoDateTimeConverter))]
        public DateTime? EndTime { get; set; }
    }
}
