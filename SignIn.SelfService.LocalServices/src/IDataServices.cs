/*
 * Declares the three GET endpoints that DataServices implements. The catch-all "/www/{*content}"
 * route passes the whole remaining path as content and returns it as a bare stream, and two
 * query-string routes return ActionResult as JSON.
 */
using SignIn.Framework.Helper.LanService;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace SignIn.SelfService.LocalServices
{
    [ServiceContract]
    public interface IDataServices
    {
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/www/{*content}",
            BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Xml)]
        Stream WebStream(string content);

        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/signmachinesendcmd?cmd={cmd}",
            BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        ActionResult SendCmd(string cmd);

        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/signmachinesendsignindata?data={data}&type={type}",
            BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        ActionResult SendSignInData(string data, string type);
    }
}
