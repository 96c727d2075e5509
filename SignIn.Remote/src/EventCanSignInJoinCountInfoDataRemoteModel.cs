/*
 * Asks the remote product-package service how many sign-up places an event still has for a company
 * and wraps the number in an EventCanSignInJoinCountInfo. The request is a GET, authorised by a
 * signed query string for the built-in spot-online account or else by an OAuth-signed URL with the
 * current user's token pair. The reply's success flag decides between returning the count and
 * throwing SignInBaseException.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Remote.Interface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SignIn.Remote
{
    public class EventCanSignInJoinCountInfoDataRemoteModel : IEventCanSignInJoinCountInfoDataRemoteModel
    {
        /// <summary>
        /// The path already carries the source query parameter, so the spot branch appends its
        /// extra parameters with &amp; rather than ?.
        /// </summary>
        private static readonly string RefreshEventCanSignInJoinCountInfoUrl = "/EventV5/ProductPackage/GetBusinessRemainingNumbe.ashx?source=" + Builtin.Application.AppKey;

        /// <summary>
        /// 赛事可报名名额 在线查询
        /// </summary>
        /// <param name="eid">赛事event id</param>
        /// <param name="scrmCompanyId">公司Id</param>
        /// <returns>EventCanSignInJoinCountInfo</returns>
        public EventCanSignInJoinCountInfo RefreshEventCanSignInJoinCountInfo(long eid, long? scrmCompanyId)
        {
            var requestDataList = new List<KeyValuePair<string, string>>() { new KeyValuePair<string, string>("eventid", eid.ToString()) };
            // A null company id is sent as 0, both here and in the spot query string.
            requestDataList.Add(new KeyValuePair<string, string>("companyid", (scrmCompanyId ?? 0).ToString()));
            requestDataList.Add(new KeyValuePair<string, string>("source", Builtin.Application.AppKey));


            var requestData = requestDataList.ToArray();
            Uri uploadUrl;

            // CurrentUser, and in the spot branch ActivedSpot, are read without null checks, so
            // both must be set before calling.
            if (ApplicationFramework.CurrentUser.UserId == Builtin.SpotOnlineUserId)
            {
                long spotId = ApplicationFramework.ActivedSpot.SpotId;
                // eid and spotId are both long, so eid + spotId is summed first (eid 100, spotId 7
                // gives 107) and only then combined with SmsPriKey before hashing into enc.
                uploadUrl = Framework.OAuth.OAuthBase.BuildUri(RefreshEventCanSignInJoinCountInfoUrl
                                                                + "&companyid=" + (scrmCompanyId ?? 0)
                                                                + "&sid=" + spotId
                                                                + "&eventid=" + eid
                                                                + "&enc=" + Common.Security.GetMd5(eid + spotId + Builtin.Application.SmsPriKey));
            }
            else
            {
                uploadUrl = Framework.OAuth.OAuthBase.BuildServiceCallUri(Framework.OAuth.OAuthBase.BuildUri(RefreshEventCanSignInJoinCountInfoUrl), Common.Enums.HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, requestData);
            }

            var result = HttpHelper.GetUrlContent(uploadUrl, Common.Enums.HttpMethod.GET, requestData);
            JObject jo;
            if (result.TryParse(out jo))
            {
                if (jo["success"].Value<bool>())
                {
                    // On success data holds a single integer, which becomes CanSignInJoinCount.
                    var total = jo["data"].Value<Int64>();
                    return new EventCanSignInJoinCountInfo() { EventId = eid, ScrmCompanyId = scrmCompanyId, CanSignInJoinCount = total };
                }
                else
                {
                    // A false flag carries its message under data.error, which becomes the
                    // exception text.
                    throw new SignInBaseException(jo["data"]["error"].Value<string>(), null);
                }
            }
            else
            {
                // A reply that does not parse as JSON is raised with the raw response text.
                throw new SignInBaseException(result, null);
            }
        }
    }
}
