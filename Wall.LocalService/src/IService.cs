/*
 * Declares two WCF contracts that are called over plain HTTP GET. IWallControlService serves a
 * control panel: it reads its home entry, lists module items, sends a command and reads the latest
 * commands. IWallService covers the wall itself: apps, users, sync logs, guess users, shake
 * rounds, lucky draws, the QR code and static resources. Each operation's UriTemplate maps URL
 * path and query values onto method parameters, and most replies are JSON wrapped in
 * WarpedResponse or LibListReturn.
 */
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Xml;
using System.Collections;
using SignIn.Entity;
using Wall.LocalService.Entry;

namespace Wall.LocalService
{
    /// <summary>
    /// Every operation here is a GET whose inputs come only from the URL. With BodyStyle Bare, the
    /// returned object is itself the JSON body, with no extra wrapper element around it. WWWStream
    /// returns a Stream, so it is written as raw bytes and its Xml response format has no effect.
    /// Its {*content} wildcard passes it the whole rest of the path, slashes included.
    /// </summary>
    [ServiceContract]
    public interface IWallControlService
    {
        /// <summary>
        /// Takes no input, so the reply depends only on state held by the service. Its Menus use
        /// the ControlFunMenu type from SignIn.Entity.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetHomeEntry", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<ControlHomeEntry> GetHomeEntry();

        /// <summary>
        /// Returns the whole item list for one module name in a single wrapped reply.
        /// GetWallControlItem below reads a single item by the same module name plus an id.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetWallControlItems?moduleName={moduleName}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<List<ControlItem>> GetWallControlItems(string moduleName);

        /// <summary>
        /// Both values arrive as raw strings, so any id text reaches the method unparsed.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetWallControlItem?moduleName={moduleName}&id={id}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<ControlItem> GetWallControlItem(string moduleName, string id);

        /// <summary>
        /// Three of the five query values are converted before the method runs: sendClientType to
        /// the SendClientType enum, commandType to int and itemId to long. moduleName and
        /// itemObjectId stay text. A value that cannot be converted, such as itemId=abc, fails the
        /// request before SendCmd is called. The reply carries the resulting CLControlItemCmd.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SendCmd?sendClientType={sendClientType}&commandType={commandType}&moduleName={moduleName}&itemObjectId={itemObjectId}&itemId={itemId}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<CLControlItemCmd> SendCmd(SendClientType sendClientType, int commandType, string moduleName, string itemObjectId, long itemId);

        /// <summary>
        /// Takes no parameters. GetBigScreenLatestCmd below returns the same command type but also
        /// takes an int commandType from the query string.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetLatestCmd", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<CLControlItemCmd> GetLatestCmd();

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetBigScreenLatestCmd?commandType={commandType}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<CLControlItemCmd> GetBigScreenLatestCmd(int commandType);

        /// <summary>
        /// The image comes back as a string inside the JSON wrapper, not as a Stream, so any binary
        /// data must be encoded as text to fit.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetScreenImg", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<string> GetScreenImg();

        /// <summary>
        /// Template matching decodes the url value once. A target that has its own query string
        /// must therefore be percent-encoded by the caller, or its &amp; characters split it into
        /// separate keys of this request.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/OpenUrl?url={url}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<bool> OpenUrl(string url);

