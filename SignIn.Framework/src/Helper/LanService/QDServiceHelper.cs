/*
 * Static client for the LAN sign-in service. Each public method maps to one relative path.
 * Arguments travel as escaped query pairs (Get), as one serialized object body (Post), or as a
 * JSON object built from named values (PostWrapped). All three pass through Request, which fetches
 * the text with HttpHelper and reads it with JSONHelper. The base address is resolved on first use
 * and cached in one static field shared by every call. Methods wrapped in DataOf return only the
 * payload of a successful WarpedResponse; the others return the wrapper, so callers can still read
 * success and the message.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Entity.ChestCardDesign;
using SignIn.Entity.ExternalDevice;
using SignIn.Entity.SelfServiceMachine;
using SignIn.Framework.OAuth;

namespace SignIn.Framework.Helper.LanService
{
    /// <summary>
    /// 局域网服务(QDService)客户端：每个方法对应服务的一个地址，JSON 与服务端 WCF 的数据契约格式一致。
    /// A request that fails or cannot be read is logged and gives null (default).
    /// </summary>
    public sealed class QDServiceHelper
    {
        /// <summary>
        /// 默认服务地址（可由 appSettings LanServiceBaseUrl 或 SetServiceBaseUrl 指定）
        /// </summary>
        public const string DefaultServiceBaseUrl = "http://localhost:51885/qd/";

        /// <summary>
        /// Cached base address, shared by all callers. Null or empty means it has not been resolved
        /// yet.
        /// </summary>
        private static string _baseUrl;

        public static string GetServiceBaseUrl
        {
            get
            {
                if (string.IsNullOrEmpty(_baseUrl))
                {
                    // appSettings is read only while the cache is empty. After
                    // SetServiceBaseUrl(null), the next call reloads the configured value, so a
                    // configured address still wins over the constant.
                    var configured = ConfigurationManager.AppSettings["LanServiceBaseUrl"];
                    _baseUrl = string.IsNullOrEmpty(configured) ? DefaultServiceBaseUrl : configured;
                }
                return _baseUrl;
            }
        }

        /// <summary>
        /// Null or empty goes back to the default address.
        /// </summary>
        public static void SetServiceBaseUrl(string url)
        {
            _baseUrl = url;
        }

        #region 请求

        private static string BuildUrl(string partUrl)
        {
            // Joins the two parts with exactly one slash. For example, a base ending in "/qd/" and
            // the part "/event" give ".../qd/event".
            return GetServiceBaseUrl.TrimEnd('/') + "/" + partUrl.TrimStart('/');
        }

        private static KeyValuePair<string, string> QueryPair(string key, object value)
        {
            // Uses invariant culture so numbers and booleans look the same on every machine
            // locale. For example, true becomes "True", and an enum cast to int becomes its
            // number.
            return new KeyValuePair<string, string>(key, value == null ? null : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// GET with the non-empty pairs in the query string.
        /// </summary>
        private static T Get<T>(string partUrl, params KeyValuePair<string, string>[] pairs)
        {
            var url = BuildUrl(partUrl);
            // Drops pairs whose value is null or empty, so an empty deviceCode or inputFromType is
            // not sent at all. Zero still goes out as "0". Values are escaped, keys are not.
            var query = string.Join("&", pairs.Where(p => !string.IsNullOrEmpty(p.Value))
                .Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value)));
            // When every pair was dropped, no "?" is added.
            if (query.Length > 0) url += "?" + query;
            return Request<T>(url, HttpMethod.GET);
        }

        /// <summary>
        /// POST of one object as the JSON body (bare body style).
        /// </summary>
        private static T Post<T>(string partUrl, object body)
        {
            // The serialized object travels under the empty key; RESTClient uses the same empty
            // key to send a JSON body rather than a form field.
            return Request<T>(BuildUrl(partUrl), HttpMethod.POST, new KeyValuePair<string, string>("", JSONHelper.Serialize(body)));
        }

        /// <summary>
        /// POST of named parameters as one JSON object (wrapped body style).
        /// </summary>
        private static T PostWrapped<T>(string partUrl, params KeyValuePair<string, object>[] parameters)
        {
            // Builds the JSON by hand. For example, uuid "a" and a null faceCutImage give
            // {"uuid":<serialized "a">,"faceCutImage":null}. Keys are not escaped, and no
            // parameters at all give "{}".
            var json = "{" + string.Join(",", parameters.Select(p => "\"" + p.Key + "\":" + (p.Value == null ? "null" : JSONHelper.Serialize(p.Value)))) + "}";
            return Request<T>(BuildUrl(partUrl), HttpMethod.POST, new KeyValuePair<string, string>("", json));
        }

        private static KeyValuePair<string, object> BodyPair(string key, object value)
        {
            return new KeyValuePair<string, object>(key, value);
        }

        /// <summary>
        /// Catches errors from building the URI, from the transfer and from deserializing, so
        /// callers only ever see default. An empty reply also gives default, without being parsed.
        /// </summary>
        private static T Request<T>(string url, HttpMethod method, params KeyValuePair<string, string>[] pairs)
        {
            try
            {
                var json = HttpHelper.GetUrlContent(new Uri(url), method, pairs);
                return string.IsNullOrEmpty(json) ? default(T) : JSONHelper.Deserialize<T>(json);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return default(T);
            }
        }

        /// <summary>
        /// A null wrapper (request failed) and success = false both collapse to default.
        /// VerifyPassword therefore returns false for a wrong password and for an unreachable
        /// service alike, and GetEvent returns null in both cases.
        /// </summary>
        private static T DataOf<T>(WarpedResponse<T> response)
        {
            return response != null && response.success ? response.data : default(T);
        }

        #endregion

        #region 会议与签到点

        public static CLEvent GetEvent(long eventId = 0)
        {
            // The default eventId 0 is still sent as "id=0", because only empty strings are
            // dropped.
            return DataOf(Get<WarpedResponse<CLEvent>>("event", QueryPair("id", eventId)));
        }

        public static List<CLEvent> GetEventList()
        {
            return DataOf(Get<WarpedResponse<List<CLEvent>>>("events"));
        }

        public static CLSpot GetActivedSpot(long eventId)
        {
            return DataOf(Get<WarpedResponse<CLSpot>>("activespot", QueryPair("id", eventId)));
        }

        public static ActionResult ChangeActivedSpot(CLSpot spot)
        {
            return Post<ActionResult>("ChangeActivedSpot", spot);
        }

        public static WarpedResponse<CLSpot> GetSpot(long spotId)
        {
            return Get<WarpedResponse<CLSpot>>("spot", QueryPair("id", spotId));
        }

        public static WarpedResponse<List<CLSpot>> GetSpotList(long eventId)
        {
            return Get<WarpedResponse<List<CLSpot>>>("spots", QueryPair("eid", eventId));
        }

        public static WarpedResponse<List<CLSpotGroup>> GetEventSpotGroups(long eid, int spotType = 0)
        {
            // spotType is always sent, as "0" when left at its default.
            return Get<WarpedResponse<List<CLSpotGroup>>>("spot/spotgroups", QueryPair("eid", eid), QueryPair("spotType", spotType));
        }

        public static WarpedResponse<EventCanSignInJoinCountInfo> GetEventCanSignInJoinCountInfo(long eid)
        {
            return Get<WarpedResponse<EventCanSignInJoinCountInfo>>("eventcansigninjoincount", QueryPair("eid", eid));
        }

        public static WarpedResponse<List<ChestCardDesign>> GetEventCardDesigns(long eid, long designId = 0)
        {
            return Get<WarpedResponse<List<ChestCardDesign>>>("carddesigns", QueryPair("eid", eid), QueryPair("designId", designId));
        }

        public static bool VerifyPassword(string pwd)
        {
            return DataOf(Get<WarpedResponse<bool>>("verifypassword", QueryPair("pwd", pwd)));
        }

        #endregion

        #region 参会者

        /// <summary>
        /// Null or empty joinIds asks for all joins of the event.
        /// </summary>
        public static WarpedResponse<List<CLEventUserJoin>> GetJoinList(long eid, IList<string> joinIds)
        {
            // A null joinIds gives a null value and an empty list gives "", so both drop jids and
            // ask for all joins. ["1","2"] goes out as jids=1%2C2.
            return Get<WarpedResponse<List<CLEventUserJoin>>>("users", QueryPair("eid", eid), QueryPair("jids", joinIds == null ? null : string.Join(",", joinIds)));
        }

        public static WarpedResponse<List<CLEventUserJoin>> GetJoinByMobile(long eventId, string mobile)
        {
            return Get<WarpedResponse<List<CLEventUserJoin>>>("userlist", QueryPair("mobile", mobile), QueryPair("eid", eventId));
        }

        public static WarpedResponse<List<CLJoinContact>> GetContactList(long eid)
        {
            return Get<WarpedResponse<List<CLJoinContact>>>("contacts", QueryPair("eid", eid));
        }

        public static WarpedResponse<CLEventUserJoin> SaveUser(CLEventUserJoin user)
        {
            return Post<WarpedResponse<CLEventUserJoin>>("user/add", user);
        }

        public static WarpedResponse<ActionResult> EditOneUserValue(long eid, string joinids, string key, string value)
        {
            // joinids is passed through as one string; a null or empty key or value leaves that
            // parameter out of the request.
            return Get<WarpedResponse<ActionResult>>("edituser", QueryPair("eid", eid), QueryPair("joinids", joinids), QueryPair("key", key), QueryPair("value", value));
        }

        public static WarpedResponse<bool> SaveUserFaceCutImage(string uuid, string faceCutImage)
        {
            return PostWrapped<WarpedResponse<bool>>("user/savefacecutImage", BodyPair("uuid", uuid), BodyPair("faceCutImage", faceCutImage));
        }

        #endregion

        #region 签到

        public static SignInWithCodeResult SignInWithCode(long eid, long spotId, string code, string deviceCode,
            SignInDirection direction = SignInDirection.None, bool checkCanPrint = false, string inputFromType = "")
        {
            // direction is sent as its numeric value and checkCanPrint as "True" or "False". An
            // empty inputFromType is left out.
            return Get<SignInWithCodeResult>("signin", QueryPair("eid", eid), QueryPair("sid", spotId), QueryPair("code", code), QueryPair("deviceCode", deviceCode),
                QueryPair("direction", (int)direction), QueryPair("checkCanPrint", checkCanPrint), QueryPair("inputFromType", inputFromType));
        }

        public static SignInWithCodeResult SignInWithPersonId(long eid, long spotId, string personId, string deviceCode,
            SignInDirection direction = SignInDirection.None, bool checkCanPrint = false)
        {
            return Get<SignInWithCodeResult>("signinbypersonid", QueryPair("eid", eid), QueryPair("sid", spotId), QueryPair("personId", personId), QueryPair("deviceCode", deviceCode),
                QueryPair("direction", (int)direction), QueryPair("checkCanPrint", checkCanPrint));
        }

        public static List<SignInWithCodeResult> SignInWithPersonIds(long eid, long spotId, string personIds, string deviceCode,
            SignInDirection direction = SignInDirection.None, bool checkCanPrint = false)
        {
            // personIds goes out as one string, unchanged. The list comes back through DataOf, so
            // it is null when the request fails or the service reports failure.
            return DataOf(Get<WarpedResponse<List<SignInWithCodeResult>>>("signinbypersonids", QueryPair("eid", eid), QueryPair("sid", spotId), QueryPair("personIds", personIds),
                QueryPair("deviceCode", deviceCode), QueryPair("direction", (int)direction), QueryPair("checkCanPrint", checkCanPrint)));
        }

        public static ActionResult CancelSignIn(long eid, long sid, long jid)
        {
            return Get<ActionResult>("cancelsignin", QueryPair("eid", eid), QueryPair("sid", sid), QueryPair("jid", jid));
        }

        /// <summary>
        /// 在主机上显示其他终端的签到结果（deviceCode 不在服务地址中）
        /// </summary>
        public static ActionResult SignInResultDisplayToServer(SignInWithCodeResult result, string deviceCode)
        {
            return Post<ActionResult>("displayResult", result);
        }

        public static WarpedResponse<List<CLScanLog>> GetScanLogList(long eid)
        {
            return Get<WarpedResponse<List<CLScanLog>>>("scanlist", QueryPair("eid", eid));
        }

        public static Dictionary<string, long> GetStatis(long eid, long spotId, long scanCounting, string deviceCode = "")
        {
            // scanCounting travels under the short key "c". The default empty deviceCode is not
            // sent.
            return DataOf(Get<WarpedResponse<Dictionary<string, long>>>("statis", QueryPair("eid", eid), QueryPair("sid", spotId), QueryPair("c", scanCounting), QueryPair("deviceCode", deviceCode)));
        }

        public static WarpedResponse<long> GetSpotSignInCount(long eventId, long spotId)
        {
            return Get<WarpedResponse<long>>("spot/signincount", QueryPair("eventId", eventId), QueryPair("spotId", spotId));
        }

        public static WarpedResponse<EventJoinScanSpotStatistics> GetSpotSignInCountInfo(long eid, long sid, string deviceCode, DateTime? startTime, DateTime? endTime)
        {
            // The query object is posted as the body, so null start or end times stay null in the
            // JSON instead of being dropped as in GET calls.
            var queryInfo = new EventStatisticsQueryInfo { EventId = eid, SpotId = sid, DeviceCode = deviceCode, StartTime = startTime, EndTime = endTime };
            return Post<WarpedResponse<EventJoinScanSpotStatistics>>("spot/spotsignincount", queryInfo);
        }

        #endregion

        #region 打印

        public static ActionResult PushPrintOneUser(long eventId, long spotId, long joinId)
        {
            return Get<ActionResult>("print", QueryPair("eventId", eventId), QueryPair("spotId", spotId), QueryPair("joinId", joinId));
        }

        public static ActionResult PushPrintJoin(long eventId, long spotId, string uuid, string fromType)
        {
            return Get<ActionResult>("printJoin", QueryPair("eventId", eventId), QueryPair("spotId", spotId), QueryPair("uuid", uuid), QueryPair("fromType", fromType));
        }

        public static WarpedResponse<PrintCardLog> SavePrintCardLog(PrintCardLog log)
        {
            return Post<WarpedResponse<PrintCardLog>>("printlog/add", log);
        }

        public static ActionResult SavePrintCardLogs(IList<PrintCardLog> logs)
        {
            // A null list is sent as "logs": null. Otherwise the logs are copied into a List
            // first, so they serialize as a JSON array.
            return PostWrapped<ActionResult>("printlog/adds", BodyPair("logs", logs == null ? null : logs.ToList()));
        }

        public static WarpedResponse<List<PrintCardLog>> GetEventAllPrintCardLogs(long eid)
        {
            return Get<WarpedResponse<List<PrintCardLog>>>("printlogs", QueryPair("eid", eid));
        }

        public static Dictionary<long, Dictionary<string, int>> GetEventJoinAllPrintCardLogCount(long eid, string uid, long sid = 0)
        {
            // An empty or null uid is not sent; sid 0 is sent. The nested dictionary comes back
            // through DataOf, so it is null on failure.
            return DataOf(Get<WarpedResponse<Dictionary<long, Dictionary<string, int>>>>("printlogcount", QueryPair("eid", eid), QueryPair("uid", uid), QueryPair("sid", sid)));
        }

        #endregion

        #region 文件

        /// <summary>
        /// 上传文件到主机，返回主机上的路径
        /// </summary>
        public static string UploadFile(long eventId, string filePath)
        {
            // Reads the whole file into memory and sends its bytes inside the JSON.
            // File.ReadAllBytes runs outside Request's try, so a missing or locked file throws to
            // the caller. The reply is read as a bare string, with no wrapper.
            return PostWrapped<string>("upload", BodyPair("eventId", eventId), BodyPair("fileName", Path.GetFileName(filePath)), BodyPair("fileData", File.ReadAllBytes(filePath)));
        }

        /// <summary>
        /// 上传参会者照片到主机（data 为主机上的相对路径）
        /// </summary>
        public static WarpedResponse<string> UploadAvatar(long eid, string fileName, string filePath)
        {
            // The file is read here before any request is made, so a read failure throws to the
            // caller instead of returning null.
            return PostWrapped<WarpedResponse<string>>("uploadavatar", BodyPair("eid", eid), BodyPair("fileName", fileName), BodyPair("fileData", File.ReadAllBytes(filePath)));
        }

        /// <summary>
        /// Downloads the host's copy of fileName to localPath; throws when the host has none.
        /// </summary>
        public static void DownloadAvatar(long eid, string fileName, string localPath)
        {
            // Get never throws; a failed request arrives here as a null response and is turned
            // into the IOException below.
            var response = Get<WarpedResponse<byte[]>>("downloadavatar", QueryPair("fileName", fileName), QueryPair("eid", eid));
            if (response == null || !response.success || response.data == null)
            {
                throw new IOException(string.Format("{0}: {1}", fileName, response != null ? response.msg : "no response"));
            }
            var dir = Path.GetDirectoryName(localPath);
            // Creates any missing parent folder. A bare file name has no directory part and is
            // written relative to the current directory.
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir)) Directory.CreateDirectory(dir);
            // Replaces any existing file at localPath.
            File.WriteAllBytes(localPath, response.data);
        }

        #endregion

        #region 外接设备

        public static WarpedResponse<CLSignInDevice> GetDeviceByCode(string code)
        {
            return Get<WarpedResponse<CLSignInDevice>>("device", QueryPair("code", code));
        }

        public static WarpedResponse<CLSignInDevice> SaveDevice(CLSignInDevice device)
        {
            return Post<WarpedResponse<CLSignInDevice>>("device/add", device);
        }

        public static ActionResult SaveDeviceOperationLog(SignInDeviceOperationLog log)
        {
            return Post<ActionResult>("devicelog/add", log);
        }

        public static ActionResult SaveExtDeviceLogs(List<ExternalDeviceStatusLog> logs)
        {
            // The list is posted as a bare JSON array, unlike SavePrintCardLogs, which wraps its
            // list under "logs".
            return Post<ActionResult>("extdevicelog/adds", logs);
        }

        public static ActionResult ExternalDeviceStatusChanged(string type, bool connected)
        {
            // connected is sent as "True" or "False". An empty type is left out of the query.
            return Get<ActionResult>("externalstatus", QueryPair("type", type), QueryPair("connected", connected));
        }

        /// <summary>
        /// 外接设备读到的数据交给主机签到（方向不在服务地址中）
        /// </summary>
        public static ActionResult ExternalDeviceReadData(string type, string data, SignInDirection direction = SignInDirection.None)
        {
            return PostWrapped<ActionResult>("externaldata", BodyPair("type", type), BodyPair("data", data));
        }

        #endregion

        #region 签到机

        public static WarpedResponse<SelfMachineUseAuthorizationInfo> LoginSignMachine(string authAccessCode, string machineCode)
        {
            return Get<WarpedResponse<SelfMachineUseAuthorizationInfo>>("signmachinelogin", QueryPair("authAccessCode", authAccessCode), QueryPair("machineCode", machineCode));
        }

        public static ActionResult SignMachineLogout(string authAccessCode)
        {
            return Get<ActionResult>("signmachinelogout", QueryPair("authAccessCode", authAccessCode));
        }

        public static ActionResult SendSignMachineUrl(string url)
        {
            return Get<ActionResult>("signmachineurl", QueryPair("url", url));
        }

        public static WarpedResponse<SelfMachineUseAuthorizationInfo> ChangeSelfMachineUseAuth(string authAccessCode, string machineCode, CLSpot spot)
        {
            // The spot is serialized as a nested object next to the two codes.
            return PostWrapped<WarpedResponse<SelfMachineUseAuthorizationInfo>>("signmachinechange", BodyPair("authAccessCode", authAccessCode), BodyPair("machineCode", machineCode), BodyPair("spot", spot));
        }

        public static WarpedResponse<SelfMachineInitInfo> GetSelfMachineInitInfo()
        {
            // No parameters, so the URL has no query string.
            return Get<WarpedResponse<SelfMachineInitInfo>>("signmachineinit");
        }

        public static WarpedResponse<bool> GetSuspended()
        {
            return Get<WarpedResponse<bool>>("signmachinesuspend");
        }

        public static WarpedResponse<long> GetCurrentSpotSignInJoinCount()
        {
            return Get<WarpedResponse<long>>("signmachinespotsigninjoincount");
        }

        public static ActionResult SaveJoinPhoto(string uuid, string filename)
        {
            return PostWrapped<ActionResult>("savejoinphoto", BodyPair("uuid", uuid), BodyPair("filename", filename));
        }

        public static WarpedResponse<AppConfig> GetCurrentAppConfig()
        {
            return Get<WarpedResponse<AppConfig>>("signmachineappconfig");
        }

        #endregion

        #region 微信签到

        public static List<WxSignInSpot> GetWxSignInSpots(long eid)
        {
            // Returns null when the request fails or the service reports failure.
            return DataOf(Get<WarpedResponse<List<WxSignInSpot>>>("GetWxSignInSpots", QueryPair("eid", eid)));
        }

        public static List<WxSignInSpot> GetOrCreateWxSignInSpots(long eid, long sid)
        {
            return DataOf(Get<WarpedResponse<List<WxSignInSpot>>>("GetOrCreateWxSignInSpots", QueryPair("eid", eid), QueryPair("sid", sid)));
        }

        public static ActionResult SaveWxSignInSpotBound(long eid, long spotId, long wxSpotId)
        {
            return Get<ActionResult>("SaveWxSignInSpotBound", QueryPair("eid", eid), QueryPair("spotId", spotId), QueryPair("wxSpotId", wxSpotId));
        }

        public static WarpedResponse<List<WxSignInResult>> GetWxSignInResults(long eid, long sid, string guids, bool needCheckCanPrint = false)
        {
            // An empty guids string is left out of the query; needCheckCanPrint is always sent.
            return Get<WarpedResponse<List<WxSignInResult>>>("GetWxSignInJoins", QueryPair("eid", eid), QueryPair("sid", sid), QueryPair("guids", guids), QueryPair("needCheckCanPrint", needCheckCanPrint));
        }

        public static ActionResult SetWxSignInComplated(long eid, long sid, string logIds)
        {
            return Get<ActionResult>("SetWxSignInComplated", QueryPair("eid", eid), QueryPair("sid", sid), QueryPair("logIds", logIds));
        }

        #endregion
    }
}
