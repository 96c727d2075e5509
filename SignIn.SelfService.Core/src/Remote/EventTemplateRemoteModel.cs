/*
 * Fetches and saves event templates by POSTing form parameters to back-office handlers and turning
 * each reply into template objects. Each method builds its parameters as key-value pairs, builds a
 * URL, sends the request and unwraps the reply. The two code lookups append auth parameters to the
 * path. Saving and the per-event list instead pass their parameters to BuildServiceCallUri. The
 * class holds no state, so the methods can be called in any order.
 */
using System.Collections.Generic;
using SignIn.Common.Enums;
using SignIn.Entity.SelfServiceMachine;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.SelfService.Core.Entites.Respones;
using SignIn.SelfService.Core.Helper;
using Newtonsoft.Json;
namespace SignIn.SelfService.Core.Remote
{
    public class EventTemplateRemoteModel
    {
        /// <summary>
        /// May return null when the back office returns no template.
        /// </summary>
        public ResTemplate GetEventTemplate(string code)
        {
            var parms = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("code",code)
            };
            // Auth parameters travel in the query string while the code itself goes in the POST
            // body.
            var authParms = RemoteHelper.GetAuthUrlParms();
            return RemoteHelper.GetUrlContentData<ResTemplate>(OAuthBase.BuildUri("/EventV5/SignMachine/GetEventTemplate.ashx?" + authParms), HttpMethod.Post, parms.ToArray());
        }

        public List<ResEventTemplateDto> GetEventTemplateList(string code)
        {
            var parms = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("code",code)
            };
            // Same URL scheme as GetEventTemplate, but the reply is read as a list.
            var authParms = RemoteHelper.GetAuthUrlParms();
            var result = RemoteHelper.GetUrlContentData<List<ResEventTemplateDto>>(OAuthBase.BuildUri("/EventV5/SignMachine/GetEventTemplateList.ashx?" + authParms), HttpMethod.Post, parms.ToArray());
            // A null reply becomes an empty list, so callers never get null.
            if (result == null)
                result = new List<ResEventTemplateDto>();

            return result;
        }

        public long SaveEventTemplate(ScreenViewTemplateInfo template)
        {
            // The whole template is serialized to JSON and sent as the single form field
            // HYMEventTemplate.
            var templateJson = JsonConvert.SerializeObject(template);
            var parms = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("HYMEventTemplate", templateJson)
            };
            // The same parameters go into the signed URL and into the POST body.
            var url=RemoteHelper.BuildServiceCallUri("/EventV5/SignMachine/SaveEventTemplate.ashx", HttpMethod.Post, parms.ToArray());
            return RemoteHelper.GetUrlContentData<long>(url, HttpMethod.Post, parms.ToArray());
        }

        public List<ScreenViewTemplateInfo> GetEventTemplateAllList(long eid)
        {
            // The event id is sent as its decimal string, for example 42 becomes "42".
            var parms = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("eid",eid.ToString())
            };
            // The URL is built from the same parameters that are later posted, as in
            // SaveEventTemplate.
            var url = RemoteHelper.BuildServiceCallUri("/EventV5/SignMachine/GetEventTemplateAllList.ashx", HttpMethod.Post, parms.ToArray());
            // Reads the raw reply and unwraps it itself, unlike the GetUrlContentData calls. A
            // null result becomes an empty list.
            var list = RemoteHelper.GetResponeData<List<ScreenViewTemplateInfo>>(HttpHelper.GetUrlContent(url, HttpMethod.Post, parms.ToArray()));
            if (list == null)
                list = new List<ScreenViewTemplateInfo>();
            return list;
        }
    }
}
