using System;
using System.Threading.Tasks;
using SignIn.Common;
using WebApiClient;
using WebApiClient.Contexts;
using Newtonsoft.Json;

namespace SignIn.Core
{
    public class RemoteException
    {
        private HttpStatusFailureException _ex { set; get; }

        public RemoteException(HttpStatusFailureException ex)
        {
            _ex = ex;
        }

        /// <summary>
        /// Falls back to the status-code text if reading or parsing the body throws, or the body
        /// has no error message.
        /// </summary>
        public async Task<string> GetRemoteException()
        {
            string msg = string.Format("网络请求出错，状态码：{0}({1})", (int)_ex.StatusCode, (_ex.StatusCode));
            try
            {
                // A body that parses but lacks Error.Message keeps the fallback.
                var body = await _ex.ResponseMessage.Content.ReadAsStringAsync();
                var error = JsonConvert.DeserializeObject<RemoteServiceErrorResponse>(body);

                msg = error?.Error?.Message ?? msg;
            }
            catch (Exception exx)
            {
                Logger.Error(exx);
            }
            return msg;
        }
    }
}
