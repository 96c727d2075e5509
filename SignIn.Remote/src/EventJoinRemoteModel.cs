/*
 * Handles every server call the sign-in client makes about event attendees ("joins"): saving one,
 * deleting, importing, quick lookups, paged and incremental downloads, batch field edits, chunked
 * uploads of joins, scan logs and contacts, marking offline payment, and a backup task that is
 * started and then polled. Most calls build a list of form pairs and sign the URL with the current
 * user's OAuth token pair. For the spot-online user some calls instead add sid and an MD5 `enc`
 * value. Replies are parsed as a JSON envelope whose success flag decides between reading `data`
 * and throwing with the server's error text. Downloaded lists pass through RemoveUuidRepeatJoins
 * and are then handed to the image download manager, and long uploads are sliced into chunks that
 * report progress through ShowProgress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Constants;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Framework.Resource;
using SignIn.Remote.Interface;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Reflection;
namespace SignIn.Remote
{
    /// <summary>
    /// Stateless apart from the two constants: each call reads the current user, event and spot
    /// from ApplicationFramework when it needs them, so the same instance can serve any event.
    /// </summary>
    public class EventJoinRemoteModel : BaseRemoteModel<CLEventUserJoin>, IEventJoinRemoteModel
    {
        /// <summary>
        /// Pseudo-field that GetUpdateString appends to every record it builds.
        /// GetFieldValueSerializeString always writes it as true, and it stays a top-level member
        /// instead of going under ExtraFields, so each record sent by BatchEditJoinsByFields
        /// carries this marker.
        /// </summary>
        private const string BatchEditFlag = "IsFromSignInPcBatchEdit";
        /// <summary>
        /// Chunk size for the three upload loops, separate from DefaultDownloadPageSize used for
        /// downloads; e.g. 1,201 joins are sent as posts of 500, 500 and 201.
        /// </summary>
        const int defaultPageSize = 500;
        protected override string SaveUrl
        {
            get
            {
                // Used by AddOrUpdate only on the OAuth path; the spot-online branch there writes
                // the same handler path out in full with its own query string.
                return "/event/AddEventUserJoinsHandler.ashx";
            }
        }

        #region 新增与修改相关
        /************************
         *               
         * 新增或修改参会者   
         * 默认为添加
         * 存在参会者表示修改
         ***********************/
        public void AddOrUpdate(CLEventUserJoin join)
        {
            // A join without a sign-in code gets a new one before serialization, so the code
            // travels inside the JoinUser JSON; the server's reply then overwrites it through
            // MergeRemoteJoinToLocal.
            if (string.IsNullOrEmpty(join.SignInCode))
            {
                join.SignInCode = SignInCodeGenerator.Default.GenerateNew();
            }
            // These pairs form the POST body, and on the OAuth path they are also passed to
            // BuildServiceCallUri so the signature is computed over them.
            var param = new KeyValuePair<string, string>[]
            {
                new KeyValuePair<string, string>("eid",join.EventId.ToString()),
                new KeyValuePair<string, string>("JoinUser",JsonConvert.SerializeObject(join)),
            };

            Uri uri;
            // Spot-online users get a URL that is not OAuth-signed; enc is the MD5 of the sum eid
            // + sid followed by SmsPriKey, e.g. eid 100 and sid 7 hash the text "107" followed by
            // the key. sid and eid come from the active spot and current event, not from the join.
            if (ApplicationFramework.CurrentUser.UserId == Builtin.SpotOnlineUserId)
            {
                long sid = ApplicationFramework.ActivedSpot.SpotId;
                long eid = ApplicationFramework.CurrentEvent.EventId;
                uri = OAuthBase.BuildUri(string.Format("/event/AddEventUserJoinsHandler.ashx?source={0}&sid={1}&eid={2}&gzip=true&enc={3}", Builtin.Application.AppKey, sid, eid,
                                                   Security.GetMd5(string.Format("{0}{1}", eid + sid, Builtin.Application.SmsPriKey))));
            }
            else
            {
                uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(this.SaveUrl + "?source=" + Builtin.Application.AppKey), HttpMethod.POST, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, param);
            }

            // The reply must be JSON with a boolean success member; JObject.Parse throws on
            // anything else.
            var result = HttpHelper.GetUrlContent(uri, HttpMethod.POST, param);
            JObject response = JObject.Parse(result);
            // A successful envelope can still be a refusal. data equal to true means the user
            // already exists (mobile may repeat), and false means a test event allows only five
            // attendees. 91, 92 and 93 report a repeated sign-in code, tracking code or ID card
            // number. Each case throws with the localized message, and any other data is taken as
            // the saved join.
            if (response["success"].Value<bool>())
            {
                if (response["data"].ToString().ToLower() == "true")
                {
                    throw new Exception(SR.GetResource("用户已存在(手机号可能重复)"));
                }
                if (response["data"].ToString().ToLower() == "false")
                {
                    throw new Exception(SR.GetResource("测试会议只能添加5个参会用户"));
                }
                if (response["data"].ToString().ToLower() == "91")
                {
                    throw new Exception(SR.GetResource("用户已存在(签到码可能重复)"));
                }
                if (response["data"].ToString().ToLower() == "92")
                {
                    throw new Exception(SR.GetResource("用户已存在(跟踪码可能重复)"));
                }
                if (response[RemoteResultDataKey].ToString().ToLower() == "93")
                {
                    throw new Exception(SR.GetResource("用户已存在(身份证号可能重复)"));
                }
                

                // The returned join supplies the server's id, version and sign-in code, which are
                // copied onto the caller's object so it stays in step with the server.
                var returnJoin = JsonConvert.DeserializeObject<CLEventUserJoin>(response["data"].ToString());
                MergeRemoteJoinToLocal(returnJoin, join);
            }
            else
            {
                // On failure data is expected to be an object with an error string, which becomes
                // the exception message.
                throw new Exception(response["data"]["error"].Value<string>());
            }
        }

        /// <summary>
        /// Copies server-assigned state onto the local join. JoinId is copied only while the local
        /// id is unset (zero or negative), __v and SignInCode are always copied, and NeedUpload is
        /// cleared. A null on either side makes it a no-op.
        /// </summary>
        private void MergeRemoteJoinToLocal(CLEventUserJoin remoteJoin, CLEventUserJoin localJoin)
        {
            if (remoteJoin != null && localJoin != null)
            {
                if (localJoin.JoinId <= 0)
                {
                    localJoin.JoinId = remoteJoin.JoinId;
                }
                localJoin.NeedUpload = false;
                localJoin.__v = remoteJoin.__v;
                localJoin.SignInCode = remoteJoin.SignInCode;
            }
        }
        #endregion

        #region 删除相关
        /************************
         *               
         * 删除参会者         
         ***********************/
        public bool Delete(CLEventUserJoin join)
        {
            // Goes through BatchDelete with a one-element array; true only when the returned count
            // is exactly 1.
            return BatchDelete(new[] { join }) == 1;
        }

        /// <summary>
        /// Null or empty input returns 0 with no request. The event id is taken from the first join
        /// only, so every join passed in is expected to belong to that event.
        /// </summary>
        public int BatchDelete(IList<CLEventUserJoin> joins)
        {
            if (joins == null || joins.Count < 1)
            {
                return 0;
            }
            var ids = joins.Select(t => t.JoinId).ToList();
            var eid = joins[0].EventId;
            // Builds a comma list with a trailing comma that the next line strips; e.g. ids 3, 8,
            // 12 give "3,8,12," and then "3,8,12". The list is non-empty here, so Remove never
            // gets a negative index.
            var idstr = ids.Aggregate("", (current, id) => current + (id + ","));
            idstr = idstr.Remove(idstr.Length - 1);
            var param = new[]
                {
                    new KeyValuePair<string, string>("eid", eid.ToString()),
                    new KeyValuePair<string, string>("sids", idstr)
                };
            // Sent as the "sids" form field, signed with the current user's token pair.
            var callUri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(string.Format("/event/DeleteEventUserJoinHandler.ashx")), HttpMethod.POST, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, param);
            var json = HttpHelper.GetUrlContent(callUri, HttpMethod.POST, param);

            JObject result = JObject.Parse(json);
            if (result["success"].Value<bool>())
            {
                // The count returned is the number of ids sent, not a number reported by the
                // server; a repeated id is counted each time.
                return ids.Count;
            }
            throw new SignInBaseException(result["data"]["error"].Value<string>());
        }
        #endregion

        #region 导入参会者相关
        /************************
         *               
         * 导入参会者 
         ***********************/
        public void ImportJoins(IList<CLEventUserJoin> joins)
        {
            // An empty list returns without a request; joins itself must not be null. The event id
            // comes from the first join.
            if (joins.Count > 0)
            {
                // Only eid and gzip are passed to BuildServiceCallUri; the join JSON goes
                // separately as the request body through PostUrlContent.
                var param = new[]
                {
                    new KeyValuePair<string, string>("eid", joins[0].EventId.ToString()),
                    new KeyValuePair<string, string>("gzip", "true")
                };
                var callUri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(string.Format("/event/UploadClientNewUsersHandler.ashx")), HttpMethod.POST, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, param);
                // Null-valued properties are omitted from each serialized join.
                var joinStr = JsonConvert.SerializeObject(joins, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

                var result = JObject.Parse(HttpHelper.PostUrlContent(callUri, param, joinStr));
                if (!result["success"].Value<bool>())
                {
                    throw new SignInBaseException(result["data"]["error"].Value<string>());
                }
            }
        }
        #endregion

        #region 获取参会者相关
        /************************
         * 
         * 快速查询参会者数据
         * 根据关键字类型、关键字与活动编号查询
         * 
         * ************************/
        private IList<CLEventUserJoin> QuickSearchJoins(long eventId, string keywords, string keytype)
        {
            // Shared by the four lookup methods below. keytype is one of the SearchKeyTypes values
            // and picks which field the server matches keywords against, and the signed GET
            // returns every matching join.
            var param = new[]
            {
                new KeyValuePair<string, string>("eid",eventId.ToString()),
                new KeyValuePair<string, string>("keytype",keytype),
                new KeyValuePair<string, string>("keywords",keywords)
            };

            var callUri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(string.Format("/EventV5/EventJoin/QuickSearchEventJoins.ashx")), HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, param);
            var json = HttpHelper.GetUrlContent(callUri, HttpMethod.GET, param);

            JObject result = JObject.Parse(json);
            // Success yields the deserialized list, possibly empty; failure throws with the
            // server's error text.
            if (result[RemoteResultSuccessKey].Value<bool>())
            {
                return JsonConvert.DeserializeObject<List<CLEventUserJoin>>(result[RemoteResultDataKey].ToString());
            }
            throw new SignInBaseException(result[RemoteResultDataKey][RemoteResultErrorKey].Value<string>());
        }

        /************************
         * 
         * 根据跟踪码查询参会者数据 
         * 根据会议编号与跟踪码查询
         * 
         * ************************/
        public CLEventUserJoin GetEventJoinByTrackingCode(long eventId, string trackingCode)
        {
            // When several joins share the tracking code only the first is returned; no match, or
            // a null list, gives null.
            var joins = QuickSearchJoins(eventId, trackingCode, SearchKeyTypes.TrackingCode);
            if (joins != null && joins.Any())
            {
                return joins[0];
            }
            return null;
        }

        /************************
         * 
         * 根据身份证号码查询参会者数据 
         * 根据会议编号与身份证号码查询
         * 
         * ************************/
        public CLEventUserJoin GetEventJoinsByIdCardNo(long eventId, string idCardNo)
        {
            // Same first-match rule as the tracking code lookup: null when nothing matches.
            var joins = QuickSearchJoins(eventId, idCardNo, SearchKeyTypes.IdCardNo);
            if (joins != null && joins.Any())
            {
                return joins[0];
            }
            return null;
        }

        /************************
         * 
         * 根据手机号查询参会者数据 
         * 根据会议编号与手机号查询
         * 
         * ************************/
        public IList<CLEventUserJoin> GetEventJoinsByMobile(long eventId, string mobile)
        {
            // A mobile number can match several joins, so the whole list is returned as received.
            return QuickSearchJoins(eventId, mobile, SearchKeyTypes.Mobile);
        }

        /************************
         * 
         * 根据姓名拼音查询参会者数据 
         * 根据会议编号与姓名拼音查询
         * 
         * ************************/
        public IList<CLEventUserJoin> GetEventJoinsByNamePy(long eventId, string nameOrPy)
        {
            // Returns every join whose name or pinyin matches, as the server orders them.
            return QuickSearchJoins(eventId, nameOrPy, SearchKeyTypes.NameOrPy);
        }

        /************************
         * 
         * 根据会议Id获取所有参会者信息
         ***********************/
        public IList<CLEventUserJoin> GetEventAllJoins(long eventId)
        {
            // Same as RefreshEventJoins, so one call is capped at Builtin.DefaultMaxDownloadSize
            // joins and also starts the image downloads.
            return RefreshEventJoins(eventId);
        }

        /// <summary>
        /// Fetches one page together with the server's total. When joinIds is given, the ids are
        /// sent as a comma list so the server limits the page to them. Spot-online users add sid
        /// and the MD5 enc pair and the URL stays unsigned; other users get an OAuth-signed URL
        /// over the same pairs. The page passes through RemoveUuidRepeatJoins, so it can hold fewer
        /// joins than the server sent.
        /// </summary>
        private PagerDto<CLEventUserJoin> GetRemotePagedEventJoins(long eventId, int pageIndex, int pageSize, IList<string> joinIds = null)
        {
            List<KeyValuePair<string, string>> param = new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>("eid",eventId.ToString()),
                    new KeyValuePair<string, string>("gzip","true"),
                    new KeyValuePair<string, string>("pagesize", pageSize.ToString()),
                    new KeyValuePair<string, string>("pageindex", pageIndex.ToString()),
                    new KeyValuePair<string, string>("source",Builtin.Application.AppKey)
                };

            if (joinIds!=null && joinIds.Any())
            {
                param.Add(new KeyValuePair<string, string>("joinIds", string.Join(",", joinIds.ToArray())));
            }
            

            Uri uri = null;
            string getMethodUrl = string.Format("/EventV6/EventJoin/GetPagedEventAllJoinsHandler.ashx");
            // The two checks on the same condition must stay in this order: sid and enc have to be
            // in param before the request goes out, and for other users param is what gets signed.
            if (ApplicationFramework.CurrentUser.UserId == Builtin.SpotOnlineUserId)
            {
                long sid = ApplicationFramework.ActivedSpot.SpotId;
                param.Add(new KeyValuePair<string, string>("sid",sid.ToString()));
                param.Add(new KeyValuePair<string, string>("enc",Security.GetMd5(string.Format("{0}{1}", eventId + sid, Builtin.Application.SmsPriKey))));
            }
            uri = OAuthBase.BuildUri(getMethodUrl);
            if (ApplicationFramework.CurrentUser.UserId != Builtin.SpotOnlineUserId)
            {
                uri = OAuthBase.BuildServiceCallUri(uri,HttpMethod.POST,ApplicationFramework.CurrentUser.AccessToken,ApplicationFramework.CurrentUser.AccessTokenSecret,param.ToArray());
            }

            string result = HttpHelper.GetUrlContent(uri, HttpMethod.POST, param.ToArray());
            // Both helpers read the same raw reply; deduplication happens before the pager is
            // built, while the total stays as the server reported it.
            var joins = ResponeHelper.GetResponseData<List<CLEventUserJoin>>(result);
            joins = RemoveUuidRepeatJoins(joins);
            var  total = ResponeHelper.GetResponseTotal(result);
            return new PagerDto<CLEventUserJoin> ( joins, pageIndex, pageSize, total);
        }

        /// <summary>
        /// Keeps one join per uuid. When any uuid repeats, the repeated values are logged and the
        /// list is rebuilt: first every join whose uuid is unique, then for each repeated uuid the
        /// copy with the latest UpdateTime. E.g. [A(x), B(y), C(x, newer)] becomes [B, C]. Without
        /// repeats a copy in original order comes back, and null input returns null. On equal
        /// UpdateTime the earlier copy wins, since OrderByDescending is stable.
        /// </summary>
        private List<CLEventUserJoin> RemoveUuidRepeatJoins(List<CLEventUserJoin> joins)
        {
            if (joins == null)
            {
                return null;
            }
            // Works on a copy, so the caller's list is never reordered or cleared.
            List<CLEventUserJoin> result = new List<CLEventUserJoin>(joins);
            var repeatJoinsGroups = result.GroupBy(t => t.uuid).Where(t => t.Count() > 1).ToList();
            if (repeatJoinsGroups.Any())
            {
                Logger.Info(SR.GetResource("下载的数据出现uuid重复的情况，重复uuid：") + string.Join(",", repeatJoinsGroups.Select(t=>t.Key).ToArray()));
                var singleJoinsGroups = result.GroupBy(t => t.uuid).Where(t => t.Count() == 1).ToList();
                result.Clear();
                foreach (var singleJoinGroup in singleJoinsGroups)
                {
                    result.AddRange(singleJoinGroup.ToList());
                }

                foreach (var repeatJoinsGroup in repeatJoinsGroups)
                {
                    //只取最新修改的那个。
                    var localJoin = repeatJoinsGroup.OrderByDescending(t => t.UpdateTime).FirstOrDefault();
                    if (localJoin != null)
                    {
                        result.Add(localJoin);
                    }
                }
            }
            return result;
        }

        public IList<CLEventUserJoin> RefreshEventJoinsByIds(long eventId, IList<string> joinIds)
        {
            // The ids are sent with every page request of the loop; Builtin.DefaultPageStartIndex
            // is passed in the big-page slot.
            return InnerRefreshEventJoins(eventId, Builtin.DefaultPageStartIndex, joinIds);
        }

        public IList<CLEventUserJoin> RefreshEventJoins(long eventId)
        {
            // Full refresh starting at big page 1.
            return BigRefreshEventJoins(eventId,1);
        }

        /// <summary>
        /// A big page is Builtin.DefaultMaxDownloadSize joins, so a caller can resume after a
        /// failure by passing the big page that failed, without downloading the earlier ones again.
        /// </summary>
        public IList<CLEventUserJoin> BigRefreshEventJoins(long eventId, int startBigPageIndex = 1)
        {
            return InnerRefreshEventJoins(eventId, startBigPageIndex, null);
        }

        /// <summary>
        /// Requests pages of DefaultDownloadPageSize until a short page marks the end or
        /// Builtin.DefaultMaxDownloadSize joins have been collected, so one call covers at most one
        /// big page.
        /// </summary>
        private IList<CLEventUserJoin> InnerRefreshEventJoins(long eventId, int startPageIndex, IList<string> joinIds = null)
        {
            List<CLEventUserJoin> joins = new List<CLEventUserJoin>();
            // Maps the big page to its first small page; e.g. if the max were 5000 and the page
            // size 500, big page 3 would start at DefaultPageStartIndex + 2 * 10.
            int pageIndex = Builtin.DefaultPageStartIndex + ( startPageIndex - 1) *( Builtin.DefaultMaxDownloadSize / EventJoinRemoteModel.DefaultDownloadPageSize) ;//当大包下载失败时，可以重试
            while (true)
            {
                var pagedJoins = GetRemotePagedEventJoins(eventId, pageIndex, DefaultDownloadPageSize, joinIds);
                // A null page counts as empty, which ends the loop at the check below.
                int joinCount = pagedJoins != null ? pagedJoins.Data.Count : 0;
                if (joinCount > 0)
                {
                    joins.AddRange( pagedJoins.Data);
                }
                // The shown count adds the joins of earlier big pages, so a resumed download
                // reports its total across the event; e.g. resuming at big page 2 with 300 fetched
                // shows DefaultMaxDownloadSize + 300.
                ShowProgress(0, string.Format(SR.GetResource("成功下载{0}条参会者数据..."), joins.Count + (startPageIndex -1  ) * Builtin.DefaultMaxDownloadSize), true);
                // A page shorter than the page size is taken as the last; a full final page costs
                // one more request that comes back empty.
                if (joins.Count >= Builtin.DefaultMaxDownloadSize || joinCount < DefaultDownloadPageSize)
                {
                    break;
                }
                pageIndex++;
            }
            // Deduplicates again across pages, since each page only removed repeats within itself.
            joins = RemoveUuidRepeatJoins(joins);
            if (joins.Any())
            {
                // Image and sign-image downloads are started only when something was fetched.
                EventDownloadImageRemoteManager.Instance.DownloadJoinImages(joins);
                EventDownloadImageRemoteManager.Instance.StartDownLoadJoinSignImages(joins);
            }
            return joins;
        }

        /// <summary>
        /// One page for callers that do their own paging; Total is the server's count for the whole
        /// event, and the page's images are queued the same way as in the full refresh.
        /// </summary>
        public PagerDto<CLEventUserJoin> RefreshByPage(long eventId, int pageIndex, int pageSize)
        {

            var result = GetRemotePagedEventJoins(eventId, pageIndex, pageSize);
            if ( result != null && result.Data != null && result.Data.Any())
            {
                EventDownloadImageRemoteManager.Instance.DownloadJoinImages(result.Data);
                EventDownloadImageRemoteManager.Instance.StartDownLoadJoinSignImages(result.Data);
            }
            return result;
        }
        #endregion

        #region 批量编辑相关
        /// <summary>
        /// Sets one field to one value on many joins through the batch edit handler, sending
        /// Builtin.ImportUploadBatchSize ids per request. Repeated join ids are collapsed first,
        /// and with no ids it returns true without a request. A failing chunk throws, and the
        /// chunks before it have already been applied on the server.
        /// </summary>
        public bool BatchEdit(IList<CLEventUserJoin> joins, CLEventUserJoinField field, string value)
        {
            List<string> ids = joins.Select(t => t.JoinId.ToString()).Distinct().ToList();
            if (ids.Count <= 0)
            {
                return true;
            }
            string canUploadValue = value;
            // Sign-in codes are sent upper-cased; every other field, and an empty value, is sent
            // as given.
            if (field.FieldName == "SignInCode" && !string.IsNullOrEmpty(value))
            {
                canUploadValue = value.ToUpper();
            }
            // Ceiling division; e.g. 250 ids with a batch size of 100 give 2 + 1 = 3 requests of
            // 100, 100 and 50.
            int times = ids.Count / Builtin.ImportUploadBatchSize + (ids.Count % Builtin.ImportUploadBatchSize > 0 ? 1 : 0);
            // The event id is taken from the first join for every chunk.
            long eid = joins[0].EventId;
            for (int i = 0; i < times; i++)
            {
                IEnumerable<string> piIds = ids.Skip(i * Builtin.ImportUploadBatchSize).Take(Builtin.ImportUploadBatchSize);
                var param = new[]
                {
                    new KeyValuePair<string, string>("eid", eid.ToString()),
                    new KeyValuePair<string, string>("field", field.FieldName),
                    new KeyValuePair<string, string>("value", canUploadValue),
                    new KeyValuePair<string, string>("ids", string.Join(",",piIds.ToArray()))
                };
                var callUri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(string.Format("/event/BatchEditEventUserJoinHandler.ashx")), HttpMethod.POST, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, param);
                var json = HttpHelper.GetUrlContent(callUri, HttpMethod.POST, param);

                JObject result = JObject.Parse(json);
                if (!result["success"].Value<bool>())
                {
                    throw new SignInBaseException(result["data"]["error"].Value<string>());
                }
            }
            return true;
        }
        #endregion

        #region 参会者通过字段编辑相关
        /// <summary>
        /// Sends chosen fields of many joins through the scan-log upload handler, with every other
        /// upload list empty. The URL carries the source key but no OAuth signature. With editLocal
        /// the edited joins are downloaded again by id and matched back by uuid, so each local
        /// object takes the server's id, version and sign-in code. No joins or no fields means no
        /// request.
        /// </summary>
        public void BatchEditJoinsByFields(long eventId, IList<CLEventUserJoin> joins, IList<CLEventUserJoinField> fields, bool editLocal= false)
        {
            string joinStr = GetUpdateString(joins, fields);
            if (!string.IsNullOrEmpty(joinStr))
            {
                KeyValuePair<string, string>[] param = new[]
                {                    
                    new KeyValuePair<string, string>("eid", eventId.ToString()), 
                    new KeyValuePair<string,string>("scanlogs", "[]"),
                    new KeyValuePair<string,string>("joins", joinStr),
                    new KeyValuePair<string,string>("qrcode", "[]"),
                    new KeyValuePair<string,string>("contacts", "[]"),
                    new KeyValuePair<string,string>("newspot", "1")
                };
                string result = HttpHelper.GetUrlContent(OAuthBase.BuildUri("/event/signIn/UploadClientScanLogHandler.ashx?source=" + Builtin.Application.AppKey), HttpMethod.POST, param);
                JObject json;
                // An unparseable reply becomes the exception message as raw text, and a failed
                // envelope reports data as text.
                if (result.TryParse(out json))
                {
                    if (!json["success"].Value<bool>())
                    {
                        throw new SignInBaseException(json["data"].ToString());
                    }
                    if (editLocal)
                    {
                        // This refetch also starts image downloads for the joins it returns.
                        IList<CLEventUserJoin> remoteJoins = RefreshEventJoinsByIds(eventId, joins.Select(t => t.JoinId.ToString()).ToList());
                        if (remoteJoins.Any())
                        {
                            foreach (var join in joins)
                            {
                                // Matched by uuid rather than JoinId; a join with no counterpart
                                // in the download is left unchanged.
                                var remoteJoin = remoteJoins.FirstOrDefault(t => t.uuid == join.uuid);
                                if (remoteJoin != null)
                                {
                                    MergeRemoteJoinToLocal(remoteJoin, join);
                                }
                            }
                        }
                    }
                }
                else
                {
                    throw new SignInBaseException(result);
                }
            }
        }

        /// <summary>
        /// Builds a JSON array by hand with one object per join. Ordinary fields and the
        /// BatchEditFlag become top-level members and extra fields are nested under ExtraFields,
        /// followed by JoinId and uuid. E.g. a plain field F = a and an extra field E = b give
        /// {"F":"a","IsFromSignInPcBatchEdit":true,"ExtraFields":{"E":"b"},"JoinId":5,"uuid":"u1"}.
        /// Trailing commas are trimmed with builder.Length--.
        /// </summary>
        private string GetUpdateString(IList<CLEventUserJoin> joins, IList<CLEventUserJoinField> fields)
        {
            if ((joins == null || joins.Count <= 0) || (fields == null || fields.Count <= 0))
            {
                return "";
            }

            // A copy, so adding the flag leaves the caller's field list as it was.
            List<CLEventUserJoinField> tmpFields = fields.ToList();
            tmpFields.Add(new CLEventUserJoinField { FieldName = BatchEditFlag, DisplayName = SR.GetResource("是否来源批量修改参会者字段接口"), FieldType = Common.Enums.HYEnum.EventCustomFieldType.Bool});
            var builder = new StringBuilder();
            builder.Append("[");

            foreach (var join in joins)
            {
                builder.Append("{");
                List<string> extJoins = new List<string>();
                foreach (var field in tmpFields)
                {
                    var strField = GetJoinFieldSerializeString(join, field);
                    // The flag is tested by name first, so it stays a top-level member whatever
                    // IsExtraField reports for it.
                    if (field.FieldName != BatchEditFlag && field.IsExtraField())
                    {
                        extJoins.Add(strField);
                    }
                    else
                    {
                        builder.Append(strField);
                        builder.Append(",");
                    }
                }
                if (extJoins.Any())
                {
                    builder.Append("\"ExtraFields\":{");
                    foreach (var strField in extJoins)
                    {
                        builder.Append(strField);
                        builder.Append(",");
                    }
                    // Drops the comma after the last extra field; extJoins is non-empty here, so
                    // there is always one to drop.
                    builder.Length--;
                    builder.Append("},");
                }
                builder.Append("\"JoinId\":" + join.JoinId);
                builder.Append(",\"uuid\":\"" + join.uuid + "\"");
                builder.Append("},");
            }
            // Drops the comma after the last object; the guard at the top ensures at least one
            // join was written.
            builder.Length--;
            builder.Append("]");
            return builder.ToString();
        }

        /// <summary>
        /// Returns one "name":value pair; the name is written as is, and the value text comes from
        /// GetFieldValueSerializeString.
        /// </summary>
        public string GetJoinFieldSerializeString(CLEventUserJoin join, CLEventUserJoinField field)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("\"" + field.FieldName + "\":");
            builder.Append(GetFieldValueSerializeString(join, field.FieldName));
            return builder.ToString();
        }

        /// <summary>
        /// Reads the value by reflection on CLEventUserJoin's public properties and formats it by
        /// declared type. Booleans come out lowercased (null as null), int and long as digits (null
        /// as 0), decimals as ToString (null as 0.0), dates quoted in round-trip "O" form, and
        /// enums cast to int. Anything else is quoted through ToString with no escaping. A name
        /// with no such property is read from join.ExtraFields, and a missing key gives "".
        /// </summary>
        public string GetFieldValueSerializeString(CLEventUserJoin join, string fieldName)
        {
            if (fieldName == BatchEditFlag)
            {
                // The flag is always true, whatever the join holds.
                return true.ToString().ToLower();
            }
            PropertyInfo fieldReflectPro = typeof(CLEventUserJoin).GetProperty(fieldName);
            if (fieldReflectPro != null)
            {
                Type propertyType = fieldReflectPro.PropertyType;
                object value = fieldReflectPro.GetValue(join, null);
                if (propertyType == typeof(bool) || propertyType == typeof(bool?))
                {
                    return value != null ? value.ToString().ToLower() : "null";
                }
                if (propertyType == typeof(int) || propertyType == typeof(int?)
                    || propertyType == typeof(long) || propertyType == typeof(long?))
                {
                    return value != null ? value.ToString().ToLower() : "0";
                }
                if (propertyType == typeof(decimal) || propertyType == typeof(decimal?))
                {
                    return value != null ? value.ToString().ToLower() : "0.0";
                }
                if (propertyType == typeof(DateTime) || propertyType == typeof(DateTime?))
                {
                    return string.Format("\"{0}\"", value != null ? ((DateTime)value).ToString("O") : "null");
                }
                if (propertyType.IsEnum)
                {
                    return ((int)value).ToString();
                }
                else
                {
                    return string.Format("\"{0}\"", value);
                }
            }
            else
            {
                // Names that are not properties are treated as custom fields stored in the
                // ExtraFields dictionary.
                return string.Format("\"{0}\"", join.ExtraFields.ContainsKey(fieldName) ? join.ExtraFields[fieldName] : "");
            }
        }

        /// <summary>
        /// Asks the server for a long per listed join id and returns them as a dictionary keyed by
        /// join id. The URL carries only the source key, with no OAuth signature. The data array is
        /// read as Key/Value pairs, so ToDictionary throws if the server repeats an id.
        /// </summary>
        public IDictionary<long, long> GetEventJoinVersions(long eventId, IList<long> joinIds)
        {
            KeyValuePair<string, string>[] param = new[]
            {
                new KeyValuePair<string, string>("eid", eventId.ToString()),
                new KeyValuePair<string, string>("ids", string.Join(",",joinIds.Select(t=>t.ToString()).ToArray()))
            };
            var callUri = OAuthBase.BuildUri(string.Format("/EventV5/EventJoin/GetEventJoinVersionsHandler.ashx?source=" + Builtin.Application.AppKey));
            var json = HttpHelper.GetUrlContent(callUri, HttpMethod.POST, param);

            JObject result;
            if (json.TryParse(out result))
            {
                if (result[RemoteResultSuccessKey].Value<bool>())
                {
                    return JsonConvert.DeserializeObject<List<KeyValuePair<long,long>>>(((JArray)result[RemoteResultDataKey]).ToString()).ToDictionary(t=>t.Key,t=>t.Value);
                }
                // A parsed failure throws with the error member's JSON text, and an unparseable
                // reply throws with the raw reply.
                throw new Exception(result[RemoteResultDataKey][RemoteResultErrorKey].ToString());
            }
            throw new SignInBaseException(json);
        }
        #endregion

        /// <summary>
        /// Downloads joins changed since lastUpdateTime, page by page, stopping at a short page or
        /// once Builtin.DefaultDiffMaxDownloadSize joins are collected, then deduplicates by uuid.
        /// The final ShowProgress(100) closes the progress display. Unlike the full refresh, the
        /// image downloads are started even for an empty result.
        /// </summary>
        public IList<CLEventUserJoin> RefreshEventJoinsByLastUpdateTime(long eventId, DateTime lastUpdateTime)
        {
            List<CLEventUserJoin> joins = new List<CLEventUserJoin>();
            int pageIndex = Builtin.DefaultPageStartIndex;
            while (true)
            {
                var pagedJoins = GetPagedEventJoinsByLastUpdateTime(eventId, lastUpdateTime, pageIndex, DefaultDownloadPageSize);
                // A page that failed comes back as an empty list, which ends the loop the same way
                // as reaching the last page.
                int joinCount = pagedJoins != null ? pagedJoins.Count : 0;
                if (joinCount > 0)
                {
                    joins.AddRange(pagedJoins);
                }
                ShowProgress(0, string.Format(SR.GetResource("[后台]成功下载{0}条参会者数据..."), joins.Count), false);
                if (joins.Count >= Builtin.DefaultDiffMaxDownloadSize || joinCount < DefaultDownloadPageSize)
                {
                    break;
                }
                pageIndex++;
            }
            joins = RemoveUuidRepeatJoins(joins);
            EventDownloadImageRemoteManager.Instance.DownloadJoinImages(joins);
            EventDownloadImageRemoteManager.Instance.StartDownLoadJoinSignImages(joins);
            ShowProgress(100, "", true);
            return joins;
        }

        private IList<CLEventUserJoin> GetPagedEventJoinsByLastUpdateTime(long eventId, DateTime lastUpdateTime, int pageIndex, int pageSize)
        {
            // Times earlier than DefaultMinDateTime are raised to it, so an unset time still gives
            // a usable lower bound; the server gets the time as .NET ticks (100-nanosecond units).
            lastUpdateTime = lastUpdateTime < Builtin.DefaultValueConstants.DefaultMinDateTime ? Builtin.DefaultValueConstants.DefaultMinDateTime : lastUpdateTime;
            long canCompareTime = lastUpdateTime.Ticks;
            var param = new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>("eid",eventId.ToString()),
                    new KeyValuePair<string, string>("gzip", "true"),
                    new KeyValuePair<string, string>("pagesize", pageSize.ToString()),
                    new KeyValuePair<string, string>("pageid", pageIndex.ToString()),
                    new KeyValuePair<string, string>("updatetime", canCompareTime.ToString())
                };
            Uri uri = null;
            // Spot-online users get every value inlined in the query string along with the MD5 enc
            // pair. Others get an OAuth-signed URL over param, whose page key is pageid rather
            // than the pageindex of the full download. In both cases the GET is sent with no form
            // pairs.
            if (ApplicationFramework.CurrentUser.UserId == Builtin.SpotOnlineUserId)
            {
                long sid = ApplicationFramework.ActivedSpot.SpotId;
                uri = OAuthBase.BuildUri(string.Format("/EventV5/EventJoin/GetChangeEventJoins.ashx?source={5}&sid={6}&pagesize={0}&pageid={1}&eid={2}&gzip=true&enc={3}&updatetime={4}", pageSize, pageIndex, eventId,
                                                       Security.GetMd5(string.Format("{0}{1}", eventId + sid, Builtin.Application.SmsPriKey)), canCompareTime, Builtin.Application.AppKey, sid));
            }
            else
            {
                uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(string.Format("/EventV5/EventJoin/GetChangeEventJoins.ashx")), HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, param.ToArray());
            }
            var json = HttpHelper.GetUrlContent(uri, HttpMethod.GET);
            JObject result;
            // Any parse failure or unsuccessful reply returns an empty list instead of throwing.
            if (json.TryParse(out result))
            {
                if (result["success"].Value<bool>())
                {
                    return JsonConvert.DeserializeObject<List<CLEventUserJoin>>(((JArray)result["data"]).ToString());
                }
            }
            return new List<CLEventUserJoin>();
        }

        /// <summary>
        /// Clears the sign-in codes of the given joins on the server; an empty id list makes no
        /// request, and a failure throws with the server's error text.
        /// </summary>
        public void CancelJoinSignInCode(long eventId, IList<long> joinIds)
        {
            string idStr = string.Join(",", joinIds.Select(t => t.ToString()).ToArray());
            if (string.IsNullOrEmpty(idStr))
            {
                return;
            }
            var param = new[]
            {
                new KeyValuePair<string, string>("eid", eventId.ToString()),
                new KeyValuePair<string, string>("ids", idStr)
            };
            var callUri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(string.Format("/EventV5/EventJoin/CancelSignInCodeHandler.ashx")), HttpMethod.POST, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, param);
            var json = HttpHelper.GetUrlContent(callUri, HttpMethod.POST, param);

            JObject result = JObject.Parse(json);
            if (!result[RemoteResultSuccessKey].Value<bool>())
            {
                throw new Exception(result[RemoteResultDataKey][RemoteResultErrorKey].Value<string>());
            }
        }
        #region 参会者数据上传与备份相关
        /// <summary>
        /// One post to the scan-log upload handler with joins, scan logs and contacts as JSON
        /// arrays, any empty one sent as []; qrcode is always [] and newspot 1. The URL carries the
        /// source key but no OAuth signature. A failed envelope throws with data.error when data is
        /// an object, otherwise with data itself, and an unparseable reply throws with the raw
        /// text.
        /// </summary>
        private void DoUploadData(long eid, string joinStr, string logStr, string contactStr)
        {
            var param = new[]
                {
                    new KeyValuePair<string, string>("eid", eid.ToString()),
                    new KeyValuePair<string,string>("scanlogs", string.IsNullOrEmpty(logStr)?"[]":logStr),
                    new KeyValuePair<string,string>("joins", string.IsNullOrEmpty(joinStr)?"[]":joinStr),
                    new KeyValuePair<string,string>("qrcode", "[]"),
                    new KeyValuePair<string,string>("contacts", string.IsNullOrEmpty(contactStr)?"[]":contactStr),
                    new KeyValuePair<string,string>("newspot", "1")
                };
            string result = HttpHelper.GetUrlContent(OAuthBase.BuildUri("/event/signIn/UploadClientScanLogHandler.ashx?source=" + Builtin.Application.AppKey), HttpMethod.POST, param);
            JObject json;
            if (result.TryParse(out json))
            {
                if (!json["success"].Value<bool>())
                {
                    if (json["data"] is JObject)
                    {
                        throw new SignInBaseException(json["data"]["error"].Value<string>());
                    }
                    else
                    {
                        throw new SignInBaseException(json["data"].Value<string>());
                    }
                }
            }
            else
            {
                throw new SignInBaseException(result);
            }
        }

        /// <summary>
        /// Sends joins in chunks of defaultPageSize, one DoUploadData call per chunk with the other
        /// lists empty. Null or empty input sends nothing.
        /// </summary>
        private void UploadEventJoins(long eid, IList<CLEventUserJoin> joins)
        {
            var joinArray = joins ?? new List<CLEventUserJoin>();
            if (joinArray.Any())
            {
                int times = joinArray.Count / defaultPageSize + (joinArray.Count % defaultPageSize > 0 ? 1 : 0);
                for (int i = 0; i < times; i++)
                {
                    var skipnums = i * defaultPageSize;
                    var joinStr = JsonConvert.SerializeObject(joinArray.Skip(skipnums).Take(defaultPageSize).ToList());
                    // Progress is the share sent before this chunk; e.g. 1,200 joins report 0, 41
                    // and 83 percent.
                    ShowProgress((int)((100f * skipnums) / (joinArray.Count)), SR.GetResource("正在上传参会者名单数据..."), true);
                    DoUploadData(eid, joinStr, "", "");
                }
            }
        }

        /// <summary>
        /// Chunks scan logs the same way, advancing by the number actually taken; a null or empty
        /// list gives zero passes and no request.
        /// </summary>
        private void UploadScanLogs(long eid, IList<CLScanLog> scanLogs)
        {
            var logArray = scanLogs ?? new List<CLScanLog>();
            var times = logArray.Count / defaultPageSize + (logArray.Count % defaultPageSize > 0 ? 1 : 0);
            if (times > 0)
            {
                int totalUploaded = 0;
                for (var i = 0; i < times; i++)
                {
                    var logs = logArray.Skip(totalUploaded).Take(defaultPageSize).ToList();
                    ShowProgress((int)((100f * totalUploaded) / (logArray.Count)), SR.GetResource("正在上传签到记录数据..."), true);
                    var logStr = JsonConvert.SerializeObject(logs);
                    DoUploadData(eid, "", logStr, "");
                    totalUploaded += logs.Count;
                }
            }
        }

        /// <summary>
        /// Chunks contacts the same way as joins; a null or empty list makes no request.
        /// </summary>
        private void UploadContacts(long eid, IList<CLJoinContact> contacts)
        {
            var contactArray = contacts ?? new List<CLJoinContact>();
            var times = contactArray.Count / defaultPageSize + (contactArray.Count % defaultPageSize > 0 ? 1 : 0);
            if (times > 0)
            {
                for (var i = 0; i < times; i++)
                {
                    var skipnums = i * defaultPageSize;
                    var contactStr = JsonConvert.SerializeObject(contactArray.Skip(skipnums).Take(defaultPageSize).ToList());
                    ShowProgress((int)((100f * skipnums) / (contactArray.Count)), SR.GetResource("正在上传联系人数据..."), true);
                    DoUploadData(eid, "", "", contactStr);
                }
            }
        }

        /// <summary>
        /// Uploads contacts, then joins, then scan logs, and always returns null. A failing chunk
        /// throws out of DoUploadData and stops everything after it, while earlier chunks are
        /// already stored.
        /// </summary>
        public IList<CLEventUserJoin> SyncEventData(long eventId, IList<CLEventUserJoin> joins, IList<CLScanLog> scanLogs, IList<CLJoinContact> contacts)
        {
            UploadContacts(eventId, contacts);
            UploadEventJoins(eventId, joins);
            UploadScanLogs(eventId, scanLogs);
            ShowProgress(100, "", true);
            return null;
        }

        /// <summary>
        /// Runs SyncEventData when any of the three lists has items, then uploads print card logs.
        /// A print-log failure is wrapped in UploadFailedException carrying those logs. A failure
        /// in the first stage passes through unchanged and skips the print logs.
        /// </summary>
        public void UploadEventData(long eventId, IList<CLEventUserJoin> joins, IList<CLScanLog> scanLogs, IList<CLJoinContact> contacts, IList<PrintCardLog> printCardLogs)
        {
            if ((joins != null && joins.Any()) || ((scanLogs != null && scanLogs.Any()) || (contacts != null && contacts.Any())))
            {
                SyncEventData(eventId, joins, scanLogs, contacts);
            }
            if (printCardLogs != null && printCardLogs.Any())
            {
                try
                {
                    var remote = new PrintCardLogRemoteModel();
                    remote.UploadPrintLogs(printCardLogs);
                }
                catch (Exception ex)
                {
                    throw new UploadFailedException(printCardLogs, "PrintCardLog", SR.GetResource("上传打印记录失败"), ex);
                }
            }
        }
        /// <summary>
        /// Marks a join's offline payment as complete with a remark; joinid and Remark are sent
        /// both in the query string and in the signed form pairs.
        /// </summary>
        public void SetJoinOfflinePayCompleted(long joinId,string remark)
        {
            var param = new[]
            {
                new KeyValuePair<string, string>("joinid", joinId.ToString()),
                new KeyValuePair<string, string>("Remark",remark)
            };
            var uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(string.Format("/EventV5/Order/SubmitOfflinePay.ashx?Remark={0}&joinid={1}", remark,joinId)), HttpMethod.POST, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, param);
            var json = HttpHelper.GetUrlContent(uri, HttpMethod.POST, param);

            JObject result;
            if (!json.TryParse(out result))
            {
                throw new SignInBaseException(json);
            }
            if (!result[RemoteResultSuccessKey].Value<bool>())
            {
                throw new SignInBaseException(result[RemoteResultDataKey][RemoteResultErrorKey].Value<string>());
            }
        }
        
        /// <summary>
        /// Starts a backup task on the server, then polls its status every 500 ms. It returns on
        /// Completed, throws with the task's error on Exception, and throws once the ten-minute
        /// StartupTimeoutSpan passes while the status is still Executing. A null status reply
        /// throws at once.
        /// </summary>
        public void BackupEventJoins(long eid)
        {
            BackupEventJoinsAsyncResult actionResult = new BackupEventJoinsAsyncResult { EventId = eid, StartupTimeoutSpan = TimeSpan.FromMinutes(10) };
            BackupEventJoinsAsync(actionResult);
            // The deadline is counted from after the start request returns, not from when the
            // method was called.
            DateTime expireDate = DateTime.Now.Add(actionResult.StartupTimeoutSpan);
            BackupEventJoinsAsyncResult result;
            while (true)
            {
                result = GetBackupEventJoinsAsyncResult(actionResult.TaskProcessId);
                if (result == null)
                {
                    throw new SignInBaseException(SR.GetResource("获取备份会议参会者任务执行进度失败！"));
                }
                if (result.TaskProcessStatus == TaskProcessStatus.Executing)
                {
                    if (expireDate > DateTime.Now)
                    {
                        System.Threading.Thread.Sleep(500);
                        continue;
                    }
                    throw new SignInBaseException(SR.GetResource("备份会议参会者执行超时！"));
                }
                if (result.TaskProcessStatus == TaskProcessStatus.Completed)
                {
                    return;
                }
                if (result.TaskProcessStatus == TaskProcessStatus.Exception)
                {
                    break;
                }
            }
            throw new SignInBaseException(SR.GetResource("备份会议参会者失败，错误：") + result.Exception);
        }
        /// <summary>
        /// The backup handlers answer with code (0 means success), message and data instead of the
        /// success envelope. Here data is the new task id, stored on actionResult for the polling
        /// loop in BackupEventJoins; an id of zero or less throws.
        /// </summary>
        public void BackupEventJoinsAsync(BackupEventJoinsAsyncResult actionResult)
        {
            var param = new[]
            {
                new KeyValuePair<string, string>("eventid", actionResult.EventId.ToString()),
                new KeyValuePair<string, string>("source", Builtin.Application.AppKey)
            };

            var callUri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(string.Format("/EventV6/EventJoin/BackupEventJoinAsync.ashx?eventid={0}&source={1}", actionResult.EventId, Builtin.Application.AppKey)), HttpMethod.POST, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, param);

            var json = HttpHelper.GetUrlContent(callUri, HttpMethod.POST, param);
            JObject result;
            if (!json.TryParse(out result))
            {
                throw new SignInBaseException(json);
            }
            if (result["code"].Value<long>() != 0)
            {
                throw new SignInBaseException(result["message"].Value<string>());
            }
            actionResult.TaskProcessId = result["data"].Value<long>();
            if (actionResult.TaskProcessId <= 0)
            {
                throw new SignInBaseException(SR.GetResource("备份失败，创建备份任务失败，返回的备份任务Id无效！"));
            }
        }

        /// <summary>
        /// Reads one status snapshot: data becomes a new BackupEventJoinsAsyncResult whose
        /// TaskProcessStatus and Exception drive the polling loop, and a nonzero code throws with
        /// the message.
        /// </summary>
        public BackupEventJoinsAsyncResult GetBackupEventJoinsAsyncResult(long taskId)
        {
            var param = new[]
            {
                new KeyValuePair<string, string>("taskid", taskId.ToString())
            };
            var callUri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(string.Format("/EventV6/EventJoin/IsCompleteBackupEventJoin.ashx?taskid={0}&source={1}", taskId, Builtin.Application.AppKey)), HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, param);
            var json = HttpHelper.GetUrlContent(callUri, HttpMethod.GET, param);
            JObject result;
            if (!json.TryParse(out result))
            {
                throw new SignInBaseException(json);
            }
            if (result["code"].Value<long>() != 0)
            {
                throw new SignInBaseException(result["message"].Value<string>());
            }
            return JsonConvert.DeserializeObject<BackupEventJoinsAsyncResult>(result["data"].ToString());
        }
        #endregion
    }
}
