/*
 * Saves and fetches a single join's invoice on the server. Both methods build a spot URL with an
 * MD5 enc value when the current user is the spot online user, and an OAuth-signed service call
 * for every other user. Both send eid and jid parameters. Saving copies the server's invoice id
 * back onto the entity, and fetching returns null when the server reports that there is no
 * invoice.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity.Invoices;
using SignIn.Framework;
using static SignIn.Framework.Builtin;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Remote.Interface;
using System;
using System.Collections.Generic;

namespace SignIn.Remote
{
    public class JoinInvoiceRemoteModel : BaseRemoteModel<JoinInvoice>, IJoinInvoiceRemoteModel
    {
        #region Basic
        protected override string SaveUrl
        {
            // SaveUrl already carries ?source=, so the spot path appends its own values with &.
            get { return "/EventV6/Invoice/SaveJoinInvoiceHandler.ashx?source=" + SignIn.Framework.Builtin.Application.AppKey; }
        }
        #endregion

        #region CUD
        public void AddOrUpdate(JoinInvoice entity)
        {
            var param = new KeyValuePair<string, string>[]
            {
                new KeyValuePair<string ,string>("eid",entity.EventId.ToString()),
                new KeyValuePair<string, string>("jid", entity.JoinId.ToString()),
                new KeyValuePair<string,string>("model",JsonConvert.SerializeObject(entity))
            };

            Uri uri;
            if (ApplicationFramework.CurrentUser.UserId == Builtin.SpotOnlineUserId)
            {
                var spotId = ApplicationFramework.ActivedSpot.SpotId;
                var eid = entity.EventId;
                // enc is the MD5 of the entity's event id plus the spot id, followed by the
                // private key. The whole entity is sent as JSON in the model parameter.
                uri = OAuthBase.BuildUri($"{this.SaveUrl}&sid={spotId}&eid={eid}&enc={Common.Security.GetMd5(eid + spotId + Application.SmsPriKey)}");
            }
            else
            {
                uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(this.SaveUrl), HttpMethod.POST, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, param);
            }
            // GetResponseData turns the reply into a JoinInvoice. Only its InvoiceId is used, and
            // it overwrites the entity's own.
            var result = ResponeHelper.GetResponseData<JoinInvoice>(HttpHelper.GetUrlContent(uri, HttpMethod.POST, param));

            entity.InvoiceId = result.InvoiceId;
        }
        #endregion

        #region Method
        public JoinInvoice GetJoinInvoice(long eid, long joinId)
        {
            var param = new KeyValuePair<string, string>[]
            {
                new KeyValuePair<string ,string>("eid",eid.ToString()),
                new KeyValuePair<string, string>("jid", joinId.ToString())
            };
            Uri uri;

            if (ApplicationFramework.CurrentUser.UserId == Builtin.SpotOnlineUserId)
            {
                var spotId = ApplicationFramework.ActivedSpot.SpotId;
                uri = OAuthBase.BuildUri($"/EventV6/Invoice/GetJoinInvoiceHandler.ashx?source={Builtin.Application.AppKey}&sid={spotId}&eid={eid}&enc={Common.Security.GetMd5(eid + spotId + Application.SmsPriKey)}&jid={joinId}");
            }
            else
            {
                uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri($"/EventV6/Invoice/GetJoinInvoiceHandler.ashx?source={Builtin.Application.AppKey}&eid={eid}&jid={joinId}"), HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, param);
            }
            var response = HttpHelper.GetUrlContent(uri, HttpMethod.GET, param);

            JObject jobj;
            // A reply that is not JSON is thrown with its text as the message.
            if (!response.TryParse(out jobj))
            {
                throw new SignInBaseException(response);
            }

            // Code 3 is returned as null rather than as an error. Every other code goes to
            // GetResponseData, which reads the invoice from the same response text.
            if (jobj["code"].Value<long>() == 3)
            {
                //无发票信息
                return null;
            }
            return ResponeHelper.GetResponseData<JoinInvoice>(response);
        }
        #endregion
    }
}
