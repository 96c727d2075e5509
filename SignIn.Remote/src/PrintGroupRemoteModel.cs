/*
 * Reads and saves an event's print groups on the remote service. The list call goes through the
 * inherited authorized search, while the save call builds an OAuth-signed POST itself using the
 * current user's access token and secret. The JSON reply then either clears the group's upload
 * flag or is raised as a `SignInBaseException`.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Remote.Interface;
using System.Collections.Generic;

namespace SignIn.Remote
{
    /// <summary>
    /// 打印分组远程数据访问类
    /// </summary>
    public class PrintGroupRemoteModel : BaseRemoteModel<CLPrintGroup>, IPrintGroupRemoteModel
    {
        /// <summary>
        /// Sends the event id with gzip enabled to the list handler and returns whatever the base
        /// search maps from the reply.
        /// </summary>
        public IList<CLPrintGroup> GetEventAllPrintGroups(long eventId)
        {
            var paras = new KeyValuePair<string, string>[]{new KeyValuePair<string,string>("eid", eventId.ToString()),
                new KeyValuePair<string,string>("gzip", "true")};

            return SearchAuthorizedModels("/event/GetPrintGroupListHandler.ashx", paras);
        }

        /// <summary>
        /// 增加或者修改打印分组
        /// </summary>
        /// <param name="group">打印分组</param>
        public void AddOrUpdate(CLPrintGroup group)
        {
            // The whole group goes as JSON in "model", and the application key goes as "source".
            var paras = new List<KeyValuePair<string, string>>(){new KeyValuePair<string,string>("eid", group.EventId.ToString()),
                new KeyValuePair<string,string>("uuid", group.UUId),
                new KeyValuePair<string,string>("model", JsonConvert.SerializeObject(group)),
                new KeyValuePair<string,string>("source", Builtin.Application.AppKey),
                new KeyValuePair<string,string>("gzip", "true")}.ToArray();

            // The same parameter array is used both to sign the URI and as the POST body.
            var response = HttpHelper.GetUrlContent(SignIn.Framework.OAuth.OAuthBase.BuildServiceCallUri(SignIn.Framework.OAuth.OAuthBase.BuildUri(SaveUrl), HttpMethod.POST, ApplicationFramework.CurrentUser.AccessToken,
                ApplicationFramework.CurrentUser.AccessTokenSecret, paras), HttpMethod.POST, paras);

            if (response.TryParse(out JObject dataObj))
            {
                if (dataObj[RemoteResultSuccessKey].Value<bool>())
                {
                    var result = JsonConvert.DeserializeObject<CLPrintGroup>(dataObj[RemoteResultDataKey].ToString());
                    if (result != null)
                    {
                        // `NeedUpload` is cleared only when the returned data deserializes to a
                        // non-null group; that returned object is not copied back into `group`.
                        group.NeedUpload = false;
                    }
                }
                else
                {
                    // On a false success flag, the error text is read from inside the data object.
                    throw new SignInBaseException(dataObj[RemoteResultDataKey][RemoteResultErrorKey].Value<string>());
                }
            }
            else
            {
                // A reply that does not parse as JSON becomes the exception message as-is.
                throw new SignInBaseException(response);
            }
        }

        /// <summary>
        /// Save path, turned into a full URI by `BuildUri` in `AddOrUpdate`.
        /// </summary>
        protected override string SaveUrl
        {
            get { return "/event/SavePrintGroupHandler.ashx"; }
        }
    }
}
