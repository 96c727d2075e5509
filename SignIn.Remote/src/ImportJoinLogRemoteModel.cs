/*
 * Saves and runs join-record import logs for an event through signed HTTP calls, and reads them
 * back page by page. AddOrUpdate and ImportAndSaveLogAsync send a log and write the
 * server-assigned LogId back onto it. ContinueImport and GetAsyncImportStateResult take a LogId to
 * resume an import or read its state. RefreshByEventId loops over GetList, while the refresh URL
 * and parameter hooks throw NotSupportedException and are not called by that override. Replies are
 * unwrapped by ResponeHelper.GetResponseData.
 */
using Newtonsoft.Json;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity.Import;
using SignIn.Entity.Sign;
using SignIn.Framework;
using static SignIn.Framework.Builtin;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Remote.Interface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SignIn.Remote
{
    public class ImportJoinLogRemoteModel : SupportRefreshByEventIdRemoteBase<ImportJoinLog>, IImportJoinLogRemoteModel
    {
        protected override string RefreshByEventIdUrl
        {
            get { throw new NotSupportedException(); }
        }

        protected override KeyValuePair<string, string>[] CreateRefreshByEventIdParameters(long eventId)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// This is the endpoint AddOrUpdate signs and posts to, with the app key in the query
        /// string.
        /// </summary>
        protected override string SaveUrl
        {
            get { return "/EventV6/ImportJoinLog/Save.ashx?source=" + Application.AppKey; }
        }

        /// <summary>
        /// The whole log goes as JSON in the model form field. Only LogId is copied back from the
        /// reply, so other server-side changes to the log do not reach this object.
        /// </summary>
        public void AddOrUpdate(ImportJoinLog log)
        {
            var parameters = new[]{
                new KeyValuePair<string,string>("eid",log.EventId.ToString()),
                new KeyValuePair<string,string>("model",JsonConvert.SerializeObject(log))
            };

            var responseObj = ResponeHelper.GetResponseData<ImportJoinLog>(HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(SaveUrl), HttpMethod.POST,
                ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, parameters), HttpMethod.POST, parameters));

            log.LogId = responseObj.LogId;
        }

        /// <summary>
        /// Starts an import. The log is posted as a JSON body, while eid and the c flag (1 when
        /// cancelByOtherImport is set) are signed parameters. LogId, start time and save change
        /// type from the reply are copied onto log before the state is returned.
        /// </summary>
        public AsyncImportStateResult ImportAndSaveLogAsync(ImportJoinLog log, bool cancelByOtherImport = false)
        {
            var parameters = new[]{
                new KeyValuePair<string,string>("eid",log.EventId.ToString()),
                new KeyValuePair<string,string>("c",cancelByOtherImport ?"1" : "0")
            };

            var uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/EventV6/ImportJoinLog/ImportJoinAndSaveLogAsync.ashx?source=" + Application.AppKey), HttpMethod.POST,
                ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, parameters);

            string jsonContent = JsonConvert.SerializeObject(log);
            var result = ResponeHelper.GetResponseData<AsyncImportStateResult>(HttpHelper.PostUrlContent(uri, parameters, jsonContent));
            log.LogId = result.LogId;
            log.ImportStartTime = result.StartTime;
            log.SaveChangeType = result.SaveChangeType;
            return result;
        }

        /// <summary>
        /// Posts to the same import endpoint as ImportAndSaveLogAsync but with no JSON body; the
        /// existing logId and saveType say what to continue.
        /// </summary>
        public AsyncImportStateResult ContinueImport(long eid, long logId, bool cancelByOtherImport = false, int saveType = 0)
        {
            var parameters = new[]{
                new KeyValuePair<string,string>("eid",eid.ToString()),
                new KeyValuePair<string,string>("logId",logId.ToString()),
                new KeyValuePair<string,string>("c",cancelByOtherImport ?"1" : "0"),
                new KeyValuePair<string,string>("saveType",saveType.ToString())
            };

            return ResponeHelper.GetResponseData<AsyncImportStateResult>(HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/EventV6/ImportJoinLog/ImportJoinAndSaveLogAsync.ashx?source=" + Application.AppKey), HttpMethod.POST,
                ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, parameters), HttpMethod.POST, parameters));
        }

        /// <summary>
        /// Collects every log for the event in pages of 50 until a short page arrives. For example,
        /// 120 logs come back as 50, 50 and 20 (three requests); exactly 100 logs need a third,
        /// empty request before the loop stops.
        /// </summary>
        public override IList<ImportJoinLog> RefreshByEventId(long eventId)
        {
            List<ImportJoinLog> logs = new List<ImportJoinLog>();
            int pageSize = 50;
            int currentPageIndex = 1;

            while (true)
            {
                var items = GetList(eventId, currentPageIndex, pageSize);
                logs.AddRange(items);

                if (items.Count < pageSize)
                {
                    break;
                }

                currentPageIndex++;
            }

            return logs;
        }

        public List<ImportJoinLog> GetList(long eventId, int pageIndex = 1, int pageSize = 10)
        {
            var parameters = new[]{
                new KeyValuePair<string,string>("eid", eventId.ToString()),	
                new KeyValuePair<string,string>("pageindex", pageIndex.ToString()),
                new KeyValuePair<string,string>("pageSize", pageSize.ToString())
            };

            // The query string repeats the signed parameters with gzip=true added; only the List
            // member of the reply is returned.
            var uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(string.Format("/EventV6/ImportJoinLog/GetList.ashx?source={0}&eid={1}&pageindex={2}&pagesize={3}&gzip=true",
                Application.AppKey, eventId, pageIndex, pageSize)), HttpMethod.GET,
                ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, parameters);

            var responseObj = ResponeHelper.GetResponseData<Entity.LibListReturn<ImportJoinLog>>(HttpHelper.GetUrlContent(uri, HttpMethod.GET, parameters));
            return responseObj.List;
        }

        /// <summary>
        /// Reads the current state of the import identified by logId, with both ids in the query
        /// string and in the signed parameters.
        /// </summary>
        public AsyncImportStateResult GetAsyncImportStateResult(long eid, long logId)
        {
            var parameters = new[]{
                new KeyValuePair<string,string>("eid", eid.ToString()),	
                new KeyValuePair<string,string>("logId", logId.ToString())
            };

            var uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(string.Format("/EventV6/ImportJoinLog/GetAsyncImportStateResult.ashx?source={0}&eid={1}&logid={2}&gzip=true",
                Application.AppKey, eid, logId)), HttpMethod.GET,
                ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, parameters);

            return ResponeHelper.GetResponseData<AsyncImportStateResult>(HttpHelper.GetUrlContent(uri, HttpMethod.GET, parameters));
        }
    }
}
