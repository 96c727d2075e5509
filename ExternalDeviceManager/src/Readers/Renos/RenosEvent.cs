/*
 * Data shapes for events that Newtonsoft.Json deserializes from the reader's WebSocket. The
 * JsonProperty attributes map the snake_case keys event and epc_list, and the other properties
 * bind by name.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ExternalDeviceManager.Readers.Renos
{
    public class EpcList
    {
        public string epc { get; set; }

        public DateTime time { get; set; }
    }

    public class RenosEvent : EventArgs
    {
        [JsonProperty("event")]
        public string eventType { get; set; }

        public string id { get; set; }

        public string direction { get; set; }

        public DateTime time { get; set; }

        [JsonProperty("epc_list")]
        public IList<EpcList> epcList { get; set; }
    }
}
