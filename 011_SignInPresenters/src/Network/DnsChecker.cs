using System.Net;
using SignIn.Common;

namespace SignIn.Presenters.Network
{
    public class DnsChecker
    {
        /// <summary>
        /// Resolves the host name; a resolution error is passed back in failedMessage.
        /// </summary>
        public static bool CheckDns(string url, out string failedMessage)
        {
            failedMessage = "";
            try
            {
                var host = Dns.GetHostEntry(url);
                foreach (var ip in host.AddressList)
                {
                }
            }
            catch (System.Exception ex)
            {
                failedMessage = ex.Message;
            }

            // The result is always false, whether or not resolution succeeds.
            return false;
        }
    }
}
