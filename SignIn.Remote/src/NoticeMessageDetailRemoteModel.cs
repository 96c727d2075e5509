/*
 * Fetches the detail rows of one notice message for an event from the shared common data handler.
 * It signs a GET with the current user's OAuth token and secret and reads the JSON array reply
 * into a list. Saving is not offered, because the save address throws NotSupportedException.
 */
using Newtonsoft.Json;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Remote.Interface;
using System.Collections.Generic;

namespace SignIn.Remote
{
    public class NoticeMessageDetailRemoteModel : BaseRemoteModel<NoticeMessageDetail>, INoticeMessageDetailRemoteModel
    {
        protected override string SaveUrl
        {
            get { throw new System.NotSupportedException(); }
        }
        public IList<NoticeMessageDetail> GetEventNoticeMessageDetails(long eventId, long messageId)
        {
            var paras = new KeyValuePair<string, string>[]{new KeyValuePair<string,string>("eid", eventId.ToString()),
                new KeyValuePair<string,string>("msgid", messageId.ToString()),
                new KeyValuePair<string,string>("gzip", "true"),
                new KeyValuePair<string, string>("type", "msgdetail")};
            var response = HttpHelper.GetUrlContent(SignIn.Framework.OAuth.OAuthBase.BuildServiceCallUri(SignIn.Framework.OAuth.OAuthBase.BuildUri("/event/GetCommonDataHandler.ashx"), Common.Enums.HttpMethod.GET,
                ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, paras));

            // The body is read as a bare JSON array, with no success or data envelope to unwrap as
            // other calls here have.
            return JsonConvert.DeserializeObject<List<NoticeMessageDetail>>(response);
        }
    }
}
