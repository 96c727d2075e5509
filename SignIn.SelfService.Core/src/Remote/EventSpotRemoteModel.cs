/*
 * Fetches all the spots for an event from the server in one POST. The event id, the recycled flag
 * and a gzip flag go in the body, and the auth parameters go in the query string.
 */
using System.Collections.Generic;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Framework.OAuth;
using SignIn.SelfService.Core.Helper;
namespace SignIn.SelfService.Core.Remote
{
    public class EventSpotRemoteModel
    {
        /// <summary>
        /// 获取活动关联的所有功能
        /// </summary>
        /// <param name="eventId"></param>
        /// <returns></returns>
        public List<CLSpot> GetEventSpots(long eventId)
        {
            var parms=new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("eid",eventId.ToString()),
                new KeyValuePair<string, string>("isShowRecycled", "1"), //包含回收站数据
                new KeyValuePair<string, string>("gzip", "true")
            };
            var authParms=RemoteHelper.GetAuthUrlParms();

            var result =
                RemoteHelper.GetUrlContentData<List<CLSpot>>(
                    OAuthBase.BuildUri("/EventV5/SignMachine/GetAllScanSpotList.ashx?" + authParms), HttpMethod.Post,
                    parms.ToArray());
            // A null reply becomes an empty list, so callers can iterate the result without a null
            // check.
            if (result == null)
                result = new List<CLSpot>();
            return result;
        }
    }
}
