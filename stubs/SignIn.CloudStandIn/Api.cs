// Stand-in for the vendor's cloud API (the real server cannot be had): route table and handlers.
// Only the endpoints the clients call (SignIn.Remote, SignIn.Presenters, SignIn.AppUpgrader upgrader, SignIn.ExternalScreen and SignIn.SelfService.Core uploads), with the
// envelopes they parse: {success,data} (failure data.error), {code,message,data,total}, oauth_token=… bodies.
// OAuth signatures and spot "enc" checksums are accepted unchecked. Billing answers unpaid unless a test calls
// SetBillingForTest (the data file grants nothing); the kiosk's machine authorisation (a licence check) is always refused.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SignIn.CloudStandIn
{
    public class Api
    {
        class Token { public string Secret; public long UserId; public string Verifier; public bool Access; }
        class Route { public bool Signed; public Func<Req, object> Run; }

        readonly Store _store;
        readonly Dictionary<string, Token> _tokens = new Dictionary<string, Token>();
        readonly Dictionary<string, Route> _routes = new Dictionary<string, Route>();
        decimal? _charge; bool? _vip; long? _remaining;
        public string BaseUri = "http://127.0.0.1/";

        public Api(Store store)
        {
            _store = store;
            // OAuth and user
            Add("/oauth/authorize.aspx", false, Authorize);
            Add("/oauth/authorizenew.aspx", false, AuthorizeNew);
            Add("/user/refreshuserinfohandler.ashx", true, r => UserOf(r) == null ? Fail("未授权") : Ok(UserInfo(UserOf(r))));
            // events
            Add("/eventv5/event/getusereventlisthandler.ashx", true, r => Ok(Page(Events(UserOf(r)), r.Int("page", 1), r.Int("count", 100))));
            Add("/eventv5/event/getneweventdetail.ashx", true, r => OkOrFail(_store.Find("events", "EventId", r.Long("EventId")), "会议不存在"));
            Add("/event/public/getsingleeventhandler.ashx", false, r => OkOrFail(_store.Find("events", "EventId", r.Long("eid")), "会议不存在"));
            Add("/event/createeventhandler.ashx", true, SaveEvent);
            Add("/event/saveeventuserjoinfieldhandler.ashx", true, AddField);
            Add("/event/updateeventinfohandler.ashx", true, SaveEvent);
            // spots
            Add("/event/signin/getscanspotlisthandler.ashx", true, r => Ok(Spots(r.Long("eid")).Where(s => r["isShowRecycled"] == "1" || !(bool)(s["IsRecycled"] ?? false))));
            Add("/event/signin/savescanspothandler.ashx", false, SaveSpot);
            Add("/event/scanspotidloginhandler.ashx", false, r => OkOrFail(Spots(0).FirstOrDefault(s => (string)s["LoginId"] == r["username"] && (string)s["Password"] == r["password"] && !(bool)(s["IsRecycled"] ?? false)), "签到点账号或密码错误"));
            // A stopped spot is a recycled one: the client lists it under 还原 and offers it no more for check-in.
            Add("/eventv5/spot/stopeventallspots.ashx", true, r => { foreach (var s in Spots(r.Long("eid"))) s["IsRecycled"] = true; _store.Save(); return Ok(Spots(r.Long("eid"))); });
            // joins
            Add("/eventv6/eventjoin/getpagedeventalljoinshandler.ashx", true, PagedJoins);
            Add("/eventv5/eventjoin/getchangeeventjoins.ashx", true, r => Ok(Page(Changed(Joins(r.Long("eid"), true), r.Long("updatetime")), r.Int("pageid", 1), r.Int("pagesize", 500))));
            Add("/event/addeventuserjoinshandler.ashx", true, AddJoin);
            Add("/event/uploadclientnewusershandler.ashx", true, r => { var n = JArray.Parse(r.Body).OfType<JObject>().Count(j => SaveJoin(j, r.Long("eid")) is JObject); _store.Save(); return Ok(n); });
            Add("/event/deleteeventuserjoinhandler.ashx", true, DeleteJoins);
            Add("/eventv5/eventjoin/quicksearcheventjoins.ashx", true, QuickSearch);
            Add("/eventv6/eventjoin/eventjoinupload.ashx", false, UploadModifyLogs);
            // import logs (the v6 import): a submitted import is run at once
            Add("/eventv6/importjoinlog/getlist.ashx", true, r => { var all = Entities("importjoinlogs", r.Long("eid")).ToList(); return Code(new JObject { { "List", new JArray(Page(all, r.Int("pageindex", 1), r.Int("pagesize", 10))) }, { "Total", all.Count } }, all.Count); });
            Add("/eventv6/importjoinlog/save.ashx", true, r => { var d = SaveEntities(r, "importjoinlogs", "LogId", r["model"]); return (bool)d["success"] ? Code(d["data"], 1) : d; });
            Add("/eventv6/importjoinlog/getasyncimportstateresult.ashx", true, r => { var l = _store.Find("importjoinlogs", "LogId", r.Long("logid")); return l == null ? Fail("导入记录不存在") : Code(ImportState(l), 1); });
            Add("/eventv6/importjoinlog/importjoinandsavelogasync.ashx", true, ImportLog);
            // check-in and scan logs
            Add("/eventv5/spot/signinhandler.ashx", true, r => Ok(SignIn(r, r.Long("eid"), r.Long("spot"), r["code"], new[] { "SignInCode", "Mobile", "TrackingCode", "IdCardNo" })));
            Add("/eventv6/spot/signinbypersonidshandler.ashx", true, r => Ok((r["personIds"] ?? "").Split(',').Where(p => p != "").Select(p => SignIn(r, r.Long("eid"), r.Long("spot"), p, new[] { "PersonId" })).ToList()));
            Add("/event/signin/cancelsigninactionhandler.ashx", false, CancelSignIn);
            Add("/event/signin/getsigninstatushandler.ashx", false, SignInStatus);
            Add("/eventv5/spot/scanspotstatistics.ashx", false, SpotStatistics);
            Add("/eventv5/externalscreen/getsitejoincounthandler.ashx", true, r => Ok(new JObject { { "s" + r.Long("sid"), SignedJoinIds(r.Long("eid"), r.Long("sid")).Count() } }));
            Add("/event/signin/getscanloglisthandler.ashx", false, r => Ok(Page(Logs(r.Long("eid"), false).Where(l => (long)l["LogId"] > r.Long("logid")), r.Int("pageIndex", 1), r.Int("pageSize", 5000))));
            Add("/neweventmodel/spot/getnewchangescanlog.ashx", false, r => Ok(new JObject { { "list", new JArray(Page(Changed(Logs(r.Long("eid"), true), r.Long("updatetime")), r.Int("pageid", 1), r.Int("pageSize", 5000))) } }));
            Add("/eventv6/scanlog/getpagedeventscanlogshandler.ashx", false, r => { var all = Logs(r.Long("eid"), false).ToList(); return Code(Page(all, r.Int("pageIndex", 1), r.Int("pageSize", 1000)), all.Count); });
            Add("/eventv6/scanlog/uploadscanlogshandler.ashx", false, r => { var n = JArray.Parse(r.Body).OfType<JObject>().Count(l => AddLog(l, r.Long("eid"))); _store.Save(); return Code(n, n); });
            Add("/event/signin/uploadclientscanloghandler.ashx", false, UploadClientScanLogs);
            Add("/eventv5/signin/deletesigninbylogid.ashx", false, DeleteLog);
            // billing (unpaid unless granted), kiosk licence (always refused)
            Add("/eventv5/event/checkeventexpectedamount.ashx", true, ExpectedAmount);
            Add("/eventv5/event/checkeventamount.ashx", true, EventAmount);
            Add("/eventv5/user/checkuserstatus.ashx", true, r => (bool?)UserOf(r)?["Disabled"] == true ? Fail("账户已被停用", "-1") : Ok(""));
            Add("/eventv5/productpackage/getbusinessremainingnumbe.ashx", true, r => Ok(Remaining(UserOf(r))));
            Add("/eventv5/signmachine/logininbycode.ashx", false, r => Fail("授权码无效或已过期"));
            Add("/eventv5/signmachine/getscanspotbycode.ashx", false, r => Fail("签到机未授权"));
            // uploads, error logs, upgrade
            Add("/common/fileuploadhandler.ashx", false, Upload);
            Add("/eventv6/signinerrorlog/savesigninerrorlog.ashx", false, r => { _store.Col("errorlogs").Add(new JObject { { "eid", r.Long("eid") }, { "fromclient", r["fromclient"] }, { "remark", r["remark"] }, { "errormessage", r["errormessage"] }, { "filezippath", r["filezippath"] }, { "AddTime", Now() } }); _store.Save(); return Ok(true); });
            Add("/json/getlastversionhandler.ashx", false, LastVersion);
            // other event data kept per event: print logs, card designs, operation / failed-scan logs, contacts, screen styles
            Add("/eventv5/printcardlog/saveprintcardloghandler.ashx", true, r => SaveEntities(r, "printcardlogs", "LogId", r["model"] ?? r["models"]));
            Add("/eventv5/printcardlog/geteventprintcardlogsbypagehandler.ashx", true, r => Ok(Page(Changed(Entities("printcardlogs", r.Long("eid")), r.Long("updatetime")), r.Int("pageindex", 1), r.Int("pagesize", 1000))));
            Add("/eventv5/printcardlog/geteventjoinallprintcardlogshandler.ashx", true, r => Ok(Entities("printcardlogs", r.Long("eid")).Where(l => (string)l["JoinUid"] == r["uid"] && (r.Long("sid") == 0 || (long)l["SpotId"] == r.Long("sid"))).ToList()));
            Add("/eventv5/chestcarddesign/saveeventchestcarddesign.ashx", true, r => { var d = SaveEntities(r, "chestcarddesigns", "DesignId", r["Card"]); return d["success"].Value<bool>() ? Ok(d["data"]["DesignId"]) : d; });
            Add("/eventv5/chestcarddesign/geteventchestcarddesign.ashx", true, r => Ok(Entities("chestcarddesigns", r.Long("eid")).Where(d => r.Long("designId") == 0 || (long)d["DesignId"] == r.Long("designId")).ToList()));
            Add("/eventv5/chestcarddesign/deleteeventchestcarddesign.ashx", true, r => { var d = _store.Find("chestcarddesigns", "DesignId", r.Long("DesignId")); if (d == null) return Fail("设计不存在"); d.Remove(); _store.Save(); return Ok(true); });
            Add("/eventv6/chestcarddesign/batchsaveeventchestcarddesign.ashx", true, r => { var d = SaveEntities(r, "chestcarddesigns", "DesignId", r["cardlist"]); return (bool)d["success"] ? Code(d["data"], 0) : d; });
            Add("/eventv6/operationlog/saveoperationlogshandler.ashx", true, r => { var d = SaveEntities(r, "operationlogs", "OperationLogId", r.Body); return (bool)d["success"] ? Code(d["data"], 0) : d; });
            Add("/eventv6/scanfailedlog/save.ashx", true, r => SaveEntities(r, "scanfailedlogs", "LogId", r["model"] ?? r["models"]));
            Add("/event/geteventjoincontactlisthandler.ashx", false, r => Ok(Page(Entities("joincontacts", r.Long("eid")), r.Int("pageindex", 1), r.Int("pagesize", 1000))));
            Add("/eventv5/joincontact/getchangedeventjoincontactshandler.ashx", true, r => Ok(new JObject { { "list", new JArray(Page(Changed(Entities("joincontacts", r.Long("eid")), r.Long("updateTimeTicks")), r.Int("pageindex", 1), r.Int("pagesize", 1000))) } }));
            Add("/event/batchediteventuserjoinhandler.ashx", true, BatchEditJoins);
            Add("/eventv5/predistribute/saveeventpredistributerulehandler.ashx", true, r => SaveEntities(r, "distributionrules", "RuleId", r["model"]));
            Add("/eventv5/predistribute/geteventpredistributerulehandler.ashx", true, r => Ok(Entities("distributionrules", r.Long("eid")).LastOrDefault()));
            Add("/eventv5/spot/savespotgrouplist.ashx", true, r => SaveEntities(r, "spotgroups", "GroupId", r["spotgroup"]));
            Add("/eventv5/spot/getspotgrouplist.ashx", true, r => Ok(Entities("spotgroups", r.Long("eid")).ToList()));
            Add("/eventv5/spot/deletespotgroupbygroupid.ashx", true, r => { var g = _store.Find("spotgroups", "GroupId", r.Long("groupid")); if (g == null) return Fail("分组不存在"); g.Remove(); _store.Save(); return Ok(true); });
            Add("/eventv6/invoice/savejoininvoicehandler.ashx", true, r => { var d = SaveEntities(r, "invoices", "InvoiceId", r["model"]); return (bool)d["success"] ? Code(d["data"], 1) : d; });
            Add("/eventv6/invoice/getjoininvoicehandler.ashx", true, r => { var i = Entities("invoices", r.Long("eid")).FirstOrDefault(o => (long?)o["JoinId"] == r.Long("jid")); return i == null ? new JObject { { "code", 3 }, { "message", "发票不存在" } } : Code(i, 1); });
            Add("/eventv5/customsearchfield/savecustomsearchfield.ashx", true, SaveCustomSearch);
            Add("/eventv5/customsearchfield/getcustomsearchfield.ashx", true, r => Ok(CustomSearch(r)));
            Add("/event/getsmstemplatelisthandler.ashx", true, r => Ok(_store.Col("smstemplates").OfType<JObject>().Where(t => (long?)t["UserID"] == r.Long("uid")).ToList()));
            Add("/event/savesmstemplatehandler.ashx", true, r => { var d = SaveEntities(r, "smstemplates", "SMSTemplateId", r["model"]); if ((bool)d["success"]) d["data"]["UserID"] = UserOf(r)?["UserId"]; _store.Save(); return d; });
            Add("/event/signin/savesignindevicehandler.ashx", true, SaveDevice);
            Add("/eventv5/operationlog/saveoperationlog.ashx", false, r => { _store.Col("deviceoperationlogs").Add(new JObject { { "LogId", _store.NextId("deviceoperationlogs", "LogId") }, { "EventId", r.Long("eid") }, { "SpotId", r.Long("SpotId") }, { "EventDeviceCode", r["EventDeviceCode"] }, { "EventDeviceName", r["EventDeviceName"] }, { "DeviceType", r.Int("DeviceType", 0) }, { "Status", r.Int("Status", 0) }, { "LoginName", r["LoginName"] }, { "AccountId", r["AccountId"] }, { "IsAdmin", r["isAdmin"] == "1" }, { "CreateTime", Now() } }); _store.Save(); return Ok(true); });
            Add("/eventv5/operationlog/geteventdevicelist.ashx", true, r =>
            {
                var all = EventDevices(r.Long("eid")).ToList();
                return Ok(new JObject { { "List", new JArray(Page(all, r.Int("page", 1), r.Int("pagesize", 8))) }, { "Total", all.Count } });
            });
            Add("/eventv5/operationlog/getsignindeviceoperationlogbycode.ashx", true, r => Listed(OperationLogs(r), r, "page", "pagesize"));
            Add("/eventv5/operationlog/getjoinbyoperationlogid.ashx", true, r => Listed(LogJoins(r.Long("eid"), r.Long("LogId")), r, "page", "pagesize"));
            // device messages: a body per message, a relation per receiving device
            Add("/eventv5/message/savemessage.ashx", true, SaveMessage);
            Add("/eventv5/message/getpcmessagedetaillist.ashx", true, r => Listed(Relations(r.Long("eid")).Where(m => string.IsNullOrEmpty(r["EventDeviceCode"]) || (string)m["ReceiveEventDeviceCode"] == r["EventDeviceCode"])
                .Where(m => r.Int("isRead", -1) < 0 || (bool)m["IsRead"] == (r.Int("isRead", -1) == 1)).Where(m => InIds(r["fromDeviceIds"], m["SendEventDeviceId"]) && InTime(r, m["SendTime"])).Select(Detail).ToList(), r, "Page", "Pagesize"));
            Add("/eventv5/message/getpcmessagebodylist.ashx", true, r => Listed(Entities("devicemessages", r.Long("eid")).Where(b => InIds(r["EventDeviceIds"], b["EventDeviceId"]) && InTime(r, b["SendTime"])).Select(WithStatus)
                .Where(b => InIds(r["MessageStatus"], b["MessageStatus"])).OrderByDescending(b => (long)b["MessageBodyId"]).ToList(), r, "Page", "Pagesize"));
            Add("/eventv5/message/setmessagebodyread.ashx", true, SetMessagesRead);
            Add("/eventv5/message/getpcmessagedetailbybodyidhandler.ashx", true, r => Listed(Relations(r.Long("eid")).Where(m => (long)m["MessageBodyId"] == r.Long("bodyId")).Select(Detail).ToList(), r, "Page", "Pagesize"));
            Add("/eventv5/message/getpcrelationmessagebodylist.ashx", true, r => Listed(Relations(r.Long("eid")).Where(m => InIds(r["SendEventDeviceIds"], m["SendEventDeviceId"]) && InIds(r["ReceiveEventDeviceIds"], m["ReceiveEventDeviceId"])
                && (string.IsNullOrEmpty(r["Read"]) || (bool)m["IsRead"] == (r["Read"] == "1")) && InTime(r, m["SendTime"]))
                .Select(m => { var o = (JObject)m.DeepClone(); o["ReadTime"] = (DateTime?)m["ReadTime"] ?? DateTime.MinValue; return o; }).ToList(), r, "Page", "Pagesize"));
            Add("/eventv5/message/getcansenddeveicelist.ashx", true, r => Listed(EventDevices(r.Long("eid")).Where(d => (string)d["EventDeviceCode"] != r["EventDeviceCode"]).ToList(), r, "Page", "Pagesize"));
            Add("/eventv5/externalscreen/geteventexternalscreenstyleconfigshandler.ashx", false, r => Entities("screenstyles", r.Long("eid")).ToList());
            Add("/eventv5/externalscreen/saveeventexternalscreenstyleconfighandler.ashx", false, SaveScreenStyle);
        }

        void Add(string path, bool signed, Func<Req, object> run) { _routes[path] = new Route { Signed = signed, Run = run }; }

        /// <summary>Test-only: grants the account paid status; user runs never call it.</summary>
        public void SetBillingForTest(decimal charge, bool vip, long remainingNumber) { _charge = charge; _vip = vip; _remaining = remainingNumber; }

        public object Dispatch(Req r)
        {
            lock (_store.Sync)
            {
                if (r.Path.StartsWith("/oauth/") && r.Path.Contains("request")) return RequestToken();
                if (r.Path.StartsWith("/oauth/") && r.Path.Contains("access")) return AccessToken(r);
                var file = Regex.Match(r.Path, @"^/+(?:\d+x\d+/crop_[a-z]+/+)?(?:files|uploads)/(.+)$");
                if (file.Success) return ServeFile(file.Groups[1].Value);
                Route route;
                if (!_routes.TryGetValue(Regex.Replace(r.Path, "/+", "/"), out route)) return Raw.Text("no such endpoint: " + r.Path, 404);
                if (route.Signed && UserOf(r) == null && SpotOf(r) == null) return Fail("未授权的请求（oauth_token无效）");
                return route.Run(r);
            }
        }

        #region envelopes
        static JObject Ok(object data) { return new JObject { { "success", true }, { "data", data == null ? JValue.CreateNull() : JToken.FromObject(data) } }; }
        static JObject OkOrFail(JObject data, string error) { return data != null ? Ok(data) : Fail(error); }
        static JObject Code(object data, long total) { return new JObject { { "code", 0 }, { "message", "" }, { "data", JToken.FromObject(data) }, { "total", total } }; }
        /// <summary>Failure for every client: data.error (success envelope), code/message (code envelope), "failure" text (event save).</summary>
        static JObject Fail(string error, string code = null)
        {
            var data = new JObject { { "error", error } };
            if (code != null) data["code"] = code;
            return new JObject { { "success", false }, { "code", 1 }, { "message", error }, { "result", "failure" }, { "data", data } };
        }
        static string Now() { return DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss.fff"); }
        static List<JObject> Page(IEnumerable<JObject> items, int page, int size) { return items.Skip(Math.Max(page - 1, 0) * size).Take(size).ToList(); }
        static IEnumerable<JObject> Changed(IEnumerable<JObject> items, long ticks) { return items.Where(o => ((DateTime?)o["UpdateTime"] ?? DateTime.MinValue).Ticks > ticks).OrderBy(o => (DateTime?)o["UpdateTime"]); }
        #endregion

        #region OAuth login
        static string NewKey() { return Guid.NewGuid().ToString("N"); }

        object RequestToken()
        {
            string token = NewKey(), secret = NewKey();
            _tokens[token] = new Token { Secret = secret };
            return Raw.Text("oauth_token=" + token + "&oauth_token_secret=" + secret + "&oauth_callback_confirmed=true");
        }

        /// <summary>Checks the account and binds the request token to it; returns the verifier or null.</summary>
        string Verify(Req r)
        {
            Token t;
            var user = _store.Col("users").OfType<JObject>().FirstOrDefault(u => (string)u["LoginId"] == r["username"] && (string)u["Password"] == r["password"]);
            if (user == null || r["oauth_token"] == null || !_tokens.TryGetValue(r["oauth_token"], out t) || t.Access) return null;
            t.UserId = (long)user["UserId"];
            return t.Verifier = NewKey();
        }

        object Authorize(Req r)
        {
            var verifier = Verify(r);
            return Raw.Text(verifier == null ? "error=" + Uri.EscapeDataString("用户名或密码错误") : "oauth_token=" + r["oauth_token"] + "&oauth_verifier=" + verifier);
        }

        object AuthorizeNew(Req r)
        {
            var verifier = Verify(r);
            return verifier == null ? new JObject { { "code", 1 }, { "message", "用户名或密码错误" }, { "data", "" } } : new JObject { { "code", 0 }, { "message", "" }, { "data", verifier } };
        }

        object AccessToken(Req r)
        {
            Token t;
            if (r["oauth_token"] == null || !_tokens.TryGetValue(r["oauth_token"], out t) || t.Access || t.Verifier == null || t.Verifier != r["oauth_verifier"])
                return Raw.Text("error=invalid_verifier", 401);
            _tokens.Remove(r["oauth_token"]);
            string token = NewKey(), secret = NewKey();
            _tokens[token] = new Token { Secret = secret, UserId = t.UserId, Access = true };
            return Raw.Text("oauth_token=" + token + "&oauth_token_secret=" + secret);
        }

        JObject UserOf(Req r)
        {
            Token t;
            return r["oauth_token"] != null && _tokens.TryGetValue(r["oauth_token"], out t) && t.Access ? _store.Find("users", "UserId", t.UserId) : null;
        }

        /// <summary>Spot login (no token): sid plus an enc checksum, accepted unchecked when the spot exists.</summary>
        JObject SpotOf(Req r) { return r["enc"] != null ? _store.Find("spots", "SpotId", r.Long("sid")) : null; }

        JObject UserInfo(JObject u)
        {
            var d = new JObject
            {
                { "nickname", u["nickname"] }, { "realname", u["realname"] }, { "userid", ((long)u["UserId"]).ToString() },
                { "IsVIP", Vip() ? "True" : "False" }, { "charge", Charge() }, { "CompanyCharge", Charge() },
                { "RechargeUrl", u["RechargeUrl"] ?? "" }, { "CreditLimit", u["CreditLimit"] ?? 0 }, { "CostCreditLimit", u["CostCreditLimit"] ?? 0 },
                { "email", u["email"] }, { "mobile", u["mobile"] }, { "SMSCount", u["SMSCount"] ?? 0 }, { "EDMCount", u["EDMCount"] ?? 0 },
                { "LogoUrl", "" }, { "CompanyId", u["CompanyId"] ?? 0 }, { "UserTimeOut", (string)u["UserTimeOut"] ?? "12" }
            };
            if ((long)d["CompanyId"] > 0) d["LimitSeeFullMobile"] = false;
            return d;
        }
        #endregion

        #region events and spots
        IEnumerable<JObject> Events(JObject user) { return _store.Col("events").OfType<JObject>().Where(e => user != null && (long)e["UserId"] == (long)user["UserId"]).OrderByDescending(e => (long)e["EventId"]); }
        IEnumerable<JObject> Spots(long eid) { return _store.Col("spots").OfType<JObject>().Where(s => eid == 0 || (long)s["EventId"] == eid); }

        object SaveEvent(Req r)
        {
            var user = UserOf(r);
            if (user == null) return Fail("未授权");
            var e = r.Long("eid") > 0 ? _store.Find("events", "EventId", r.Long("eid")) : null;
            if (r.Long("eid") > 0 && (e == null || (long)e["UserId"] != (long)user["UserId"])) return Fail("会议不存在");
            if (e == null)
            {
                e = new JObject { { "EventId", _store.NextId("events", "EventId") }, { "UserId", user["UserId"] }, { "CLUserId", user["UserId"] }, { "Fields", BaseFields() }, { "CreateTime", Now() } };
                // A new event starts with the base join fields and one category, which the join editor needs.
                e["JoinCates"] = new JArray(new JObject { { "CateId", 1 }, { "Name", "来宾" }, { "SortId", 1 }, { "IsDefault", true }, { "Tickets", new JArray(new JObject { { "TicketId", 1 }, { "Title", "免费票" }, { "Price", 0 } }) }, { "JoinFields", BaseFields() } });
                _store.Col("events").Add(e);
            }
            foreach (var key in new[] { "Title", "Address", "Summary", "Contact", "Mobile", "Phone", "Company" }) e[key] = r[key] ?? "";
            e["Industries"] = r["ExIndustries"] ?? "";
            e["EventType"] = r.Int("EventType", 0);
            e["JoinMaxSignInPrintCount"] = r.Long("JoinMaxSignInPrintCount");
            e["EnableAutoPrintMaxPriorityDesign"] = r["EnableAutoPrintMaxPriorityDesign"] == "1";
            e["IsOpenFaceSign"] = r["IsOpenFaceSign"] == "1";
            e["IsOnline"] = r["IsOnline"] == "true";
            DateTime d;
            if (DateTime.TryParse(r["DateFrom"], out d)) e["DateFrom"] = d;
            if (DateTime.TryParse(r["DateTo"], out d)) e["DateTo"] = d;
            e["UpdateTime"] = Now();
            _store.Save();
            return Ok(e);
        }

        /// <summary>Adds a join field to the event (and to the category cateid, when given) unless it has one of that name.</summary>
        object AddField(Req r)
        {
            var e = _store.Find("events", "EventId", r.Long("eid"));
            if (e == null) return Fail("会议不存在");
            var cate = (e["JoinCates"] as JArray)?.OfType<JObject>().FirstOrDefault(c => (long?)c["CateId"] == r.Long("cateid"));
            foreach (var fields in new[] { e["Fields"] as JArray, cate?["JoinFields"] as JArray })
            {
                if (fields == null || fields.Any(f => (string)f["FieldName"] == r["fieldName"])) continue;
                fields.Add(new JObject { { "FieldId", fields.Select(f => (long?)f["FieldId"] ?? 0).DefaultIfEmpty(0).Max() + 1 }, { "FieldName", r["fieldName"] },
                    { "DisplayName", r["displayName"] }, { "FieldType", r.Int("fieldType", 0) }, { "SortId", fields.Count + 1 }, { "IsOnlyAdmin", r["isOnlyAdmin"] == "1" } });
            }
            e["UpdateTime"] = Now();
            _store.Save();
            return Ok(e);
        }

        object SaveSpot(Req r)
        {
            var json = r["spotData"] ?? r["model"];
            if (string.IsNullOrEmpty(json)) return Fail("缺少签到点数据");
            var input = JObject.Parse(json);
            if (r.Long("eid") > 0) input["EventId"] = r.Long("eid");
            if (_store.Find("events", "EventId", (long?)input["EventId"] ?? 0) == null) return Fail("会议不存在");
            var spot = _store.Find("spots", "SpotId", (long?)input["SpotId"] ?? 0);
            if (spot == null)
            {
                spot = new JObject { { "SpotId", _store.NextId("spots", "SpotId") }, { "ScanCount", 0 }, { "EnableSign", true } };
                _store.Col("spots").Add(spot);
            }
            foreach (var p in input.Properties().Where(p => p.Name != "SpotId" && p.Name != "ScanCount")) spot[p.Name] = p.Value;
            if (string.IsNullOrEmpty((string)spot["LoginId"])) spot["LoginId"] = "spot" + spot["SpotId"];
            if (string.IsNullOrEmpty((string)spot["Password"])) spot["Password"] = new Random().Next(100000, 999999).ToString();
            spot["UpdateTime"] = Now();
            _store.Save();
            return Ok(spot);
        }
        #endregion

        #region joins
        IEnumerable<JObject> Joins(long eid, bool withDeleted) { return _store.Col("joins").OfType<JObject>().Where(j => (long)j["EventId"] == eid && (withDeleted || !(bool)(j["IsDeleted"] ?? false))); }

        object PagedJoins(Req r)
        {
            var ids = (r["joinIds"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var all = Joins(r.Long("eid"), false).Where(j => ids.Length == 0 || ids.Contains((string)j["JoinId"]) || ids.Contains((string)j["uuid"])).OrderBy(j => (long)j["JoinId"]).ToList();
            return Code(Page(all, r.Int("pageindex", 1), r.Int("pagesize", 500)), all.Count);
        }

        /// <summary>Adds or updates one join; returns the saved join, or the duplicate code the client expects.</summary>
        object SaveJoin(JObject input, long eid)
        {
            if (eid > 0) input["EventId"] = eid;
            if (_store.Find("events", "EventId", (long?)input["EventId"] ?? 0) == null) return "会议不存在";
            var join = ((long?)input["JoinId"] ?? 0) > 0 ? _store.Find("joins", "JoinId", (long)input["JoinId"]) : null;
            var others = Joins((long)input["EventId"], false).Where(j => j != join).ToList();
            foreach (var dup in new[] { new[] { "Mobile", "true" }, new[] { "SignInCode", "91" }, new[] { "TrackingCode", "92" }, new[] { "IdCardNo", "93" } })
            {
                var v = (string)input[dup[0]];
                if (!string.IsNullOrEmpty(v) && others.Any(j => (string)j[dup[0]] == v)) return dup[1];
            }
            if (join == null)
            {
                join = new JObject { { "JoinId", _store.NextId("joins", "JoinId") }, { "CreateTime", Now() } };
                _store.Col("joins").Add(join);
            }
            // Extra fields are merged key by key; a top-level value of an extra field the join already holds goes there too.
            var extra = join["ExtraFields"] as JObject ?? new JObject();
            foreach (var p in input.Properties().Where(p => p.Name != "JoinId"))
                if (p.Name == "ExtraFields" && p.Value is JObject sent) foreach (var e in sent.Properties()) extra[e.Name] = e.Value;
                else if (extra[p.Name] != null) extra[p.Name] = p.Value;
                else join[p.Name] = p.Value;
            join["ExtraFields"] = extra;
            if (string.IsNullOrEmpty((string)join["uuid"])) join["uuid"] = Guid.NewGuid().ToString("N");
            if (string.IsNullOrEmpty((string)join["SignInCode"])) join["SignInCode"] = join["JoinId"].ToString();
            join["IsDeleted"] = false;
            join["UpdateTime"] = Now();
            return join;
        }

        static JArray BaseFields()
        {
            return new JArray(new JObject { { "FieldId", 1 }, { "FieldName", "RealName" }, { "DisplayName", "姓名" }, { "FieldType", 0 }, { "SortId", 1 }, { "IsNeeded", true } },
                              new JObject { { "FieldId", 2 }, { "FieldName", "Mobile" }, { "DisplayName", "手机" }, { "FieldType", 0 }, { "SortId", 2 } });
        }

        object AddJoin(Req r)
        {
            if (string.IsNullOrEmpty(r["JoinUser"])) return Fail("缺少参会者数据");
            var saved = SaveJoin(JObject.Parse(r["JoinUser"]), r.Long("eid"));
            if (saved is JObject) { _store.Save(); return Ok(saved); }
            return (string)saved == "会议不存在" ? Fail((string)saved) : Ok(saved);
        }

        object DeleteJoins(Req r)
        {
            var ids = (r["sids"] ?? "").Split(',');
            foreach (var j in Joins(r.Long("eid"), false).Where(j => ids.Contains((string)j["JoinId"])).ToList()) { j["IsDeleted"] = true; j["UpdateTime"] = Now(); }
            _store.Save();
            return Ok(ids.Length);
        }

        object QuickSearch(Req r)
        {
            var key = r["keywords"] ?? "";
            var fields = string.IsNullOrEmpty(r["keytype"]) ? new[] { "RealName", "Mobile", "SignInCode", "Company", "Email" } : new[] { r["keytype"] };
            return Ok(Joins(r.Long("eid"), false).Where(j => fields.Any(f => ((string)j[f] ?? "").IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0)).ToList());
        }

        /// <summary>Applies the client's combined join change logs: each changed field takes its new value on the join with the log's
        /// uuid (a join first made offline is added). A value keeps the stored value's JSON type; ExtraFields keys stay there.</summary>
        object UploadModifyLogs(Req r)
        {
            long eid = r.Long("eventid");
            if (_store.Find("events", "EventId", eid) == null) return new JObject { { "code", 3 }, { "message", "会议不存在" }, { "data", false } };
            foreach (var log in JArray.Parse(string.IsNullOrEmpty(r.Body) ? "[]" : r.Body).OfType<JObject>())
            {
                var join = Joins(eid, true).FirstOrDefault(j => (string)j["uuid"] == (string)log["JoinUuid"]);
                var input = join == null ? new JObject { { "uuid", log["JoinUuid"] }, { "JoinCateId", log["JoinCateId"] }, { "JoinCateName", log["JoinCateName"] }, { "TicketId", log["TicketId"] }, { "CreateTime", Now() } } : (JObject)join.DeepClone();
                foreach (var f in (log["FieldList"] as JArray ?? new JArray()).OfType<JObject>().Where(f => !new[] { "JoinId", "uuid", "EventId" }.Contains((string)f["Key"])))
                {
                    var target = input["ExtraFields"] is JObject extra && extra[(string)f["Key"]] != null ? extra : input;
                    var old = target[(string)f["Key"]];
                    var text = (string)f["Value"];
                    JToken value = text;
                    // Json-format logs carry strings as they are and other values as JSON text (dates quoted, true/false, objects).
                    if (text != null && (old == null ? text == "true" || text == "false" || "\"[{".IndexOf(text.FirstOrDefault()) >= 0 : old.Type != JTokenType.String && old.Type != JTokenType.Null))
                        try { value = JToken.Parse(text); } catch (JsonException) { }
                    target[(string)f["Key"]] = value;
                }
                var saved = SaveJoin(input, eid);
                if (!(saved is JObject)) return new JObject { { "code", 7 }, { "message", "参会者的手机、签到码、标识卡号或身份证号与他人重复：" + log["JoinUuid"] }, { "data", false } };
            }
            _store.Save();
            return Code(true, 0);
        }

        static JObject ImportState(JObject log) { var o = (JObject)log.DeepClone(); o["StartTime"] = log["ImportStartTime"]; o["EndTime"] = log["ImportEndTime"]; return o; }

        /// <summary>Stores the submitted log (the body), or takes the stored one (logId), and saves its rows without an error as joins
        /// of its event (saveType 1: rows of existing joins only, 2: new ones only); the log is then completed.</summary>
        object ImportLog(Req r)
        {
            var saved = r.Long("logid") > 0 ? null : SaveEntities(r, "importjoinlogs", "LogId", r.Body);
            if (saved != null && !(bool)saved["success"]) return saved;
            var log = _store.Find("importjoinlogs", "LogId", saved != null ? (long)saved["data"]["LogId"] : r.Long("logid"));
            if (log == null) return Fail("导入记录不存在");
            var type = r.Int("saveType", (int?)log["SaveChangeType"] ?? 0);
            log["ImportStartTime"] = Now();
            log["SuccessRowCount"] = (log["ImportData"] as JArray ?? new JArray()).OfType<JObject>()
                .Where(row => string.IsNullOrEmpty((string)row["ErrorMessage"]) && (type != 1 || ((long?)row["JoinId"] ?? 0) > 0) && (type != 2 || ((long?)row["JoinId"] ?? 0) == 0))
                .Count(row => { var j = (JObject)row.DeepClone(); j.Remove("RowIndex"); j.Remove("ErrorMessage"); return SaveJoin(j, (long)log["EventId"]) is JObject; });
            log["SaveChangeType"] = type;
            log["State"] = 2;
            log["ImportEndTime"] = Now();
            _store.Save();
            return Code(ImportState(log), 1);
        }
        #endregion

        #region check-in and scan logs
        IEnumerable<JObject> Logs(long eid, bool withDeleted) { return _store.Col("scanlogs").OfType<JObject>().Where(l => (long)l["EventId"] == eid && (withDeleted || !(bool)(l["IsDeleted"] ?? false))).OrderBy(l => (long)l["LogId"]); }
        IEnumerable<long> SignedJoinIds(long eid, long sid) { return Logs(eid, false).Where(l => sid == 0 || (long)l["SpotId"] == sid).Select(l => (long)l["JoinId"]).Distinct(); }

        /// <summary>Stores one log (a log whose LogGUID is known is not stored twice) and marks its join signed in.</summary>
        bool AddLog(JObject log, long eid)
        {
            if (eid > 0) log["EventId"] = eid;
            var guid = (string)log["LogGUID"];
            if (!string.IsNullOrEmpty(guid) && _store.Col("scanlogs").OfType<JObject>().Any(l => (string)l["LogGUID"] == guid)) return false;
            var join = _store.Col("joins").OfType<JObject>().FirstOrDefault(j => (long?)j["JoinId"] == ((long?)log["JoinId"] ?? -1) || (string)j["uuid"] == (string)log["UUId"]);
            if (join != null) { log["JoinId"] = join["JoinId"]; log["UUId"] = join["uuid"]; join["IsSignIn"] = true; join["UpdateTime"] = Now(); }
            log["LogId"] = _store.NextId("scanlogs", "LogId");
            if (string.IsNullOrEmpty(guid)) log["LogGUID"] = Guid.NewGuid().ToString();
            log["UpdateTime"] = Now();
            _store.Col("scanlogs").Add(log);
            return true;
        }

        /// <summary>Online check-in: finds the join by code; a second scan at the same spot (same direction) is a repeat and writes no log.</summary>
        JObject SignIn(Req r, long eid, long sid, string code, string[] fields)
        {
            var result = new JObject { { "Code", code }, { "Input", code }, { "EventId", eid }, { "SpotId", sid }, { "DeviceCode", r["deviceCode"] }, { "Direction", r.Int("direction", 0) },
                { "InputFromType", r["inputFromType"] }, { "ScanCounting", r.Long("counting") }, { "CanScan", true }, { "CanPrint", true }, { "IsSuccess", false }, { "IsRepeat", false } };
            var spot = _store.Find("spots", "SpotId", sid);
            var joins = Joins(eid, false).Where(j => !string.IsNullOrEmpty(code) && fields.Any(f => string.Equals((string)j[f], code, StringComparison.OrdinalIgnoreCase))).ToList();
            result["UserList"] = new JArray(joins);
            if (spot == null || (long)spot["EventId"] != eid || (bool)(spot["IsRecycled"] ?? false)) { result["CanScan"] = false; result["Message"] = "签到点不存在或已停止签到"; return result; }
            if (joins.Count == 0) { result["Message"] = "签到码无效，未找到参会者"; return result; }
            result["IsSuccess"] = true;
            if (joins.Count > 1) { result["Message"] = "找到多个参会者，请选择"; return result; }
            var join = joins[0];
            var previous = Logs(eid, false).FirstOrDefault(l => (long)l["JoinId"] == (long)join["JoinId"] && (long)l["SpotId"] == sid && (r.Int("direction", 0) == 0 || (int?)l["Direction"] == r.Int("direction", 0)));
            if (previous != null)
            {
                result["IsRepeat"] = true; result["LogId"] = previous["LogId"]; result["Message"] = "重复签到"; result["ScanLogs"] = new JArray(previous);
                return result;
            }
            var log = new JObject { { "EventId", eid }, { "SpotId", sid }, { "SpotTitle", spot["Title"] }, { "JoinId", join["JoinId"] }, { "UUId", join["uuid"] }, { "RealName", join["RealName"] },
                { "SignInCode", join["SignInCode"] }, { "ScanCounting", r.Long("counting") }, { "DeviceCode", r["deviceCode"] }, { "Direction", r.Int("direction", 0) },
                { "InputFromType", r["inputFromType"] }, { "AddTime", Now() }, { "CreateTime", Now() }, { "IsDeleted", false } };
            AddLog(log, eid);
            spot["ScanCount"] = ((int?)spot["ScanCount"] ?? 0) + 1;
            _store.Save();
            result["LogId"] = log["LogId"]; result["Message"] = "签到成功"; result["ScanLogs"] = new JArray(log);
            result["UserList"] = new JArray(join);
            return result;
        }

        /// <summary>Check-in counts of a spot (0: all spots); DateTimeSignInUserCount counts the joins signed in between startdatetime and enddatetime.</summary>
        object SpotStatistics(Req r)
        {
            long eid = r.Long("eid"), sid = r.Long("sid");
            DateTime from, to;
            var spotLogs = Logs(eid, false).Where(l => sid == 0 || (long)l["SpotId"] == sid).ToList();
            var inRange = spotLogs.Where(l => (!DateTime.TryParse(r["startdatetime"], out from) || ((DateTime?)l["AddTime"] ?? DateTime.MinValue) >= from) && (!DateTime.TryParse(r["enddatetime"], out to) || ((DateTime?)l["AddTime"] ?? DateTime.MinValue) <= to));
            var joins = Joins(eid, false).ToList();
            return Ok(new JObject { { "SpotId", sid }, { "SpotName", _store.Find("spots", "SpotId", sid)?["Title"] ?? "" }, { "ShouldSignInUserCount", joins.Count }, { "SignInUserCount", spotLogs.Select(l => (long)l["JoinId"]).Distinct().Count() },
                { "ScanLogCount", spotLogs.Count }, { "EventSignInUserCount", joins.Count(j => (bool)(j["IsSignIn"] ?? false)) }, { "EventJoinUserCount", joins.Count }, { "EventJoinReceiveCount", 0 },
                { "DateTimeSignInUserCount", inRange.Select(l => (long)l["JoinId"]).Distinct().Count() } });
        }

        void Unsign(IEnumerable<JObject> logs)
        {
            foreach (var l in logs.ToList())
            {
                l["IsDeleted"] = true; l["UpdateTime"] = Now();
                var join = _store.Find("joins", "JoinId", (long)l["JoinId"]);
                if (join != null && !Logs((long)l["EventId"], false).Any(o => (long)o["JoinId"] == (long)join["JoinId"])) { join["IsSignIn"] = false; join["UpdateTime"] = Now(); }
            }
            _store.Save();
        }

        object CancelSignIn(Req r)
        {
            var logs = Logs(r.Long("eid"), false).Where(l => (long)l["SpotId"] == r.Long("spotId") && (long)l["JoinId"] == r.Long("joinid")).ToList();
            if (logs.Count == 0) return Fail("该参会者在此签到点没有签到记录");
            Unsign(logs);
            return Ok(true);
        }

        object DeleteLog(Req r)
        {
            var logs = Logs(r.Long("eid"), false).Where(l => (long)l["LogId"] == r.Long("logid")).ToList();
            if (logs.Count == 0) return new JObject { { "success", false }, { "data", "签到记录不存在" } };
            Unsign(logs);
            return Ok(true);
        }

        object SignInStatus(Req r)
        {
            long eid = r.Long("eid"), sid = r.Long("spot");
            var spotLogs = Logs(eid, false).Where(l => (long)l["SpotId"] == sid).ToList();
            return Ok(new JObject { { "total", Joins(eid, false).Count() }, { "signIn", Joins(eid, false).Count(j => (bool)(j["IsSignIn"] ?? false)) },
                { "mycount", spotLogs.Select(l => (long)l["JoinId"]).Distinct().Count() }, { "mytotal", spotLogs.Count }, { "pickUp", 0 } });
        }

        object UploadClientScanLogs(Req r)
        {
            long eid = r.Long("eid");
            if (_store.Find("events", "EventId", eid) == null) return Fail("会议不存在");
            foreach (var j in JArray.Parse(r["joins"] ?? "[]").OfType<JObject>()) SaveJoin(j, eid);
            var n = JArray.Parse(r["scanlogs"] ?? "[]").OfType<JObject>().Count(l => AddLog(l, eid));
            var contacts = r["contacts"] ?? "[]";
            if (contacts != "[]") SaveEntities(r, "joincontacts", "JoinContactId", contacts);
            _store.Save();
            return Ok(n);
        }
        #endregion

        #region billing
        decimal Charge() { return _charge ?? 0m; }
        bool Vip() { return _vip ?? false; }

        /// <summary>Check-ins left: what the account was granted less the joins already signed in on its events.</summary>
        long Remaining(JObject u)
        {
            var used = Events(u).Sum(e => SignedJoinIds((long)e["EventId"], 0).Count());
            return Math.Max(0, (_remaining ?? 0) - used);
        }

        decimal Expected(long eid, JObject u) { return Joins(eid, false).Count() * ((decimal?)u?["PricePerJoin"] ?? 1m); }

        object ExpectedAmount(Req r)
        {
            var u = UserOf(r);
            return Ok(new JObject { { "UserId", u?["UserId"] ?? 0 }, { "CompanyId", u?["CompanyId"] ?? 0 }, { "EventId", r.Long("eid") }, { "CompanyCharge", Charge() },
                { "ExpectedAmount", Expected(r.Long("eid"), u) }, { "DistributeRoomStatus", 0 }, { "CheckType", r.Int("type", 0) } });
        }

        object EventAmount(Req r)
        {
            var u = UserOf(r);
            if (Charge() < Expected(r.Long("eid"), u))
                return new JObject { { "success", true }, { "total", -1 }, { "data", "账户余额不足，请充值" }, { "url", (string)u?["RechargeUrl"] ?? "" } };
            return new JObject { { "success", true }, { "total", (long)Charge() }, { "data", "" } };
        }
        #endregion

        #region other event data
        IEnumerable<JObject> Entities(string col, long eid) { return _store.Col(col).OfType<JObject>().Where(o => (long?)o["EventId"] == eid); }

        /// <summary>Saves one entity (a JSON object) or many (a JSON array) under the request's event; a new one gets the next id.
        /// Returns the saved entity, or the count for many.</summary>
        JObject SaveEntities(Req r, string col, string idField, string json)
        {
            if (string.IsNullOrEmpty(json)) return Fail("缺少数据");
            var token = JToken.Parse(json);
            var items = token is JArray ? token.OfType<JObject>().ToList() : new List<JObject> { (JObject)token };
            var saved = new List<JObject>();
            foreach (var item in items)
            {
                if (r.Long("eid") > 0 || item["EventId"] == null) item["EventId"] = r.Long("eid");
                var old = ((long?)item[idField] ?? 0) > 0 ? _store.Find(col, idField, (long)item[idField]) : null;
                if (old == null) { old = new JObject { { idField, _store.NextId(col, idField) } }; _store.Col(col).Add(old); }
                foreach (var p in item.Properties().Where(p => p.Name != idField)) old[p.Name] = p.Value;
                old["UpdateTime"] = Now();
                saved.Add(old);
            }
            _store.Save();
            return token is JArray ? Ok(saved.Count) : Ok(saved[0]);
        }

        JObject CustomSearch(Req r)
        {
            return _store.Col("customsearchfields").OfType<JObject>().FirstOrDefault(o => (long?)o["BusinessId"] == r.Long("businessId") && (long?)o["UserId"] == r.Long("userId") && (int?)o["SearchBusinessType"] == r.Int("SearchBusinessType", 0));
        }

        object SaveCustomSearch(Req r)
        {
            var o = CustomSearch(r);
            if (o == null)
            {
                o = new JObject { { "CustomSearchId", _store.NextId("customsearchfields", "CustomSearchId") }, { "BusinessId", r.Long("businessId") }, { "UserId", r.Long("userId") }, { "SearchBusinessType", r.Int("SearchBusinessType", 0) } };
                _store.Col("customsearchfields").Add(o);
            }
            o["TableFields"] = JToken.Parse(r["tableFields"] ?? "[]");
            o["UpdateTime"] = Now();
            _store.Save();
            return Ok(o);
        }

        object BatchEditJoins(Req r)
        {
            var ids = (r["ids"] ?? "").Split(',');
            if (string.IsNullOrEmpty(r["field"])) return Fail("缺少字段");
            var joins = Joins(r.Long("eid"), false).Where(j => ids.Contains((string)j["JoinId"]) || ids.Contains((string)j["uuid"])).ToList();
            foreach (var j in joins) { j[r["field"]] = r["value"]; j["UpdateTime"] = Now(); }
            _store.Save();
            return Ok(joins.Count);
        }

        /// <summary>Registers or updates a sign-in device, keyed by its device code.</summary>
        object SaveDevice(Req r)
        {
            if (string.IsNullOrEmpty(r["model"])) return Fail("缺少设备数据");
            var input = JObject.Parse(r["model"]);
            var device = _store.Col("devices").OfType<JObject>().FirstOrDefault(d => (string)d["DeviceCode"] == (string)input["DeviceCode"]);
            if (device == null) { device = new JObject { { "DeviceId", _store.NextId("devices", "DeviceId") } }; _store.Col("devices").Add(device); }
            foreach (var p in input.Properties().Where(p => p.Name != "DeviceId")) device[p.Name] = p.Value;
            device["UpdateTime"] = Now();
            _store.Save();
            return Ok(device);
        }

        object SaveScreenStyle(Req r)
        {
            var style = Entities("screenstyles", r.Long("eid")).FirstOrDefault(o => (string)o["FileConfigId"] == r["id"] && !string.IsNullOrEmpty(r["id"]));
            if (style == null) { style = new JObject { { "EventId", r.Long("eid") }, { "FileConfigId", Guid.NewGuid().ToString("N") } }; _store.Col("screenstyles").Add(style); }
            style["FileConfigName"] = r["name"]; style["FileConfigPath"] = r["path"]; style["Version"] = r.Int("version", 0); style["SystemSetting"] = r["setting"];
            _store.Save();
            return Ok(style);
        }
        #endregion

        #region devices, operation logs and device messages
        static bool InIds(string ids, JToken value) { return string.IsNullOrEmpty(ids) || ids.Split(',').Contains((string)value); }

        /// <summary>searchStartTime / searchEndTime are seconds since 1970 (0: no bound).</summary>
        static bool InTime(Req r, JToken time)
        {
            var t = time == null || time.Type == JTokenType.Null ? 0 : new DateTimeOffset((DateTime)time).ToUnixTimeSeconds();
            return (r.Long("searchStartTime") == 0 || t >= r.Long("searchStartTime")) && (r.Long("searchEndTime") == 0 || t <= r.Long("searchEndTime"));
        }

        static JObject Listed(List<JObject> all, Req r, string page, string size) { var o = Ok(Page(all, r.Int(page, 1), r.Int(size, 500))); o["total"] = all.Count; return o; }

        JObject Device(string code) { return _store.Col("devices").OfType<JObject>().FirstOrDefault(d => (string)d["DeviceCode"] == code); }

        /// <summary>The event's devices (last in the event, or with an operation log there) in the client's event-device shape.</summary>
        IEnumerable<JObject> EventDevices(long eid)
        {
            return _store.Col("devices").OfType<JObject>().Where(d => (long?)d["LastOwnerEventId"] == eid || Entities("deviceoperationlogs", eid).Any(l => (string)l["EventDeviceCode"] == (string)d["DeviceCode"])).Select(d =>
            {
                var o = (JObject)d.DeepClone();
                o["EventDeviceId"] = d["DeviceId"]; o["EventDeviceCode"] = d["DeviceCode"]; o["EventDeviceName"] = d["DeviceName"]; o["LastSpotId"] = d["LastOwnerSpotId"] ?? 0; o["EventId"] = eid;
                return o;
            });
        }

        /// <summary>A device's operation log runs from its time to the device's next log in the event.</summary>
        DateTime? LogEnd(JObject log)
        {
            return Entities("deviceoperationlogs", (long)log["EventId"]).Where(l => (string)l["EventDeviceCode"] == (string)log["EventDeviceCode"] && (long)l["LogId"] > (long)log["LogId"])
                .Select(l => (DateTime?)l["CreateTime"]).FirstOrDefault();
        }

        /// <summary>The joins signed in by the log's device during the log's time.</summary>
        List<JObject> LogJoins(long eid, long logId)
        {
            var log = Entities("deviceoperationlogs", eid).FirstOrDefault(l => (long)l["LogId"] == logId);
            if (log == null) return new List<JObject>();
            DateTime start = (DateTime)log["CreateTime"], end = LogEnd(log) ?? DateTime.MaxValue;
            var ids = Logs(eid, false).Where(l => (string)l["DeviceCode"] == (string)log["EventDeviceCode"] && (DateTime?)l["AddTime"] >= start && (DateTime?)l["AddTime"] < end).Select(l => (long)l["JoinId"]).Distinct().ToList();
            return Joins(eid, false).Where(j => ids.Contains((long)j["JoinId"])).ToList();
        }

        List<JObject> OperationLogs(Req r)
        {
            return Entities("deviceoperationlogs", r.Long("eid")).Select(l =>
            {
                var o = (JObject)l.DeepClone();
                o["EventDeviceId"] = Device((string)l["EventDeviceCode"])?["DeviceId"] ?? 0;
                o["SpotName"] = _store.Find("spots", "SpotId", (long?)l["SpotId"] ?? 0)?["Title"] ?? "";
                o["OperationStartTime"] = l["CreateTime"]; o["OperationEndTime"] = LogEnd(l);
                o["SignInCount"] = LogJoins((long)l["EventId"], (long)l["LogId"]).Count;
                return o;
            }).Where(o => InIds(r["deviceids"], o["EventDeviceId"]) && InIds(r["spotids"], o["SpotId"]) && InTime(r, o["OperationStartTime"])).OrderByDescending(o => (long)o["LogId"]).ToList();
        }

        IEnumerable<JObject> Relations(long eid) { return Entities("messagerelations", eid).OrderByDescending(m => (long)m["MessageRelationId"]); }

        /// <summary>A received message: its body with the receiving device's read state.</summary>
        JObject Detail(JObject relation)
        {
            var d = (JObject)_store.Find("devicemessages", "MessageBodyId", (long)relation["MessageBodyId"]).DeepClone();
            d["IsRead"] = relation["IsRead"]; d["ReadTime"] = relation["ReadTime"];
            d["ReciveDeviceId"] = relation["ReceiveEventDeviceId"]; d["ReciveDeviceCode"] = relation["ReceiveEventDeviceCode"]; d["ReciveDeviceName"] = relation["ReceiveEventDeviceName"];
            return d;
        }

        /// <summary>A sent message with its read status over all receivers (1 none read, 2 some, 3 all).</summary>
        JObject WithStatus(JObject body)
        {
            var o = (JObject)body.DeepClone();
            var read = Relations((long)body["EventId"]).Where(m => (long)m["MessageBodyId"] == (long)body["MessageBodyId"]).Select(m => (bool)m["IsRead"]).ToList();
            o["MessageStatus"] = read.All(x => !x) ? 1 : read.All(x => x) ? 3 : 2;
            return o;
        }

        object SaveMessage(Req r)
        {
            long eid = r.Long("eid");
            if (_store.Find("events", "EventId", eid) == null) return Fail("会议不存在");
            var codes = (r["toUsers"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Distinct().ToList();
            if (codes.Count == 0) return Fail("请选择接收消息的设备");
            var sender = Device(r["EventDeviceCode"]);
            var body = new JObject { { "MessageBodyId", _store.NextId("devicemessages", "MessageBodyId") }, { "EventId", eid }, { "UserId", UserOf(r)?["UserId"] ?? 0 }, { "MessageContent", r["MessageContent"] },
                { "SendTime", Now() }, { "EventDeviceId", sender?["DeviceId"] ?? 0 }, { "EventDeviceCode", r["EventDeviceCode"] }, { "SendEventDeviceName", sender?["DeviceName"] ?? r["EventDeviceCode"] },
                { "AccountName", r["AccountName"] }, { "SendToUsers", r["toUsers"] }, { "AllReciveDeviceName", string.Join(",", codes.Select(c => (string)Device(c)?["DeviceName"] ?? c)) } };
            _store.Col("devicemessages").Add(body);
            foreach (var code in codes)
                _store.Col("messagerelations").Add(new JObject { { "MessageRelationId", _store.NextId("messagerelations", "MessageRelationId") }, { "MessageBodyId", body["MessageBodyId"] }, { "EventId", eid }, { "UserId", body["UserId"] },
                    { "IsRead", false }, { "ReadTime", null }, { "ReceiveEventDeviceId", Device(code)?["DeviceId"] ?? 0 }, { "ReceiveEventDeviceCode", code }, { "ReceiveEventDeviceName", Device(code)?["DeviceName"] ?? code },
                    { "SendEventDeviceId", body["EventDeviceId"] }, { "SendEventDeviceCode", body["EventDeviceCode"] }, { "SendEventDeviceName", body["SendEventDeviceName"] }, { "SendDeviceLoginAccount", body["AccountName"] },
                    { "SendTime", body["SendTime"] }, { "MessageContent", body["MessageContent"] } });
            _store.Save();
            return Ok(body);
        }

        /// <summary>Marks the messages (MessageBodyId, or the ids list) read for the receiving device.</summary>
        object SetMessagesRead(Req r)
        {
            var ids = (r["ids"] ?? r["MessageBodyId"] ?? "").Split(',');
            var unread = _store.Col("messagerelations").OfType<JObject>().Where(m => (string)m["ReceiveEventDeviceCode"] == r["EventDeviceCode"] && ids.Contains((string)m["MessageBodyId"]) && !(bool)m["IsRead"]).ToList();
            foreach (var m in unread) { m["IsRead"] = true; m["ReadTime"] = Now(); }
            _store.Save();
            return Ok(unread.Count);
        }
        #endregion

        #region files and upgrade
        object Upload(Req r)
        {
            if (r.Files.Count == 0) return Fail("没有上传文件");
            var list = new JArray();
            foreach (var f in r.Files)
            {
                var rel = DateTime.Now.ToString("yyyyMMdd") + "/" + Guid.NewGuid().ToString("N") + Path.GetExtension(f.Key).ToLowerInvariant();
                var full = Path.Combine(_store.FilesDir, rel);
                Directory.CreateDirectory(Path.GetDirectoryName(full));
                File.WriteAllBytes(full, f.Value);
                var item = new JObject { { "Name", Path.GetFileName(f.Key) }, { "FileName", Path.GetFileName(f.Key) }, { "Path", "/Uploads/" + rel }, { "Size", f.Value.Length }, { "AddTime", Now() } };
                _store.Col("files").Add(item);
                list.Add(item);
            }
            _store.Save();
            return new JObject { { "success", true }, { "code", 0 }, { "message", "" }, { "data", list } };
        }

        object ServeFile(string rel)
        {
            var root = Path.GetFullPath(_store.FilesDir) + Path.DirectorySeparatorChar;
            var full = Path.GetFullPath(Path.Combine(_store.FilesDir, Uri.UnescapeDataString(rel)));
            if (!full.StartsWith(root) || !File.Exists(full)) return Raw.Text("file not found", 404);
            return new Raw { ContentType = "application/octet-stream", Bytes = File.ReadAllBytes(full) };
        }

        /// <summary>Latest version for a product key: the "upgrades" entry of the data file whose zip lies in the files folder; else the caller's own version.</summary>
        object LastVersion(Req r)
        {
            var entry = _store.Obj("upgrades")[r["from"] ?? ""] as JObject;
            var file = entry == null ? null : Path.Combine(_store.FilesDir, (string)entry["file"] ?? "");
            if (file == null || !File.Exists(file))
                return new JObject { { "version", r["version"] ?? "" }, { "filesize", "0" }, { "url", "" }, { "must", "0" } };
            return new JObject { { "version", entry["version"] }, { "filesize", new FileInfo(file).Length.ToString() },
                { "url", BaseUri + "files/" + ((string)entry["file"]).TrimStart('/') }, { "must", (string)entry["must"] ?? "0" } };
        }
        #endregion
    }
}
