/*
 * Connects to a networked RFID reader over HTTP and a WebSocket event stream. StartMonitor first
 * reads system info and status through REST into the public properties. It then opens the
 * WebSocket and sends a subscribe request for rfid_observation and rfid_move events, and only when
 * both steps succeed is the base monitor started. Tag data is pushed: each text message is parsed
 * as a RenosEvent, and every accepted EPC is raised through OnRecivedData as a
 * DirectionRecordData. The WebSocket open, error and close handlers set State to Ready, Error or
 * Stop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ExternalDeviceManager.Core;
using Newtonsoft.Json;
using RestSharp;
using WebSocketSharp;

namespace ExternalDeviceManager.Readers.Renos
{
    /// <summary>
    /// Nedap公司 Renos RFID Reader 
    /// </summary>
    public class NedapRenosRfidReader : AbstrctExternalReader
    {
        private readonly RestClient _restClient;

        private readonly WebSocket _webSocket;

        public NedapRenosRfidReader(string uri)
            : base(500)
        {
            URI = uri;
            _restClient = new RestClient("http://" + URI);
            _webSocket = new WebSocket("ws://" + URI + "/api/v2/events");
            _webSocket.OnMessage += _webSocket_OnMessage;
            _webSocket.OnClose += _webSocket_OnClose;
            _webSocket.OnError += _webSocket_OnError;
            _webSocket.OnOpen += _webSocket_OnOpen;
        }

        public string URI { get; private set; }

        /// <summary>
        /// SystemID
        /// </summary>
        public string SystemID { get; private set; }
        /// <summary>
        /// Version
        /// </summary>
        public string SystemVersion { get; private set; }
        /// <summary>
        /// SystemRole
        /// </summary>
        public string SystemRole { get; private set; }
        /// <summary>
        /// UnreachableUnits
        /// </summary>
        public string UnreachableUnits { get; private set; }
        /// <summary>
        /// BlockedIRBeamSensors
        /// </summary>
        public string BlockedIRBeamSensors { get; private set; }
        /// <summary>
        /// RFIDErrors
        /// </summary>
        public string RFIDErrors { get; private set; }
        /// <summary>
        /// DeviceManagementConnectionErrror
        /// </summary>
        public string DeviceManagementConnectionErrror { get; private set; }

        /// <summary>
        /// Connect and StartGettingEvents short-circuit, so the socket is opened only after both
        /// REST calls complete. If either step fails, Started stays false and StartMonitor can
        /// simply be called again.
        /// </summary>
        public override void StartMonitor()
        {
            if (!Started)
            {
                if (Connect() && StartGettingEvents())
                {
                    base.StartMonitor();
                }
            }
        }

        public override void StopMonitor()
        {
            // Closing the socket raises OnClose, which sets State to Stop.
            StopGettingEvents();
            base.StopMonitor();
        }

        /// <summary>
        /// 连接
        /// </summary>
        /// <returns></returns>
        private bool Connect()
        {
            var request = new RestRequest("/api/v2/info", Method.GET);
            var infoResponse = _restClient.Execute(request);
            // Only the transport outcome is checked, not the HTTP status code. A key missing from
            // the JSON makes the dictionary indexer throw KeyNotFoundException out of
            // StartMonitor.
            if (infoResponse.ResponseStatus != ResponseStatus.Completed)
            {
                return false;
            }
            var responseDictionary = JsonConvert.DeserializeObject<Dictionary<string, string>>(infoResponse.Content);
            SystemID = responseDictionary["system_id"];
            SystemVersion = responseDictionary["system_version"];
            SystemRole = responseDictionary["system_role"];

            // The status values are stored as plain strings on the public properties. This call
            // runs only after the info request has completed.
            var statusRequest = new RestRequest("/api/v2/status", Method.GET);
            var statusResponse = _restClient.Execute(statusRequest);
            if (statusResponse.ResponseStatus != ResponseStatus.Completed)
            {
                return false;
            }
            var statusDictionary = JsonConvert.DeserializeObject<Dictionary<string, string>>(statusResponse.Content);
            UnreachableUnits = statusDictionary["unreachable_units"];
            BlockedIRBeamSensors = statusDictionary["blocked_ir_beam_sensors"];
            RFIDErrors = statusDictionary["rfid_errors"];
            DeviceManagementConnectionErrror = statusDictionary["device_management_connection_error"];
            return true;
        }

        /// <summary>
        /// 开启接收事件流服务
        /// </summary>
        /// <returns></returns>
        private bool StartGettingEvents()
        {
            // websocket-sharp's Connect blocks until the handshake finishes or fails, so
            // ReadyState can be checked right after. The subscribe request is sent only on an open
            // socket.
            _webSocket.Connect();
            if (_webSocket.ReadyState == WebSocketState.Open)
            {
                Console.WriteLine("Subscribe events: {\"request\": \"subscribe\",\"event_types\": [\"rfid_observation\", \"rfid_move\"]}");
                _webSocket.Send("{\"request\": \"subscribe\",\"event_types\": [\"rfid_observation\", \"rfid_move\"]}");
                return true;
            }
            return false;
        }

        void _webSocket_OnMessage(object sender, MessageEventArgs e)
        {
            // Binary frames are ignored. A message with no epc_list, or an empty one, raises
            // nothing.
            if (e.IsText)
            {
                try
                {
                    Console.WriteLine("Recived message: " + e.Data);
                    var renosEvent = JsonConvert.DeserializeObject<RenosEvent>(e.Data);
                    if (renosEvent != null && renosEvent.epcList != null && renosEvent.epcList.Any())
                    {
                        foreach (var epcData in renosEvent.epcList)
                        {
                            // Each EPC is filtered through
                            // RecivedReaderDataHandler.Handler.CanRecived, and only accepted ones
                            // become records.
                            if (RecivedReaderDataHandler.Handler.CanRecived(epcData.epc))
                            {
                                // The per-tag time is converted to local time, while direction
                                // comes from the enclosing event. All EPCs in one event therefore
                                // share the same direction.
                                var recordTime = epcData.time.ToLocalTime();
                                var directStr = renosEvent.direction;
                                var data = new DirectionRecordData()
                                 {
                                     Source = epcData.ToString(),
                                     RecordId = epcData.epc,
                                     Direction = directStr,
                                     RecordDateTime = recordTime,
                                 };
                                OnRecivedData(data);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A malformed message is logged and dropped, and the socket stays open.
                    Console.WriteLine(ex);
                }
            }
        }

        void _webSocket_OnOpen(object sender, EventArgs e)
        {
            State = ExternalDeviceState.Ready;
            Console.WriteLine("OnOpen... ");
        }

        void _webSocket_OnError(object sender, WebSocketSharp.ErrorEventArgs e)
        {
            State = ExternalDeviceState.Error;
            Console.WriteLine("OnError message:" + e.Message + " Exception:" + e.Exception);
        }

        void _webSocket_OnClose(object sender, CloseEventArgs e)
        {
            State = ExternalDeviceState.Stop;
            Console.WriteLine("OnClose code:" + e.Code + " reason : " + e.Reason + " wasclean:" + e.WasClean);
        }

        private void StopGettingEvents()
        {
            _webSocket.Close();
        }

        /// <summary>
        /// 获取事件流
        /// </summary>
        protected override object Recived()
        {
            // Data arrives through _webSocket_OnMessage, so this override has nothing to return.
            return null;
        }

        public override string DeviceName
        {
            get
            {
                // The URI is appended so that readers at different addresses get different names.
                return Core.DeviceType.NedapRenosRfidReader.GetTypeName() + "_" + URI;
            }
        }

        public override DeviceType DeviceType
        {
            get { return Core.DeviceType.NedapRenosRfidReader; }
        }
    }
}
