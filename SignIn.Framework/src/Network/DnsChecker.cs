/*
 * Resolves a host name and returns true once it has at least one address. An empty result gives
 * false with an empty message, and a lookup exception gives false with its message.
 */
using System.Net;

namespace SignIn.Framework.Network
{
    public class DnsChecker
    {
        public static bool CheckDns(string url, out string failedMessage)
        {
            failedMessage = "";
            try
            {
                var addressList = Dns.GetHostEntry(url).AddressList;
                foreach (var ipAddress in addressList)
                {
                    return true;
                }
            }
            catch (System.Exception e)
            {
                failedMessage = e.Message;
            }
            return false;
        }
    }
}
