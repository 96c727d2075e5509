/*
 * Starts the wall console service and calls it over plain HTTP GET with query-string arguments,
 * parsing each reply as JSON. A fresh service returns no items for module "rolling". SendCmd
 * answers with the command built from the query, and GetLatestCmd then returns the same PKId, so
 * the sent command is the one kept as latest.
 */
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;
using SignIn.Framework;
using Wall.LocalService;
using Xunit;

namespace SignIn.Tests.WallLocalService
{
    /// <summary>
    /// The wall console service hosted as README says (running parameters set, then StartLanService; the service in the
    /// tests' App.config): data calls and SendCmd answer JSON.
    /// </summary>
    public class WallControlServiceTests
    {
        [Fact]
        public void TheHostedServiceAnswersDataCallsAndSendCmd()
        {
            // The running parameters must exist before the service is started.
            if (ApplicationFramework.CurrentParameter == null) ApplicationFramework.CurrentParameter = new RunningParameter();
            var service = LanServiceManager.WControlService;
            service.StartLanService();
            try
            {
                // UTF-8 decoding of the replies, whatever charset the response declares.
                using (var web = new WebClient { Encoding = Encoding.UTF8 })
                {
                    var items = JObject.Parse(web.DownloadString(service.LanServiceBaseAddress + "GetWallControlItems?moduleName=rolling"));
                    Assert.True((bool)items["success"]);
                    Assert.Empty(items["data"]);

                    var sent = JObject.Parse(web.DownloadString(service.LanServiceBaseAddress + "SendCmd?sendClientType=1&commandType=4&moduleName=rolling&itemObjectId=a&itemId=7"));
                    Assert.Equal(7, (long)sent["data"]["ItemId"]);
                    var latest = JObject.Parse(web.DownloadString(service.LanServiceBaseAddress + "GetLatestCmd"));
                    Assert.Equal((string)sent["data"]["PKId"], (string)latest["data"]["PKId"]);
                }
            }
            finally
            {
                // Stopping in finally frees the service's address even when an assertion fails.
                service.StopLanService();
            }
        }
    }
}
