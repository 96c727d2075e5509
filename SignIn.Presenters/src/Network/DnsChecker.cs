/*
 * Resolves a host name through DNS and reports whether it returned any address; when resolution
 * throws, the exception message is returned through the out parameter.
 */
using System.Net;
using SignIn.Common;

namespace SignIn.Presenters.Network
{
    public class DnsChecker
    {
        public static bool CheckDns(string url, out string failedMessage)
        {
            // The out parameter is set to an empty string first, so it is defined on every return
            // path.
            failedMessage = "";
            try
            {
                var host = Dns.GetHostEntry(url);
                foreach (var ip in host.AddressList)
                {
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                failedMessage = ex.Message;
            }

            // Reached only when resolution fails or yields no addresses.
            return false;
        }
    }
}
