/*
 * Declares the HTTP contract of a local-network WCF service through which outside programs drive
 * this sign-in application. Those programs include printing tools, external readers, self-service
 * sign-in machines and face-recognition tools. Each operation maps a GET query string or a POST
 * body onto method parameters through its UriTemplate, and returns JSON for most routes. The calls
 * reach events, spots, attendees, scan and print logs, chest-card designs, files and avatars,
 * machine login state and sign-in actions. A caller can use the result of one route as input to
 * another. For example, a SignInWithCodeResult returned by a sign-in route can be posted back to
 * /displayResult.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Xml;
using SignIn.Common;
using SignIn.Common.Filters;
using SignIn.Entity;
using SignIn.Entity.ExternalDevice;
using SignIn.Framework;
using SignIn.Framework.Helper.LanService;
using System.ServiceModel.Web;
using System.IO;
using System.ServiceModel.Description;
using System.ServiceModel.Activation;
using SignIn.Entity.ChestCardDesign;
using SignIn.Entity.Sign;
using SignIn.Entity.SelfServiceMachine;

namespace SignIn.Presenters.LanServices
{
    /// <summary>
    /// This attribute has no arguments, so the contract is named after the interface. Every member
    /// carries [OperationContract], and all but JsonpGetSpots use WebInvoke. The routes only work
    /// when the service is hosted with the web HTTP programming model, so that UriTemplate dispatch
    /// is active. Two operations with the same HTTP method and equivalent templates cannot both be
    /// dispatched. With Bare, a POST takes a single unwrapped body parameter. With Wrapped, the
    /// JSON request is an object keyed by parameter names, and the reply is wrapped as
    /// OperationNameResult. WrappedRequest wraps only the request. Stream results bypass the
    /// serializer, and byte[] values travel in JSON as number arrays.
    /// </summary>
    [ServiceContract()]
    public interface IQDService
    {
        /// <summary>
        /// 推送打印某个签到用户的数据
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="spotId"></param>
        /// <param name="joinId"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   UriTemplate = "/print?eventId={eventId}&spotId={spotId}&joinId={joinId}",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   ResponseFormat = WebMessageFormat.Json)]
        ActionResult PushPrintOneUser(long eventId, long spotId, long joinId);

        /// <summary>
        /// 推送打印某个签到用户的数据
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="spotId"></param>
        /// <param name="uuid"></param>
        /// <param name="fromType">数据来源类型</param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   UriTemplate = "/printJoin?eventId={eventId}&spotId={spotId}&uuid={uuid}&fromType={fromType}",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   ResponseFormat = WebMessageFormat.Json)]
        ActionResult PushPrintJoin(long eventId, long spotId, string uuid, string fromType);

        /// <summary>
        /// Works like /printJoin but also carries designId, and its path is /printJoinByDesignId
        /// rather than /printJoin. The query keys must keep the exact names inside the braces,
        /// because WCF binds each brace variable to the parameter of the same name. For example,
        /// /printJoinByDesignId?eventId=3&amp;spotId=7&amp;uuid=abc&amp;designId=12&amp;fromType=x
        /// calls this with eventId 3, spotId 7, uuid "abc", designId 12 and fromType "x". The three
        /// long parameters are converted from text, so a non-numeric value such as designId=a fails
        /// to bind and the method is not reached. Renaming a parameter without updating the
        /// template breaks that binding.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   UriTemplate = "/printJoinByDesignId?eventId={eventId}&spotId={spotId}&uuid={uuid}&designId={designId}&fromType={fromType}",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   ResponseFormat = WebMessageFormat.Json)]
        ActionResult PushPrintJoinByDesign(long eventId, long spotId, string uuid, long designId, string fromType);

        /// <summary>
        /// 获取热点的签到数量
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="spotId"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   UriTemplate = "/spot/signincount?eventId={eventId}&spotId={spotId}",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<long> GetSpotSignInCount(long eventId, long spotId);

        /// <summary>
        /// 外部程序请求获取本程序的标识
        /// </summary>
        /// <param name="regId"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/app?id={regId}",
                   ResponseFormat = WebMessageFormat.Json)]
        ActionResult GetId(string regId);

        /// <summary>
        /// 外部程序测试本程序还在不在的标识
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/logout?code={code}",
                   ResponseFormat = WebMessageFormat.Json)]
        ActionResult LogOut(string code);


        /// <summary>
        /// 外部程序获取本程序相关的信息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/device?code={code}",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<CLSignInDevice> GetDevice(string code);


        /// <summary>
        /// 保存本程序相关的信息
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/device/add",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<CLSignInDevice> SaveDevice(CLSignInDevice device);

        /// <summary>
        /// 外部程序通过此接口获取 当前的事件对象
        /// </summary>
        /// <param name="eventId">事件ID</param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   UriTemplate = "/event?id={eventId}",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<CLEvent> GetEvent(long eventId);

        /// <summary>
        /// 外部程序通过此接口获取 当前激活的签到热点
        /// </summary>
        /// <param name="eventId"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   UriTemplate = "/activespot?id={eventId}",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<CLSpot> GetActivedSpot(long eventId);

        /// <summary>
        /// 外部程序通过此接口获取 事件列表
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   UriTemplate = "/events",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<List<CLEvent>> GetEvents();

        /// <summary>
        /// 通过此接口，获取某个参会者
        /// </summary>
        /// <param name="joinid"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   UriTemplate = "/user?id={joinid}",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<CLEventUserJoin> GetOneJoin(long joinid);

        /// <summary>
        /// Takes three lookup keys in one GET: uuid as text, plus joinid and id as longs. It is
        /// served from /oneuser, while /user?id={joinid} above binds its single query key id to a
        /// parameter named joinid. Here the key id binds to the separate parameter id, and joinid
        /// has its own key. A query such as /oneuser?uuid=u1&amp;joinid=9&amp;id=0 passes all three
        /// values together. The contract alone does not say which key decides the match. Like
        /// GetOneJoin, the attendee comes back inside WarpedResponse&lt;CLEventUserJoin&gt;.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   UriTemplate = "/oneuser?uuid={uuid}&joinid={joinid}&id={id}",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<CLEventUserJoin> GetUserByUUId(string uuid, long joinid, long id);

        /// <summary>
        /// 通过此接口，获取某些参会者列表
        /// </summary>
        /// <param name="mobile"></param>
        /// <param name="eventId"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/userlist?mobile={mobile}&eid={eventId}",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<List<CLEventUserJoin>> GetJoinByMobile(long eventId, string mobile);


        /// <summary>
        /// 通过此接口，获取某个签到热点
        /// </summary>
        /// <param name="spotId"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   UriTemplate = "/spot?id={spotId}",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<CLSpot> GetOneSpot(long spotId);

        /// <summary>
        /// 通过此接口，某个事件下的签到热点列表
        /// </summary>
        /// <param name="eventId"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   UriTemplate = "/spots?eid={eventId}",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<List<CLSpot>> GetSpotList(long eventId);


        /// <summary>
        /// 通过此接口，批量获取某些参会者
        /// </summary>
        /// <param name="eid"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/users?eid={eid}&jids={jids}",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<List<CLEventUserJoin>> GetJoinList(long eid, string jids);


        /// <summary>
        /// 通过此接口，获取某个事件下的通讯录（这些人的签到方向一般都是签退）
        /// </summary>
        /// <param name="eid"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/contacts?eid={eid}",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<List<CLJoinContact>> GetContactList(long eid);


        /// <summary>
        /// 通过此接口，获取某个事件下的签到记录
        /// </summary>
        /// <param name="eid"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/scanlist?eid={eid}",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<List<CLScanLog>> GetScanLogList(long eid);


        /// <summary>
        /// 通过此接口，获取外部签到设备的状态是否已连接
        /// </summary>
        /// <param name="type"></param>
        /// <param name="connected"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/externalstatus?type={type}&connected={connected}",
                   ResponseFormat = WebMessageFormat.Json)]
        ActionResult ExternalDeviceStatusChanged(string type, bool connected);


        /// <summary>
        /// 通过此接口，获取外部签到设备读取的数据
        /// </summary>
        /// <param name="type"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST",
                   BodyStyle = WebMessageBodyStyle.Wrapped,
                   UriTemplate = "/externaldata",
                   ResponseFormat = WebMessageFormat.Json)]
        ActionResult ExternalDeviceReadData(string type, string data);


        /// <summary>
        /// 外部程序通知保存某个参会者
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/user/add",
                   ResponseFormat = WebMessageFormat.Json,
                   RequestFormat = WebMessageFormat.Json)]
        WarpedResponse<CLEventUserJoin> SaveUser(CLEventUserJoin user);

        /// <summary>
        /// 外部程序通知保存参会者列表
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="users"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST",
                   BodyStyle = WebMessageBodyStyle.Wrapped,
                   UriTemplate = "/user/adds",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<long> SaveUserList(long eid, List<CLEventUserJoin> users);


        /// <summary>
        /// 通过此接口，获取某个事件下的打印组列表
        /// </summary>
        /// <param name="eid"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/printgroup?eid={eid}",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<List<CLPrintGroup>> GetPrintGroupList(long eid);

        /// <summary>
        /// 外部程序通知获取某个文件内容（这个外部程序一般是打印程序）
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/file?path={fileName}&eid={eventId}",
                   ResponseFormat = WebMessageFormat.Json)]
        Stream GetFileStream(long eventId, string fileName);


        /// <summary>
        /// 外部程序通知上传某个文件（这个外部程序一般是打印程序）
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="fileName"></param>
        /// <param name="fileData"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST",
                   BodyStyle = WebMessageBodyStyle.Wrapped,
                   UriTemplate = "/upload",
                   ResponseFormat = WebMessageFormat.Json)]
        string UploadFile(long eventId, string fileName, byte[] fileData);



        /// <summary>
        /// 外部程序通知上传头像 并保存为文件路径返回
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="fileName"></param>
        /// <param name="fileData"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST",
                   BodyStyle = WebMessageBodyStyle.Wrapped,
                   UriTemplate = "/uploadavatar",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<string> UploadAvatar(long eid, string fileName, byte[] fileData);

        /// <summary>
        /// 外部程序通知 获取某个头像文件
        /// </summary>
        /// <param name="eid">活动id</param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/downloadavatar?fileName={fileName}&eid={eid}",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<byte[]> DownloadAvatar(long eid, string fileName);

        /// <summary>
        /// 活动 签退扫码统计
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="spotId"></param>
        /// <param name="scanCounting"></param>
        /// <param name="deviceCode"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/statis?eid={eid}&sid={spotId}&c={scanCounting}&deviceCode={deviceCode}",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<Dictionary<string, long>> GetStatis(long eid, long spotId, long scanCounting, string deviceCode = "");


        /// <summary>
        /// 修改某个参会人的属性值
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="joinids"></param>
        /// <param name="key"></param>
        /// <param name="kvalue"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/edituser?eid={eid}&joinids={joinids}&key={key}&value={kvalue}",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<ActionResult> EditOneUserValue(long eid, string joinids, string key, string kvalue);

        /// <summary>
        /// 批量修改参会人属性
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="signInCode"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST",
                   BodyStyle = WebMessageBodyStyle.Wrapped,
                   UriTemplate = "/editUserBySignInCode",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<ActionResult> EditUserBySignInCode(long eid, string signInCode, List<KeyValueItem> items);

        /// <summary>
        /// 绑定卡片号
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="joinid"></param>
        /// <param name="spotId"></param>
        /// <param name="id"></param>
        /// <param name="uuid"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/bindcode?eid={eid}&joinid={joinid}&sid={spotId}&id={id}&uuid={uuid}&code={code}",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<CLEventUserJoin> BindCode(long eid, long spotId, long joinid, long id, string uuid, string code);

        /// <summary>
        /// 通过此接口，获取某个事件中，某个扫码记数下的签到人
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="spotId"></param>
        /// <param name="scanCounting"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/scanuser?eid={eid}&sid={spotId}&c={scanCounting}",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<List<CLEventUserJoin>> GetScanUser(long eid, long spotId, long scanCounting);

        /// <summary>
        /// 通过此接口，用户扫描带胸卡页码的二维码导去某页胸卡
        /// </summary>
        /// <param name="data"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/topage?data={data}&page={page}",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<string> ChangedPage(string data, string page);

        /// <summary>
        /// 获取所有已经配置的胸卡页面
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/usepage?page={page}",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<List<string>> UsedPage(string page);


        /// <summary>
        /// The richest sign-in route, with seven query variables. direction is parsed as an int and
        /// checkCanPrint as a bool from text such as "true". For example,
        /// /signin?eid=1&amp;sid=2&amp;code=A1&amp;deviceCode=D&amp;direction=1&amp;checkCanPrint=true
        /// yields eid 1, spotid 2, code "A1", direction 1 and checkCanPrint true. The C# defaults
        /// of 0, false and "" matter only to callers that hold the interface type. Over HTTP, the
        /// values come from the query binding. Unlike most routes, it returns SignInWithCodeResult
        /// directly rather than inside WarpedResponse. The batch variant /signinbypersonids wraps a
        /// list of the same type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/signin?eid={eid}&sid={spotid}&code={code}&deviceCode={deviceCode}&direction={direction}&checkCanPrint={checkCanPrint}&inputFromType={inputFromType}",
                   ResponseFormat = WebMessageFormat.Json)]
        SignInWithCodeResult SignInWithCode(long eid, long spotid, string code, string deviceCode, int direction = 0, bool checkCanPrint = false, string inputFromType = "");

        /// <summary>
        /// 进行人员签到
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="spotid"></param>
        /// <param name="personId"></param>
        /// <param name="deviceCode"></param>
        /// <param name="direction"></param>
        /// <param name="checkCanPrint"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/signinbypersonid?eid={eid}&sid={spotid}&personId={personId}&deviceCode={deviceCode}&direction={direction}&checkCanPrint={checkCanPrint}",
                   ResponseFormat = WebMessageFormat.Json)]
        SignInWithCodeResult SignInWithPersonId(long eid, long spotid, string personId, string deviceCode, int direction = 0, bool checkCanPrint = false);

        /// <summary>
        /// 按照逗号分隔的标识号批量签到
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="spotid"></param>
        /// <param name="personIds"></param>
        /// <param name="deviceCode"></param>
        /// <param name="direction"></param>
        /// <param name="checkCanPrint"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/signinbypersonids?eid={eid}&sid={spotid}&personIds={personIds}&deviceCode={deviceCode}&direction={direction}&checkCanPrint={checkCanPrint}",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<List<SignInWithCodeResult>> SignInWithPersonIds(long eid, long spotid, string personIds, string deviceCode, int direction = 0, bool checkCanPrint = false);

        /// <summary>
        /// 根据条件搜索参会人
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="filter"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST",
                   BodyStyle = WebMessageBodyStyle.Wrapped,
                   UriTemplate = "/user/search",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<PagerDto<CLEventUserJoin>> SearchJoinsPage(long eid, FilterCondition filter, int pageIndex, int pageSize);

        /// <summary>
        /// Returns the spot groups of one event, filtered by the spotType query value, which is
        /// parsed as an int. For example, /spot/spotgroups?eid=8&amp;spotType=2 passes eid 8 and
        /// spotType 2. The default of 0 applies to in-process callers that omit the argument. The
        /// path sits under /spot/, next to /spot/signincount and /spot/spotsignincount. A change to
        /// any of these templates must keep them distinct for GET.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/spot/spotgroups?eid={eid}&spotType={spotType}",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<List<CLSpotGroup>> GetEventSpotGroups(long eid, int spotType = 0);

        /// <summary>
        /// 保存打印签到记录
        /// </summary>
        /// <param name="log"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/printlog/add",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<PrintCardLog> SavePrintCardLog(PrintCardLog log);

        /// <summary>
        /// 批量保存打印签到记录
        /// </summary>
        /// <param name="logs"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST",
                   BodyStyle = WebMessageBodyStyle.Wrapped,
                   UriTemplate = "/printlog/adds",
                   ResponseFormat = WebMessageFormat.Json)]
        ActionResult SavePrintCardLogs(List<PrintCardLog> logs);

        /// <summary>
        /// 获取某个事件下所有参会人的打印签到记录的统计
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="uid"></param>
        /// <param name="sid"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/printlogcount?eid={eid}&uid={uid}&sid={sid}",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<Dictionary<long, Dictionary<string, int>>> GetEventJoinAllPrintCardLogCount(long eid, string uid, long sid = 0);
        /// <summary>
        /// 获取某个事件下全部打印签到记录
        /// </summary>
        /// <param name="eid"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/printlogs?eid={eid}",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<List<PrintCardLog>> GetEventAllPrintCardLogs(long eid);

        /// <summary>
        /// 获取某个热点的签到数量与总可签到用户数
        /// </summary>
        /// <param name="queryInfo"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/spot/spotsignincount",
                   ResponseFormat = WebMessageFormat.Json,
                   RequestFormat = WebMessageFormat.Json)]
        WarpedResponse<EventJoinScanSpotStatistics> GetSpotSignInCountInfo(EventStatisticsQueryInfo queryInfo);

        /// <summary>
        /// 记录设备操作记录
        /// </summary>
        /// <param name="log"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/devicelog/add",
                   ResponseFormat = WebMessageFormat.Json)]
        ActionResult SaveDeviceOperationLog(SignInDeviceOperationLog log);

        /// <summary>
        /// Unlike every other operation here, this one uses WebGet, declares XML as its response
        /// format and returns void. As a result, the contract defines no response body from a
        /// return value. The path /jsonp/spots is separate from /spots?eid={eid}. Both take an eid
        /// query value, but only /spots returns a WarpedResponse list. Because the result type is
        /// void, changing the format here has no effect on serialized output.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "/jsonp/spots?eid={eid}", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Xml)]
        void JsonpGetSpots(long eid);

        /// <summary>
        /// 验证外部批量添加参会人员的接口密钥
        /// </summary>
        /// <param name="pwd"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/verifypassword?pwd={pwd}",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<bool> VerifyPassword(string pwd);

        /// <summary>
        /// 获取某个活动中微信签到热点的集合
        /// </summary>
        /// <param name="eid"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/GetWxSignInSpots?eid={eid}",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<List<WxSignInSpot>> GetWxSignInSpots(long eid);

        /// <summary>
        /// 获取或者按照签到热点的设置自动创建微信签到热点
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="sid"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/GetOrCreateWxSignInSpots?eid={eid}&sid={sid}",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<List<WxSignInSpot>> GetOrCreateWxSignInSpots(long eid, long sid);

        /// <summary>
        /// 保存签到热点与微信签到热点的绑定
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="spotId"></param>
        /// <param name="wxSpotId"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/SaveWxSignInSpotBound?eid={eid}&spotId={spotId}&wxSpotId={wxSpotId}",
                   ResponseFormat = WebMessageFormat.Json)]
        ActionResult SaveWxSignInSpotBound(long eid, long spotId, long wxSpotId);

        /// <summary>
        /// 签到机登录
        /// </summary>
        /// <param name="authAccessCode"></param>
        /// <param name="machineCode"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/signmachinelogin?authAccessCode={authAccessCode}&machineCode={machineCode}",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<SelfMachineUseAuthorizationInfo> LoginSignMachine(string authAccessCode, string machineCode);

        /// <summary>
        /// 发送自助签到机导航的网址
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "/signmachineurl?url={url}", ResponseFormat = WebMessageFormat.Json)]
        ActionResult SendSignMachineUrl(string url);

        /// <summary>
        /// 签到机修改登录参数
        /// </summary>
        /// <param name="authAccessCode"></param>
        /// <param name="machineCode"></param>
        /// <param name="spot"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST",
           BodyStyle = WebMessageBodyStyle.WrappedRequest,
           UriTemplate = "/signmachinechange",
           ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<SelfMachineUseAuthorizationInfo> ChangeSelfMachineUseAuth(string authAccessCode, string machineCode, CLSpot spot);

        /// <summary>
        /// Takes no parameters, so any request to /signmachineinit has nothing of its own to bind.
        /// The returned SelfMachineInitInfo depends only on the state the service holds when the
        /// call arrives. It belongs to the self-service machine routes with login, change, logout,
        /// suspend and app config. Of those, only login and change pass an authAccessCode and a
        /// machineCode in the request.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "/signmachineinit", ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<SelfMachineInitInfo> GetSelfMachineInitInfo();

        /// <summary>
        /// 签到机登出
        /// </summary>
        /// <param name="authAccessCode"></param>
        /// <param name="machineCode"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/signmachinelogout?authAccessCode={authAccessCode}",
                   ResponseFormat = WebMessageFormat.Json)]
        ActionResult SignMachineLogout(string authAccessCode);


        /// <summary>
        /// 查询热点是否已经被远程暂停签到
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/signmachinesuspend",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<bool> GetSuspended();

        /// <summary>
        /// A parameterless counterpart of /spot/signincount. That route takes eventId and spotId
        /// explicitly, while this one takes neither. The count therefore reflects whatever spot the
        /// service currently treats as current, and that choice can change through
        /// /ChangeActivedSpot, which posts a CLSpot. The value is a long inside WarpedResponse, the
        /// same shape GetSpotSignInCount returns.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/signmachinespotsigninjoincount",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<long> GetCurrentSpotSignInJoinCount();

        /// <summary>
        /// 通知保存参会人的照片
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST",
                   BodyStyle = WebMessageBodyStyle.WrappedRequest,
                   UriTemplate = "/savejoinphoto",
                   ResponseFormat = WebMessageFormat.Json)]
        ActionResult SignMachineSaveJoinPhoto(string uuid, string filename);

        /// <summary>
        /// Exposes the current AppConfig to self-service machines without any query values. Like
        /// the other /signmachine routes without parameters, the reply cannot vary with the request
        /// itself. It uses a plain GET with a Bare body, so the JSON reply is the WarpedResponse
        /// object itself, not an OperationNameResult wrapper.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/signmachineappconfig",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<AppConfig> GetCurrentAppConfig();

        /// <summary>
        /// 通过此接口，获取某个微信扫码获取的记录对应的参会人
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="sid"></param>
        /// <param name="guids"></param>
        /// <param name="needCheckCanPrint"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/GetWxSignInJoins?eid={eid}&sid={sid}&guids={guids}&needCheckCanPrint={needCheckCanPrint}",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<List<WxSignInResult>> GetWxSignInResults(long eid, long sid, string guids, bool needCheckCanPrint = false);

        /// <summary>
        /// 通过此接口，设置微信签到记录为已处理
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="sid"></param>
        /// <param name="logIds"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/SetWxSignInComplated?eid={eid}&sid={sid}&logIds={logIds}",
                   ResponseFormat = WebMessageFormat.Json)]
        ActionResult SetWxSignInComplated(long eid, long sid, string logIds);


        /// <summary>
        /// 通知程序切换当前激活的签到热点
        /// </summary>
        /// <param name="spot"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST",
                    BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/ChangeActivedSpot",
                   ResponseFormat = WebMessageFormat.Json)]
        ActionResult ChangeActivedSpot(CLSpot spot);


        /// <summary>
        /// Returns the chest-card designs for an event. The designId query value is parsed as a
        /// long and has a C# default of 0 for in-process callers. For example,
        /// /carddesigns?eid=4&amp;designId=15 passes eid 4 and designId 15, and the result is still
        /// a list. The same long design id is what /printJoinByDesignId accepts, so a design listed
        /// here can be named in a print push.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/carddesigns?eid={eid}&designId={designId}",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<List<ChestCardDesign>> GetEventCardDesigns(long eid, long designId = 0);



        /// <summary>
        /// 获取或缓存活动的参会人数，可签到参会人数，已签到数量
        /// </summary>
        /// <param name="eid"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/eventcansigninjoincount?eid={eid}",
                   ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<EventCanSignInJoinCountInfo> GetEventCanSignInJoinCountInfo(long eid);


        /// <summary>
        /// 取消某个参会人的某个热点的签到
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="sid"></param>
        /// <param name="jid"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                    BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/cancelsignin?eid={eid}&sid={sid}&jid={jid}",
                   ResponseFormat = WebMessageFormat.Json)]
        ActionResult CancelSignIn(long eid, long sid, long jid);

        /// <summary>
        /// 访问WWW文件夹内容
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
                    BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/www/{*content}",
                   ResponseFormat = WebMessageFormat.Xml)]
        Stream WebStream(string content);

        /// <summary>
        /// 保存外部设备记录
        /// </summary>
        /// <param name="logs"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST",
                   BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/extdevicelog/adds",
                   ResponseFormat = WebMessageFormat.Json)]
        ActionResult SaveExtDeviceLogs(List<ExternalDeviceStatusLog> logs);

        /// <summary>
        /// 发送展现滚动签到结果的命令：签到一次获取一次，公用这个接口
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST",
                    BodyStyle = WebMessageBodyStyle.Bare,
                   UriTemplate = "/displayResult",
                   ResponseFormat = WebMessageFormat.Json,
                   RequestFormat = WebMessageFormat.Json)]
        ActionResult DisplayOtherSignInResult(SignInWithCodeResult result);

        /// <summary>
        /// 获取4.0签字板所需要用到的数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
            BodyStyle = WebMessageBodyStyle.Bare,
            UriTemplate = "/getcurrentsigninfo",
            ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<SignInfo> GetCurrentSignInfo();

        /// <summary>
        /// 设置当前签名图片
        /// </summary>
        /// <param name="signImgBase64"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST",
           BodyStyle = WebMessageBodyStyle.WrappedRequest,
           UriTemplate = "/submitsign",
           ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<bool> SubmitSign(string signImgBase64);

        /// <summary>
        /// 保存人脸识别定位的人脸区域图片
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="faceCutImage"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST",
           BodyStyle = WebMessageBodyStyle.WrappedRequest,
           UriTemplate = "/user/savefacecutImage",
           ResponseFormat = WebMessageFormat.Json,
           RequestFormat = WebMessageFormat.Json)]
        WarpedResponse<bool> SaveUserFaceCutImage(string uuid, string faceCutImage);

        /// <summary>
        /// 获取人脸识别程序的版本
        /// </summary>
        /// <param name="eid"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
           BodyStyle = WebMessageBodyStyle.Bare,
           UriTemplate = "/faceidentify/engver?eid={eid}",
           ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<FaceIdentifyEngineVersion> GetFaceIdentifyEngineVersion(long eid);

        /// <summary>
        /// 检查引擎类型是否和使用的识别引擎一致
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="engineType"></param>
        /// <returns>null 结果为空表示没有照片可以判定，true表示一致，false表示不一致</returns>
        [OperationContract]
        [WebInvoke(Method = "GET",
           BodyStyle = WebMessageBodyStyle.Bare,
           UriTemplate = "/faceidentify/checkenginetype?eid={eid}&engineType={engineType}",
           ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<bool?> CheckUsedFaceEngineType(long eid, string engineType);

    }
}
