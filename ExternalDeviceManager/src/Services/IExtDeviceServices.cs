/*
 * Defines the device service's HTTP endpoints as a WCF REST contract. Every operation is a GET
 * whose query-string values bind by name to the method parameters. Each operation returns an
 * ActionResult serialized as bare JSON.
 */
using System.ServiceModel;
using System.ServiceModel.Web;

namespace ExternalDeviceManager.Services
{
    [ServiceContract]
    public interface IExtDeviceServices
    {
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/connect?type={deviceType}&name={deviceName}",
            BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        ActionResult Connect(string deviceType, string deviceName);

        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/disconnect?sid={sessionId}", 
            BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        ActionResult Disconnect(string sessionId);

        /// <summary>
        /// dir binds to an int, so WCF converts it from text and rejects a non-numeric value before
        /// SignIn runs.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/signin?sid={sessionId}&code={code}&dir={direction}",
            BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        ActionResult SignIn(string sessionId, string code, int direction);

        /// <summary>
        /// The door is addressed directly by ip and uuid rather than through a sid.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/opendoor?ip={ip}&uuid={uuid}",
            BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        ActionResult OpenWingGateDoor(string ip, string uuid);

        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/openofficedoor?name={name}&ip={ip}",
            BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        ActionResult OpenOfficeDoor(string name,string ip);
    }
}