        /// <summary>
        /// 引用资源文件
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/www/{*content}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Xml)]
        Stream WWWStream(string content);
    }

    /// <summary>
    /// Every operation is a GET built from a UriTemplate. Placeholder names are matched to
    /// parameter names without regard to case, so /app?fromname= binds fromName and the
    /// {luckyItemId} placeholder binds LuckyItemId. Callers must send the URL key, which can differ
    /// from the parameter name: FecthGuessUser reads the key type into fromtype. Most replies are
    /// WarpedResponse or LibListReturn wrappers. ChangeToWall, ShakeStart, GetAppHomeEntry and
    /// GetLuckyModel return bare objects, and HomePage writes an XmlElement as XML.
    /// GetShakeTopUserList takes itemId as int, where others take long, and needCount and NeedList
    /// arrive as unparsed strings.
    /// </summary>
    [ServiceContract]
    public interface IWallService
    {

        /// <summary>
        /// 获取 应用
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/app?fromname={fromname}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<AppEntry> GetAppEntry(string fromName);


        /// <summary>
        /// 删除用户
        /// </summary>
        /// <param name="idlist">参数类型(个人ID列表)</param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/user/remove?idlist={idlist}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<int> RemoveUser(string idlist);


        /// <summary>
        /// 获取数据同步LOG
        /// </summary>
        /// <param name="topn"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/logs?topn={topn}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<IList<CLSynLog>> GetSynLog(int topn);


        /// <summary>
        /// 修改Appwalll
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/ChangeToWall?wallId={wallId}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        int ChangeToWall(string wallId);


        /// <summary>
        /// 摇一摇启动时调用
        /// </summary>
        /// <returns>返回冻结间隔(秒)</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/shakeready?wallId={wallId}&itemId={itemId}&force={force}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<long> ShakeReady(string wallId, long itemId,bool force);

        /// <summary>
        /// 点击开始
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/ShakeStart?wallId={wallId}&itemId={itemId}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        ShakeState ShakeStart(string wallId, long itemId);

        /// <summary>
        /// 获取缓存首页摇奖列表
        /// 与电脑版保持一致
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/homepage", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        AppHomeEntry GetAppHomeEntry();


        /// <summary>
        /// 获取所有墙
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/walllist?page={page}&pagesize={pagesize}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        LibListReturn<CLWall> GetWallList(int page, int pagesize);


        /// <summary>
        /// 获取预设值
        /// </summary>
        /// <param name="count">数量</param>
        /// <param name="sortid">指定获取排列顺序的记录值</param>
        /// <param name="fromtype">请求类型 (指定是否是 received(已经获取过的)  ，打开模式：guess是预测模式 ）</param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/guessuser/fetch?sortid={sortid}&type={fromtype}&count={count}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<List<CLGuessUser>> FecthGuessUser(int count, int sortid, string fromtype);


        /// <summary>
        /// 获取指定类型的预设人员数量
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/guessuser/count?type={fromtype}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<long> GuessUserCount(string fromtype);

        /// <summary>
        /// Reads the same type key as /guessuser/count and /guessuser/fetch, but returns CLPerson
        /// records rather than CLGuessUser ones.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/guessuser/runuser?type={fromtype}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<IList<CLPerson>> GuessUserPreList(string fromtype);

        /// <summary>
        /// The id is passed as a string here and in ResetGuessUser, so its format is never checked
        /// during template binding. The reply wraps an int.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/guessuser/remove?id={id}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<int> RemoveGuessUser(string id);

        /// <summary>
        /// Takes the same single string id as RemoveGuessUser. Because both are GETs built only
        /// from that id, a repeated call sends exactly the same request as the first.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/guessuser/reset?id={id}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<int> ResetGuessUser(string id);

        /// <summary>
        /// Pages by a single pageid with no page size in the URL, unlike GetWallList and
        /// GetPersonList, which take both page and pagesize. A non-integer pageid fails conversion
        /// before the method runs.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/guessuser/list?pageid={pageid}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<IList<CLGuessUser>> GetGuessUserList(int pageid);

        /// <summary>
        /// 获取墙
        /// </summary>
        /// <param name="id">id</param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/id/{id}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<CLWall> GetWall(string id);


        /// <summary>
        /// 获取墙上的参与活动人员列表
        /// </summary>
        /// <param name="id">人员墙WallObjectId</param>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/getuserlist?id={id}&page={page}&pagesize={pagesize}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        LibListReturn<CLPerson> GetPersonList(string id, int page, int pagesize);

        /// <summary>
        /// 获取摇一摇中奖人
        /// </summary>
        /// <param name="wallId"></param>
        /// <param name="itemId"></param>
        /// <param name="topn"></param>
        /// <param name="needCount"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/getshaketop?wallId={wallId}&itemId={itemId}&topn={topn}&needCount={needCount}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        LibListReturn<ShakeUser> GetShakeTopUserList(string wallId, int itemId, int topn,string needCount);


        /// <summary>
        /// 删除中奖报名记录
        /// </summary>
        /// <param name="LuckyItemId">奖项Id</param>
        /// <param name="UserId">人ID</param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteWinner?LuckyItemId={luckyItemId}&userId={UserId}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<string> DeleteWinner(long LuckyItemId, string UserId);

        /// <summary>
        /// 添加中奖记录
        /// </summary>
        /// <param name="LuckyItemId">奖项Id</param>
        /// <param name="UserId">人ID</param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/ReDeleteWinner?LuckyItemId={luckyItemId}&userId={UserId}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<string> ReDeleteWinner(long LuckyItemId, string UserId);

        /// <summary>
        /// 重置抽奖
        /// </summary>
        /// <param name="WallId"></param>
        /// <param name="LuckyItemId"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/Reset?WallId={WallId}&LuckyItemId={LuckyItemId}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<string> LuckyItemReset(string WallId, long LuckyItemId);


        /// <summary>
        /// 获取可抽取中奖用户列表
        /// </summary>
        /// <param name="id"></param>
        /// <param name="itemid"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/winner?id={id}&itemid={itemid}&page={page}&pagesize={pagesize}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        LibListReturn<CLLuckyWinner> GetWinnerList(string id, long itemid,int page,int pagesize);


        /// <summary>
        /// 获取当前未中奖用户列表
        /// </summary>
        /// <param name="id"></param>
        /// <param name="itemid"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/getunwinner?id={id}&itemid={itemid}&page={page}&pagesize={pagesize}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        LibListReturn<CLLuckyWinner> GetUnWinnerList(string id, long itemid,int page, int pagesize);

        /// <summary>
        /// 初始化缓存可中奖列表
        /// </summary>
        /// <param name="id"></param>
        /// <param name="itemid"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/initCacheWinner?id={id}&itemid={itemid}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        LibListReturn<int> InitCacheWinner(string id, long itemid);


        /// <summary>
        /// 也返回给客户端剩余抽奖次数
        /// 是否添加定时器缓存相关信息到内存中
        /// 这样避免网络获取中奖最小个数
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/ajax/GetWinersCount?WallId={WallId}&LuckyItemId={LuckyItemId}&NeedList={NeedList}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<LuckyNumResponse> GetWinersCount(string WallId, long LuckyItemId, string NeedList);

        /// <summary>
        /// 获取抽取中奖人
        /// </summary>
        /// <param name="id">墙ID</param>
        /// <param name="itemid">抽奖项ID</param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/fetchwinner?id={id}&itemid={itemid}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        LibListReturn<CLLuckyWinner> FetchWinner(string id, long itemid);

        /// <summary>
        /// 获取墙Lucky模式
        /// </summary>
        /// <param name="id">墙ID</param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/luckyone?id={id}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        CLLuckyModel GetLuckyModel(string id);


        /// <summary>
        /// 获取主页
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/home?fromname={fromname}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Xml)]
        XmlElement HomePage(string fromName);


        /// <summary>
        /// 获取墙二维码
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/qrcode?id={id}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Xml)]
        Stream QRCode(string id);


        /// <summary>
        /// 引用资源文件
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/www/{*content}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Xml)]
        Stream WWWStream(string content);


        /// <summary>
        /// 获取当前墙页面
        /// 注：这个与模块没有关系
        /// 返回：wallId  墙ID， roomName  墙名
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/getcurrentRoom", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        WarpedResponse<CLWall> GetCurrentWall();


        /// <summary>
        /// 返回墙上的lucky奖项
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/getwallLucky?wallId={id}&luckyType={luckyType}&shakeStyle={shakeStyle}", Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        LibListReturn<LuckyItem> GetwallLuckyItems(string id, int luckyType, int shakeStyle);


        /// <summary>
        ///     加拉客+奖池+再抽
        /// </summary>
        /// <param name="id"></param>
        /// <param name="itemid"></param>
        /// <param name="addUserCount"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/initCacheWinnerAddDraw?id={id}&itemid={itemid}&addUserCount={addUserCount}", Method
            = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        LibListReturn<int> InitCacheWinnerAddDraw(string id, long itemid, int addUserCount);


        /// <summary>
        ///     加拉客+奖池+再抽
        /// </summary>
        /// <param name="id">人员墙WallObjectId</param>
        /// <param name="itemid"></param>
        /// <param name="addUserCount"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/fetchWinnerAddDraw?id={id}&itemid={itemid}&addUserCount={addUserCount}", Method =
            "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        LibListReturn<CLLuckyWinner> FetchWinnerAddDraw(string id, long itemid, int addUserCount);
    }
}
