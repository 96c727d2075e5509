/*
 * Serves the HTTP operations a control client uses to drive a wall display: home data, control
 * items with their draw status, sending and reading commands, a screenshot, opening a URL in a
 * browser, and static files from a local www folder. Because a new instance handles each call and
 * calls may run at the same time, all shared state is kept in static fields and in
 * ApplicationFramework (CurrentWall, WallId, LatestCmd). Most operations wrap their result in
 * WarpedResponse, where failed input checks return success false with a message in msg. SendCmd
 * always replaces ApplicationFramework.LatestCmd, which GetLatestCmd returns, and stores some
 * command types through IControlItemCmdModel, which GetBigScreenLatestCmd reads back. WWWStream
 * wraps WWWStreamCore, which keeps requests inside www, picks a content type from the extension,
 * redirects missing binary files to a remote file URL and records the text of each script it
 * serves.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ServiceModel.Web;
using System.ServiceModel;
using System.ServiceModel.Channels;
using SignIn.Entity;
using Wall.LocalService.Entry;
using SignIn.Presenters;
using System.Web;
using Newtonsoft.Json;
using SignIn.Common;
using SignIn.Core.Interface;
using SignIn.Core;
using SignIn.Framework.OAuth;
using SignIn.Framework;
using System.Drawing.Imaging;


namespace Wall.LocalService
{
    /// <summary>
    /// PerCall gives each request a fresh instance and Multiple lets calls overlap, which is why
    /// servedScripts is locked. AddressFilterMode.Any accepts messages whatever address they were
    /// sent to.
    /// </summary>
    [ServiceBehavior(
        InstanceContextMode = InstanceContextMode.PerCall,
        ConcurrencyMode = ConcurrencyMode.Multiple,
        AddressFilterMode = AddressFilterMode.Any,
        Namespace = "http://wapix.eventhost.example/")]
    public class WallControlService : IWallControlService
    {
        /// <summary>
        /// Modules listed here get an empty item list from GetWallControlItems without querying the
        /// model.
        /// </summary>
        static string[] noItemsModuleNames = new string[] { "team", "picture", "topic", "wish" };
        /// <summary>
        /// Only items of these modules have RunStatus recomputed from their winner count.
        /// </summary>
        static string[] winnerModuleNames = new string[] { "rolling", "bandit", "rolling3d" };
        /// <summary>
        /// Maps the full physical path of each served script to the text last returned for it. It
        /// is shared by all requests and written only under a lock.
        /// </summary>
        static Dictionary<string, string> servedScripts = new Dictionary<string, string>();
        #region IWallControlService 成员
        /// <summary>
        /// 获取控制端首页
        /// </summary>
        /// <returns></returns>
        public WarpedResponse<ControlHomeEntry> GetHomeEntry()
        {
            // Starts as a failure, so each early return below carries only msg.
            var response = new WarpedResponse<ControlHomeEntry>() { success = false };
            if (ApplicationFramework.CurrentWall == null)
            {
                response.msg = "未找到当前活动";
                return response;
            }
            var hEntry = new ControlHomeEntry();
            var ctrlFunMenus = MainHelper.IWallModel.GetWallControlFunMenus(ApplicationFramework.WallId);
            // A null result from the model becomes an empty list, so Menus is never null.
            ctrlFunMenus = ctrlFunMenus ?? new List<ControlFunMenu>();

            hEntry.WallId = ApplicationFramework.WallId;
            hEntry.RoomName = ApplicationFramework.CurrentWall.RoomName;
            hEntry.FromData = MainHelper.GetFromData();
            // For example, base B, wall 7 and from-data F give
            // "B?id=7&menuname=funcenter&bar=1&_fromappdata=F". InteractiveUrl is the same without
            // menuname.
            hEntry.FunCenterUrl = string.Format("{0}?id={1}&menuname=funcenter&bar=1&_fromappdata={2}", URLHelper.instance.RemoteWallBaseUrl, hEntry.WallId, hEntry.FromData);
            hEntry.InteractiveUrl = string.Format("{0}?id={1}&bar=1&_fromappdata={2}", URLHelper.instance.RemoteWallBaseUrl, hEntry.WallId, hEntry.FromData);
            hEntry.Menus = ctrlFunMenus;

            response.success = true;
            response.data = hEntry;
            return response;
        }

        /// <summary>
        /// 获取正在进行的展示项列表
        /// </summary>
        /// <param name="moduleName"></param>
        /// <returns></returns>
        public WarpedResponse<List<ControlItem>> GetWallControlItems(string moduleName)
        {
            var response = new WarpedResponse<List<ControlItem>>() { success = false };
            if (string.IsNullOrWhiteSpace(moduleName))
            {
                response.msg = "moduleName不能为空";
                return response;
            }
            // Uses an exact, case-sensitive match, so "Team" is not short-circuited. code 1 marks
            // this shortcut result.
            if (noItemsModuleNames.Contains(moduleName))
            {
                response.data = new List<ControlItem>();
                response.success = true;
                response.code = 1;
                return response;
            }

            var wallId = ApplicationFramework.WallId;
            // Passes an empty id. GetWallControlItem makes the same call with a specific id.
            var items = MainHelper.IWallModel.GetWallControlItems(wallId, moduleName, string.Empty);
            items = items ?? new List<ControlItem>();

            if (items.Count > 0)
            {
                items.ForEach(t =>
                {
                    // Items with no icon get a default icon URL before they are returned.
                    if (string.IsNullOrWhiteSpace(t.Ico))
                    {
                        t.Ico = "http://127.0.0.1:52012/control/www/swallv5/img/wall/control/item_empty_ico.png";
                    }
                    // Has no effect on items outside winnerModuleNames.
                    RollingInitRunStatus(wallId, t);
                });
            }

            response.success = true;
            response.data = items;
            return response;
        }

        /// <summary>
        /// 通过Id获取展示项
        /// </summary>
        /// <param name="moduleName"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public WarpedResponse<ControlItem> GetWallControlItem(string moduleName, string id)
        {
            var response = new WarpedResponse<ControlItem>() { success = false };

            if (string.IsNullOrWhiteSpace(moduleName))
            {
                response.msg = "moduleName不能为空";
                return response;
            }

            if (string.IsNullOrWhiteSpace(id))
            {
                response.msg = "id不能为空";
                return response;
            }

            ControlItem item = null;
            var wallId = ApplicationFramework.WallId;
            if (!string.IsNullOrWhiteSpace(id))
            {
                // Only the first match is used if the model returns several.
                var items = MainHelper.IWallModel.GetWallControlItems(wallId, moduleName, id);
                if (items != null && items.Count > 0)
                    item = items.FirstOrDefault();
            }

            // Status is recomputed only for items with a nonzero LuckType. When no item matches,
            // the result is still success with null data.
            if (item != null && item.LuckType != 0)
            {
                RollingInitRunStatus(wallId, item);
            }
            response.success = true;
            response.data = item;
            return response;
        }

        /// <summary>
        /// Compares the item's LuckyWinningCount with the number of recorded winners. With a count
        /// of 3, three winners give Closed and two give ReadyStart. A count of 0 always gives
        /// Closed. Items of other modules keep the RunStatus they had.
        /// </summary>
        void RollingInitRunStatus(string wallId, ControlItem item)
        {
            if (winnerModuleNames.Contains(item.ItemModuleName))//只有抽奖项初始化中奖状态
            {
                var luckyList = MainHelper.ILuckyWinnerModel.GetLuckyList(wallId, item.ItemId);
                luckyList = luckyList ?? new List<CLLuckyWinner>();
                if (item.LuckyWinningCount <= luckyList.Count)
                    item.RunStatus = RunStatus.Closed;
                else
                    item.RunStatus = RunStatus.ReadyStart;
            }
        }

        /// <summary>
        /// 发送指令
        /// </summary>
        /// <param name="sendClientType">指令发出端类型</param>
        /// <param name="commandType">指令类型</param>
        /// <param name="moduleName">指令模块</param>
        /// <param name="itemObjectId">控制项主键</param>
        /// <param name="itemId">控制项Id</param>
        /// <returns></returns>
        public WarpedResponse<CLControlItemCmd> SendCmd(SendClientType sendClientType, int commandType, string moduleName, string itemObjectId, long itemId)
        {
            // Only command types in this set are written to storage.
            var persistCmds = new int[] { 4, 8, 12, 15, 16, 18 };

            var response = new WarpedResponse<CLControlItemCmd>() { success = false };
            // Each command gets a new GUID key, local creation time and the caller's address from
            // GetClientIP.
            var lastCmd = new CLControlItemCmd
            {
                PKId = Guid.NewGuid().ToString(),
                SendClientType = sendClientType,
                CommandType = commandType,
                ModuleName = moduleName,
                ItemObjectId = itemObjectId,
                ItemId = itemId,
                CreateTime = DateTime.Now,
                WallId = ApplicationFramework.WallId,
                TimeOut = 8,
                SenderIP = GetClientIP()
            };

            if (persistCmds.Contains(commandType))//只存储开启指令
            {
                // Other command types exist only in LatestCmd until the next SendCmd replaces
                // them.
                MainHelper.IControlItemCmdModel.AddOrUpdate(lastCmd);
            }

            // Every command, stored or not, replaces the latest one regardless of the client that
            // sent it. With overlapping calls, the last write wins.
            ApplicationFramework.LatestCmd = lastCmd;

            response.success = true;
            response.data = lastCmd;
            return response;
        }

        /// <summary>
        /// 获取最新接收的指令（非持久指令）
        /// 包括UI（用于实现控制端操控ui效果），UI是点击控制项图标发出的指令
        /// </summary>
        /// <returns></returns>
        public WarpedResponse<CLControlItemCmd> GetLatestCmd()
        {
            // data is null until the first SendCmd.
            return new WarpedResponse<CLControlItemCmd>()
            {
                success = true,
                data = ApplicationFramework.LatestCmd
            };
        }

        /// <summary>
        /// 获取最后指定类型的大屏幕指令（持久指令）
        /// </summary>
        /// <param name="commandType"></param>
        /// <returns></returns>
        public WarpedResponse<CLControlItemCmd> GetBigScreenLatestCmd(int commandType)
        {
            // Only commands sent by the big screen and stored by SendCmd can be found here. data
            // may be null.
            var latestCmd = MainHelper.IControlItemCmdModel.GetLastByCmdType(ApplicationFramework.WallId, SendClientType.BigScreen, commandType);

            return new WarpedResponse<CLControlItemCmd>()
            {
                success = true,
                data = latestCmd
            };
        }

        /// <summary>
        /// 截取当前活动大屏幕内容
        /// </summary>
        /// <returns></returns>
        public WarpedResponse<string> GetScreenImg()
        {
            var imgBase64 = string.Empty;
            // If no image is produced, the response is still a success with an empty string as
            // data.
            var image = ImageHelper.CreateScreenShotImg(ApplicationFramework.FullScreen);
            if (image != null)
            {
                MemoryStream ms = new MemoryStream();
                image.Save(ms, ImageFormat.Jpeg);
                ms.Position = 0;
                image.Dispose();
                imgBase64 = Convert.ToBase64String(ms.GetBuffer());
            }
            return new WarpedResponse<string> { data = imgBase64, success = true };
        }

        /// <summary>
        /// 浏览器中打开指定url
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public WarpedResponse<bool> OpenUrl(string url)
        {
            var isOpened = false;
            if (!string.IsNullOrWhiteSpace(url))
            {
                // A blank URL is never opened and data stays false. success is always true, so
                // callers must check data.
                isOpened = HttpHelper.OpenUrl(url);
            }
            return new WarpedResponse<bool>
            {
                success = true,
                data = isOpened
            };
        }

        /// <summary>
        /// webp
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public Stream WWWStream(string content)
        {
            // An exception from WWWStreamCore is written to the console and answered with status
            // 200 and an HTML body. For example, content "a<b" gives "404! a&lt;b".
            var errorString = "";
            try
            {
                return WWWStreamCore(content);
            }
            catch (Exception ex)
            {
                errorString = ex.ToString();
                Console.WriteLine(ex);
            }
            var webResponse = WebOperationContext.Current.OutgoingResponse;
            webResponse.ContentType = "text/html";
            webResponse.StatusCode = HttpStatusCode.OK;
            errorString = "404! " + WebUtility.HtmlEncode(content);
            return new MemoryStream(Encoding.UTF8.GetBytes(errorString));
        }

        public Stream WWWStreamCore(string content)
        {
            // Must run before the path is built so that the collapsed segment is what gets
            // resolved.
            content = ReplaceContent(content);

            var webResponse = WebOperationContext.Current.OutgoingResponse;
            // For example, "css/a.css" becomes "www/css/a.css" under EntityHelper.DbPath.
            var phyPath = "www/" + (string.IsNullOrEmpty(content) ? "index.html" : content);//index.html 必须存在
            phyPath = Path.Combine(EntityHelper.DbPath, phyPath);

            // A request resolving outside www, such as "../x", gets a 404 before any file is
            // touched.
            if (!IsUnderFolder(Path.Combine(EntityHelper.DbPath, "www"), phyPath))
            {
                webResponse.StatusCode = HttpStatusCode.NotFound;
                webResponse.ContentType = "text/html";
                return new MemoryStream(Encoding.UTF8.GetBytes("404"));
            }

            string ext = Path.GetExtension(phyPath);
            string contentType = string.Empty;
            var isBinaryFile = false;
            // Matching is case-sensitive, so ".JPG" falls to the default and is handled as a
            // binary PNG.
            switch (ext)
            {
                case ".html":
                case ".htm":
                    contentType = "text/html";
                    break;
                case ".jpg":
                    contentType = "image/jpeg";
                    isBinaryFile = true;
                    break;
                case ".gif":
                    contentType = "image/gif";
                    isBinaryFile = true;
                    break;
                case ".css":
                    contentType = "text/css";
                    break;
                case ".png":
                    contentType = "image/png";
                    isBinaryFile = true;
                    break;
                case ".woff":
                    contentType = "font/x-woff";
                    isBinaryFile = true;
                    break;
                case ".ttf":
                    contentType = "application/octet-stream";
                    isBinaryFile = true;
                    break;
                case ".svg":
                    contentType = "application/octet-stream";
                    isBinaryFile = true;
                    break;
                case ".mp3":
                    contentType = "audio/mpeg";
                    isBinaryFile = true;
                    break;
                case ".js":
                    contentType = "application/javascript";
                    break;
                default:
                    break;
            }

            // Files with an unknown or missing extension are handled as binary PNG images.
            if (String.IsNullOrEmpty(contentType))//默认是图片
            {
                contentType = "image/png";
                isBinaryFile = true;
            }

            // A missing binary file is answered with a 302 and no body. For example,
            // "download/a.png" redirects to FileUrl + "/a.png". A missing text file falls through
            // to the final 404.
            if (!File.Exists(phyPath) && isBinaryFile)//从本地文件加载,如果本地文件不存在就到远程路径加载
            {
                webResponse.StatusCode = HttpStatusCode.Found;
                webResponse.Location = URLHelper.instance.FileUrl + content.Replace("download/", "/");
                return null;
            }
            else if (File.Exists(phyPath) && !String.IsNullOrEmpty(contentType))
            {
                webResponse.ContentType = contentType;
                webResponse.StatusCode = HttpStatusCode.OK;
                if (isBinaryFile)
                {
                    // The whole file is copied into memory so the file can be closed before the
                    // response stream is returned.
                    var fs = new FileStream(phyPath, FileMode.Open, FileAccess.Read, FileShare.Read);
                    var bytes = new Byte[fs.Length];
                    fs.Read(bytes, 0, bytes.Length);
                    fs.Close();
                    return new MemoryStream(bytes) { Position = 0 };
                }
                else
                {
                    // The text is read as UTF-8 and encoded back to UTF-8 for the response.
                    var contentString = File.ReadAllText(phyPath, Encoding.UTF8);
                    // This tests the request path as a substring, not its extension, so any text
                    // file whose path contains ".js" is recorded.
                    if (content.Contains(".js"))
                    {
                        // The lock is needed because concurrent requests share the dictionary.
                        // Each path keeps only the most recent text.
                        lock (servedScripts)
                        {
                            if (servedScripts.ContainsKey(phyPath))
                            {
                                servedScripts[phyPath] = contentString;
                            }
                            else
                            {
                                servedScripts.Add(phyPath, contentString);
                            }
                        }
                    }
                    return new MemoryStream(Encoding.UTF8.GetBytes(contentString));
                }
            }
            else
            {
                webResponse.StatusCode = HttpStatusCode.NotFound;
                webResponse.ContentType = "text/html";
                return new MemoryStream(Encoding.UTF8.GetBytes("404"));
            }
        }

        /// <summary>
        /// Both paths are normalized with GetFullPath, and a separator is appended to the root, so
        /// a sibling folder such as "www2" does not count as inside "www". The comparison ignores
        /// case.
        /// </summary>
        private static bool IsUnderFolder(string baseFolder, string path)
        {
            var root = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        string ReplaceContent(string content)
        {
            if (!string.IsNullOrWhiteSpace(content))
            {
                // Collapses a doubled "swallctrl/dist/static" segment into one. Null or blank
                // content is returned as it is.
                content = content.Replace("swallctrl/dist/static/css/swallctrl/dist/static", "swallctrl/dist/static");
            }
            return content;
        }
        /// <summary>
        /// 获取客户端IP地址
        /// </summary>
        string GetClientIP()
        {
            // Reads the caller's address from the incoming message. An empty string is returned
            // when the property is absent.
            RemoteEndpointMessageProperty endpoint = OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;
            if (endpoint != null)
            {
                return endpoint.Address;
            }
            return "";
        }
        #endregion  
    }
}
