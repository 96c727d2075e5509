using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Extensions;
using SignIn.Common.Filters;
using SignIn.Core;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Entity.ChestCardDesign;
using SignIn.Entity.ExternalDevice;
using SignIn.Entity.SelfServiceMachine;
using SignIn.Entity.Sign;
using SignIn.Framework;
using SignIn.Framework.ServiceVisitors;
using SignIn.Framework.Constants;
using SignIn.Framework.EventArgs;
using SignIn.Framework.EventAuth;
using SignIn.Framework.Interface;
using SignIn.Framework.Resource;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.Helper.LanService;
using SignIn.Presenters.Monitors;
using SignIn.Presenters.Print;
using SignIn.Presenters.Print.CardDesign;
using SignIn.Framework.OAuth;
using SignIn.Framework.Resource.EventImages;
using SignIn.ViewInterfaces;

namespace SignIn.Presenters.LanServices
{
    /// <summary>
    /// 局域网通信服务
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, ConcurrencyMode = ConcurrencyMode.Multiple,
        AddressFilterMode = AddressFilterMode.Any, Namespace = "http://qdapi.example/")]
    public class QDService : IQDService
    {
        /// <summary>
        /// Model interfaces are resolved in the constructor; because the service is created per
        /// call, every request gets its own set from BusinessInterfaceVisitor. Other models, such
        /// as the device and spot group models, are resolved inside the methods that use them.
        /// </summary>
        private readonly ISelfMachineUseAuthorizationModel _selfMachineUseAuthInterface;
        private readonly IEventModel _eventInterface;
        private readonly IEventJoinModel _eventJoinInterface;
        private readonly ISpotModel _spotInterface;
        private readonly IScanLogModel _scanLogInterface;
        private readonly IPrintGroupModel _printGroupInterface;
        private readonly IJoinContactModel _joinContactInterface;
        private readonly IPrintCardLogModel _printCardLogInterface;
        /// <summary>
        /// Static, so shared by all per-call instances: GetId stores here the run identity that was
        /// in effect just before it switches the host's identity for a connecting client, and
        /// concurrent GetId calls overwrite each other's value.
        /// </summary>
        private static RunIdentityType _oldRunIdentityType;

        /// <summary>
        /// 局域网通信服务构造函数
        /// </summary>
        public QDService()
        {
            // Each readonly field is filled here from BusinessInterfaceVisitor, so the methods
            // below can use them without further lookups.
            _eventInterface = BusinessInterfaceVisitor.GetInterface<IEventModel>();
            _eventJoinInterface = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
            _spotInterface = BusinessInterfaceVisitor.GetInterface<ISpotModel>();
            _scanLogInterface = BusinessInterfaceVisitor.GetInterface<IScanLogModel>();
            _printGroupInterface = BusinessInterfaceVisitor.GetInterface<IPrintGroupModel>();
            _joinContactInterface = BusinessInterfaceVisitor.GetInterface<IJoinContactModel>();
            _printCardLogInterface = BusinessInterfaceVisitor.GetInterface<IPrintCardLogModel>();
            _selfMachineUseAuthInterface = BusinessInterfaceVisitor.GetInterface<ISelfMachineUseAuthorizationModel>();
        }

        /// <summary>
        /// 主机授权认证ID静态属性
        /// </summary>
        public static string Id
        {
            get
            {
                // The LAN login password from the app configuration is the id handed to clients by
                // GetId; when it is null or empty a fixed built-in value is returned instead, so
                // the property never yields an empty string.
                string id = ApplicationFramework.App.LanLoginPassword;
                if (string.IsNullOrEmpty(id))
                {
                    id = "123456";
                }
                return id;
            }
        }

        #region 客户端登录相关

        /// <summary>
        /// 授权认证
        /// </summary>
        /// <param name="regId">客户端标识Id</param>
        /// <returns>授权计划</returns>
        public ActionResult GetId(string regId)
        {
            // A null or empty client id is replaced by a fixed placeholder, so ClientOnline and
            // the echoed msg always receive a non-empty value.
            if (string.IsNullOrEmpty(regId))
            {
                regId = "init";
            }
            // The reply carries the host id in obj and echoes the client id in msg; success is
            // always true, whatever the client sent.
            var actionResult = new ActionResult
            {
                success = true,
                obj = Id,
                msg = regId
            };
            // The previous identity is saved before the change. A host running in local mode
            // becomes HostAndLocal, any other becomes Client, and only then is the client
            // registered as online.
            _oldRunIdentityType = ApplicationFramework.CurrentParameter.IdentityType;
            ApplicationFramework.CurrentParameter.ChangeIdentity(ApplicationFramework.IsLocalModel ? RunIdentityType.HostAndLocal : RunIdentityType.Client);
            //客户端上线
            LanClientManager.Instance.ClientOnline(regId);
            return actionResult;
        }

        /// <summary>
        /// 登出
        /// </summary>
        /// <param name="code">验证码</param>
        /// <returns>登出结果</returns>
        public ActionResult LogOut(string code)
        {
            // ClientOffline returns whether the code was registered; either way success is true,
            // and only the localized message tells a logged-out client from one that was never
            // logged in.
            return new ActionResult()
            {
                success = true,
                msg = LanClientManager.Instance.ClientOffline(code) ? SR.GetResource("成功") : SR.GetResource("没有登录")
            };
        }

        #endregion

        #region 会议信息相关

        /// <summary>
        /// 推送打印指定参会人的胸卡
        /// </summary>
        /// <param name="eventId">会议Id</param>
        /// <param name="spotId">签到点Id</param>
        /// <param name="joinId">参会人Id</param>
        /// <returns>请求结果</returns>
        public ActionResult PushPrintOneUser(long eventId, long spotId, long joinId)
        {
            // Unlike PushPrintJoin, all three lookups here go to the models by business id,
            // without reusing the cached current event or active spot, and the attendee is found
            // by join id rather than uuid.
            var ev = _eventInterface.GetModelByBusinessId(eventId);
            if (ev == null)
            {
                return new ActionResult
                {
                    success = false,
                    msg = SR.GetResource("无效的会议！")
                };
            }
            var spot = _spotInterface.GetModelByBusinessId(spotId);
            if (spot == null)
            {
                return new ActionResult
                {
                    success = false,
                    msg = SR.GetResource("无效的签到点！")
                };
            }
            var join = _eventJoinInterface.GetModelByBusinessId(joinId);
            if (join == null)
            {
                return new ActionResult
                {
                    success = false,
                    msg = SR.GetResource("无效的参会者！")
                };
            }

            // A null design is accepted only when the spot has its own print setting; with neither
            // there is nothing to lay out the badge, so the request fails before any print group
            // is created.
            var design = GetSpotJoinDesign(ev, spot, join);
            if (string.IsNullOrEmpty(spot.PrintSetting) && design == null)
            {
                return new ActionResult
                {
                    success = false,
                    msg = SR.GetResource("胸卡数据异常，请联系管理员确认胸卡样式！")
                };
            }
            // No fromType is passed, so DoPrintJoin names the group and tags the task with its
            // default LAN-print source.
            return DoPrintJoin(ev, spot, join, design);
        }
        /// <summary>
        /// 推送打印参会人的胸卡
        /// </summary>
        /// <param name="eventId">会议Id</param>
        /// <param name="spotId">签到点Id</param>
        /// <param name="uuid">参会人唯一Uuid</param>
        /// <param name="fromType">打印来源</param>
        /// <returns>请求结果</returns>
        public ActionResult PushPrintJoin(long eventId, long spotId, string uuid, string fromType)
        {
            // The host's current event object is reused when the id matches, saving a lookup; any
            // other id is loaded through the event model.
            var ev = ApplicationFramework.CurrentEvent != null && ApplicationFramework.CurrentEvent.EventId == eventId
                ? ApplicationFramework.CurrentEvent
                : _eventInterface.GetModelByBusinessId(eventId);
            if (ev == null)
            {
                return new ActionResult
                {
                    success = false,
                    msg = string.Format(SR.GetResource("无效的会议[{0}]！"),eventId)
                };
            }
            // Same shortcut for the spot: the active spot object is used when its id matches,
            // otherwise the spot model is asked.
            var spot = ApplicationFramework.ActivedSpot != null && ApplicationFramework.ActivedSpot.SpotId == spotId
                ? ApplicationFramework.ActivedSpot
                : _spotInterface.GetModelByBusinessId(spotId);
            if (spot == null)
            {
                return new ActionResult
                {
                    success = false,
                    msg = string.Format(SR.GetResource("无效的签到点[{0}]！"),spotId)
                };
            }
            // Every uuid lookup in this class passes true as the second argument of
            // GetEventJoinByUuid.
            var join = _eventJoinInterface.GetEventJoinByUuid(uuid, true);
            if (join == null)
            {
                return new ActionResult
                {
                    success = false,
                    msg = SR.GetResource("无效的参会者！")
                };
            }

            // Design choice and the print-setting guard work as in PushPrintOneUser; fromType
            // flows on to name the group and tag the task.
            var design = GetSpotJoinDesign(ev, spot, join);
            if (string.IsNullOrEmpty(spot.PrintSetting) && design == null)
            {
                return new ActionResult
                {
                    success = false,
                    msg = SR.GetResource("胸卡数据异常，请联系管理员确认胸卡样式！")
                };
            }
            return DoPrintJoin(ev, spot, join, design,fromType);
        }
        /// <summary>
        /// 使用指定胸卡设计推送打印参会人的胸卡
        /// </summary>
        /// <param name="eventId">会议Id</param>
        /// <param name="spotId">签到点Id</param>
        /// <param name="uuid">参会人唯一Uuid</param>
        /// <param name="designId">使用的胸卡设计Id</param>
        /// <param name="fromType">打印来源</param>
        /// <returns>请求结果</returns>
        public ActionResult PushPrintJoinByDesign(long eventId, long spotId, string uuid, long designId, string fromType)
        {
            var ev = ApplicationFramework.CurrentEvent != null && ApplicationFramework.CurrentEvent.EventId == eventId
              ? ApplicationFramework.CurrentEvent
              : _eventInterface.GetModelByBusinessId(eventId);
            if (ev == null)
            {
                return new ActionResult
                {
                    success = false,
                    msg = string.Format(SR.GetResource("无效的会议[{0}]！") ,eventId)
                };
            }

            CLSpot spot = null;
              // The spot is always read from the model here, even when it is the active spot.
              spot = _spotInterface.GetModelByBusinessId(spotId);
            if (spot == null)
            {
                return new ActionResult
                {
                    success = false,
                    msg = string.Format(SR.GetResource("无效的签到点[{0}]！"),spotId)
                };
            }
            var join = _eventJoinInterface.GetEventJoinByUuid(uuid, true);
            if (join == null)
            {
                return new ActionResult
                {
                    success = false,
                    msg = SR.GetResource("无效的参会者！")
                };
            }
            // The caller's design id replaces the automatic choice of GetSpotJoinDesign; an
            // unknown id fails the request even when the spot has a print setting.
            var design = EventCardDesignCenter.Instance.GetDesignById(designId);
            if (design == null)
            {
                return new ActionResult
                {
                    success = false,
                    msg = SR.GetResource("胸卡数据异常，请联系管理员确认胸卡样式！")
                };
            }
            return DoPrintJoin(ev, spot, join, design, fromType);
        }

        /// <summary>
        /// 获取签到点默认使用的胸卡设计
        /// </summary>
        /// <param name="e"> 会议信息</param>
        /// <param name="spot">签到点信息</param>
        /// <param name="join">参会人信息</param>
        /// <returns>胸卡设计</returns>
        private ChestCardDesign GetSpotJoinDesign(CLEvent e, CLSpot spot, CLEventUserJoin join)
        {
            //签到点指定的胸卡设计，则使用指定的胸卡设计
            if (spot.DesignId != null)
            {
                // A design fixed on the spot wins outright; if GetDesignById finds nothing for
                // that id, null is returned without trying the attendee's applied designs.
                return EventCardDesignCenter.Instance.GetDesignById(spot.DesignId.Value);
            }
            ChestCardDesign design = null;
            // Designs whose application rules match this attendee.
            var applyDesigns = EventCardDesignCenter.Instance.GetJoinAppliedDesigns(join);
            if (applyDesigns.Any())
            {
                // One applied design is used as is. With several, one is picked only when the
                // event enables automatic printing of the top-priority design: the design with the
                // smallest non-null ApplyJoinPriority, so priorities 3, none and 1 give the design
                // with 1. If none has a priority, or the option is off, the result stays null.
                if (applyDesigns.Count == 1)
                {
                    design = applyDesigns[0];
                }
                else if (applyDesigns.Count > 1)
                {
                    if (e.EnableAutoPrintMaxPriorityDesign)
                    {
                        design = applyDesigns.Where(t => t.ApplyJoinPriority != null).OrderBy(t => t.ApplyJoinPriority).FirstOrDefault();
                    }
                }
            }
            else
            {
                // When no design applies to the attendee, the event's only design is used if
                // exactly one exists; zero or several leave null, so the caller falls back to the
                // spot's print setting or rejects the request.
                var allDesigns = EventCardDesignCenter.Instance.GetAllCardDesigns();
                if (allDesigns.Count == 1)
                {
                    design = allDesigns[0];
                }
            }
            return design;
        }
        /// <summary>
        /// 判断签到点是否可以使用，并执行该签到点打印参会人胸卡
        /// </summary>
        /// <param name="e">会议信息</param>
        /// <param name="spot">签到点信息</param>
        /// <param name="join">参会人信息</param>
        /// <param name="design">自定义胸卡设计信息，可为空</param>
        /// <param name="fromType">打印来源</param>
        /// <returns>请求结果</returns>
        private ActionResult DoPrintJoin(CLEvent e, CLSpot spot, CLEventUserJoin join, ChestCardDesign design = null,string fromType = "")
        {
            // The result starts as a failure; every early return only fills msg.
            var result = new ActionResult
            {
                success = false
            };
            //检测权限
            try
            {
                // CheckUserAction signals a missing right by throwing; the exception message
                // becomes the reply and nothing is queued.
                UserAuthorizeChecker.CheckUserAction(EventAdminRole.胸卡管理.ToString(), SR.GetResource("打印"));//权限检测
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
                return result;
            }
            // The detail presenter is built without a view and used only for its eligibility
            // check, which also supplies the refusal message.
            var testSolver = new EventJoinSignInResultDetailPresenter(null);
            string message;
            if (!testSolver.CheckCanPrintCard(e, spot, join, out message))
            {
                result.msg = message;
                return result;
            }

            // One uuid is shared by the group and its single print user made by
            // CLPrintUser.CreateNewFromEventJoin, which links the two records.
            var uuid = Guid.NewGuid().ToString();
            // The group name is the source label (fromType, or a localized LAN-print label)
            // followed by the current time down to milliseconds, so two requests within the same
            // second still get different names.
            var group = new CLPrintGroup
            {
                AddTime = DateTime.Now,
                AutoSignInChecked = false,
                EventId = e.EventId,
                Name = (string.IsNullOrEmpty(fromType) ? SR.GetResource("局域网打印") : fromType) + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                PrintSetting = spot.PrintSetting,
                SpotId = spot.SpotId,
                SpotName = spot.Title,
                PrintStatu = (int)PrintCardStatus.等待打印,
                ChestCardDesign = design,
                UUId = uuid,
                AllCount = 1,
                UserList = new List<CLPrintUser>
                {
                    CLPrintUser.CreateNewFromEventJoin(join,uuid)
                }
            };
            // Group and user both start in the waiting-to-print status; the group is saved before
            // StartPrintNewTaskGroup, so the stored record exists when the task starts.
            group.UserList[0].PrintStatus = (int)PrintCardStatus.等待打印;
            _printGroupInterface.AddOrUpdate(group);
            // The task is attributed to the current host user, typed as sign-in printing, and
            // tagged with fromType or the LAN-client/extension-screen remark.
            PrintTaskManager.Instance.StartPrintNewTaskGroup(group, ApplicationFramework.CurrentUser.UserName,
                PrintTypes.SignInPrint, string.IsNullOrEmpty(fromType) ? PrintTypeRemarks.LanClientOrExtScreenSignInPrint : fromType);
            // Success is reported as soon as the group is saved and handed to the print task
            // manager; obj carries the whole group serialized to JSON, including its uuid.
            result.success = true;
            result.msg = SR.GetResource("打印完成");
            result.obj = JsonConvert.SerializeObject(group);
            return result;
        }

        /// <summary>
        /// 获取终端所有会议
        /// </summary>
        /// <returns>终端会议集合</returns>
        public WarpedResponse<List<CLEvent>> GetEvents()
        {
            var result = new List<CLEvent>();
            // Events of the host's current user; a null result becomes an empty list, so data is
            // never null and total equals its count.
            var items = _eventInterface.GetUserAllEvents(ApplicationFramework.CurrentUser.UserId);
            
            if (items != null)
            {
                result.AddRange(items);
            }

            return new WarpedResponse<List<CLEvent>>()
            {
                data = result,
                success = true,
                total = result.Count
            };
        }

        /// <summary>
        /// 获取指定会议信息
        /// </summary>
        /// <param name="eventId">会议Id</param>
        /// <returns>会议信息</returns>
        public WarpedResponse<CLEvent> GetEvent(long eventId)
        {
            // An id of zero or below means the host's current event. The reply claims success and
            // total 1 even when no event is found and data is null.
            var result = _eventInterface.GetModelByBusinessId(eventId <= 0 ? ApplicationFramework.CurrentEvent.EventId : eventId);

            return new WarpedResponse<CLEvent>()
            {
                data = result,
                success = true,
                total = 1
            };
        }

        #endregion

        #region 本地签到相关

        /// <summary>
        /// 获取签到点列表
        /// </summary>
        /// <param name="eventId">会议Id</param>
        /// <returns>签到点集合</returns>
        public WarpedResponse<List<CLSpot>> GetSpotList(long eventId)
        {
            var result = new WarpedResponse<List<CLSpot>>();
            try
            {
                var list = new List<CLSpot>();
                // A non-positive id selects the current event; a null spot list counts as empty,
                // and recycled spots are removed before counting.
                var items = _spotInterface.GetEventSpots(eventId <= 0 ? ApplicationFramework.CurrentEvent.EventId : eventId) ?? new List<CLSpot>();
                items = items.Where(t => !t.IsRecycled).ToList();
                list.AddRange(items);
                result.data = list;
                result.success = true;
                result.total = list.Count;
            }
            catch (Exception ex)
            {
                // Errors, including a missing current event when the id is not positive, come back
                // in msg with success not set.
                result.msg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 获取指定签到点信息
        /// </summary>
        /// <param name="spotId">签到点Id</param>
        /// <returns>签到点信息</returns>
        public WarpedResponse<CLSpot> GetOneSpot(long spotId)
        {
            // A spot id below 1 stands for the active spot; if none is active it stays 0, no
            // lookup is made, and data is null while success is still true.
            if (spotId < 1)
            {
                spotId = ApplicationFramework.ActivedSpot != null ? ApplicationFramework.ActivedSpot.SpotId : 0;
            }
            var result = spotId < 1 ? null : _spotInterface.GetModelByBusinessId(spotId);
            return new WarpedResponse<CLSpot>()
            {
                data = result,
                success = true,
                total = 1
            };
        }

        /// <summary>
        /// 获取指定参会人信息
        /// </summary>
        /// <param name="uuid">参会人Uuid</param>
        /// <param name="joinid">参会人Id</param>
        /// <param name="id">参会人Id</param>
        /// <returns>参会人信息</returns>
        public WarpedResponse<CLEventUserJoin> GetUserByUUId(string uuid, long joinid, long id)
        {
            CLEventUserJoin result = null;
            // A positive join id is tried first; the uuid is consulted only when that finds
            // nothing.
            if (joinid > 0)
            {
                result = _eventJoinInterface.GetModelByBusinessId(joinid);
            }
            if (result == null && !string.IsNullOrEmpty(uuid))
            {
                result = _eventJoinInterface.GetEventJoinByUuid(uuid, true);
            }

            // Unlike GetOneJoin, success and total here reflect whether an attendee was found.
            return new WarpedResponse<CLEventUserJoin>
            {
                data = result,
                success = result != null,
                total = result == null ? 0 : 1
            };
        }

        /// <summary>
        /// 获取指定参会人信息
        /// </summary>
        /// <param name="joinid">参会人Id</param>
        /// <returns>参会人信息</returns>
        public WarpedResponse<CLEventUserJoin> GetOneJoin(long joinid)
        {
            // success is true and total 1 whatever the lookup returns, null included.
            var result =  _eventJoinInterface.GetModelByBusinessId(joinid);
           
            return new WarpedResponse<CLEventUserJoin>()
            {
                data = result,
                success = true,
                total = 1
            };
        }
        /// <summary>
        /// 获取参会人列表
        /// </summary>
        /// <param name="eid">会议Id</param>
        /// <param name="jids">参会人Id集合</param>
        /// <returns>参会人列表</returns>
        public WarpedResponse<List<CLEventUserJoin>> GetJoinList(long eid, string jids)
        {
            var list = new List<CLEventUserJoin>();
            // An event id below 1 means the host's current event.
            if (eid < 1)
            {
                eid = ApplicationFramework.CurrentEvent.EventId;
            }
            var source = new List<long>();
            if (!string.IsNullOrEmpty(jids))
            {
                // The list is split on commas with empty entries dropped, and entries that are not
                // positive longs are skipped: "12,,abc,-3,40" yields 12 and 40.
                var strs = jids.Split(new[]
                {
                    ','
                }, StringSplitOptions.RemoveEmptyEntries);
                if (strs.Any())
                {
                    foreach (var s in strs)
                    {
                        long joinId;
                        if (string.IsNullOrEmpty(s) || !long.TryParse(s, out joinId)  || joinId <= 0)
                        {
                            continue;
                        }
                        source.Add(joinId);
                    }
                }
            }
            // If no valid id remains, including for a null or empty list, every attendee of the
            // event is returned instead of none.
            if (source.Any())
            {
                var items = _eventJoinInterface.GetEventJoinByIds(eid, source);
                if (items != null && items.Count > 0)
                {
                    list.AddRange(items);
                }
            }
            else
            {
                var items = _eventJoinInterface.GetEventAllJoins(eid);
                if (items != null && items.Count > 0)
                {
                    list.AddRange(items);
                }
            }

            return new WarpedResponse<List<CLEventUserJoin>>()
            {
                data = list,
                success = true,
                total = list.Count
            };
        }

        /// <summary>
        /// 获取指定会议参会人
        /// </summary>
        /// <param name="eventId">会议Id</param>
        /// <param name="mobile">手机号</param>
        /// <returns>参会人集合</returns>
        public WarpedResponse<List<CLEventUserJoin>> GetJoinByMobile(long eventId, string mobile)
        {
            var list = new List<CLEventUserJoin>();
            if (eventId < 1)
            {
                eventId = ApplicationFramework.CurrentEvent.EventId;
            }
            // Attendees of the event with this mobile; null becomes an empty list, so total is 0
            // rather than missing.
            var items = _eventJoinInterface.GetEventJoinsByMobile(eventId,mobile,true);
            if (items != null && items.Count > 0)
            {
                list.AddRange(items);
            }
            return new WarpedResponse<List<CLEventUserJoin>>()
            {
                data = list,
                success = true,
                total = list.Count
            };
        }

        /// <summary>
        /// 获取已扫描签到的参会人列表
        /// </summary>
        /// <param name="eid">会议Id</param>
        /// <param name="spotId">签到点Id</param>
        /// <param name="scanCounting">扫描签到次数</param>
        /// <returns>参会人列表</returns>
        public WarpedResponse<List<CLEventUserJoin>> GetScanUser(long eid, long spotId, long scanCounting)
        {
            var result = new WarpedResponse<List<CLEventUserJoin>>();

            string message;
            // Only the host's current event is accepted.
            if (!IsValidEvent(eid, out message))
            {
                result.msg = message;
                return result;
            }
            try
            {
                var filters = new List<FilterCondition>();
                // GetAllByFilters receives an empty filter list; each distinct uuid among the
                // returned logs is then resolved to an attendee.
                var items = _scanLogInterface.GetAllByFilters(filters);
                result.data = new List<CLEventUserJoin>();
                if (items != null && items.Any())
                {
                    // Duplicates are removed so an attendee scanned several times appears once;
                    // uuids without a matching attendee are dropped.
                    var ids = items.Select(t => t.UUId).Distinct().ToList();
                    foreach (var id in ids)
                    {
                        var join = _eventJoinInterface.GetEventJoinByUuid(id, true);
                        if (join != null)
                        {
                            // An attendee without a stored sign-in time gets the AddTime of the
                            // first log for its uuid, in the order the logs were returned; the
                            // attendee is not saved afterwards.
                            if (!join.SignInTime.HasValue)
                            {
                                var signInLog = items.FirstOrDefault(t => t.UUId == join.uuid);
                                if (signInLog != null)
                                {
                                    join.SignInTime = signInLog.AddTime; 
                                }
                            }
                            result.data.Add(join);
                        }
                    }
                    // total is set only when logs exist; with none, data is an empty list and
                    // total keeps its default.
                    result.total = result.data.Count;
                }
                result.success = true;
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 分页查询参会人集合
        /// </summary>
        /// <param name="eid">会议Id</param>
        /// <param name="filter">过滤器</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">分页大小</param>
        /// <returns>参会人分页对象</returns>
        public WarpedResponse<PagerDto<CLEventUserJoin>> SearchJoinsPage(long eid, FilterCondition filter, int pageIndex, int pageSize)
        {
            var result = new WarpedResponse<PagerDto<CLEventUserJoin>>();
            try
            {
                string message;
                if (!IsValidEvent(eid, out message))
                {
                    result.msg = message;
                    return result;
                }
                // Page index is 1-based; index and size must both be at least 1, otherwise a
                // message is returned without querying.
                if (pageIndex < 1)
                {
                    result.msg = SR.GetResource("无效的页码，页码不能小于1！");
                    return result;
                }
                if (pageSize < 1)
                {
                    result.msg = SR.GetResource("无效的分页大小，分页大小不能小于1！");
                    return result;
                }
                // The event condition always comes first. A non-empty caller filter has its logic
                // type set to And on the caller's own object, so it is combined with the event
                // condition by And instead of its own logic.
                var filters = new List<FilterCondition>()
                {
                    FilterCondition.CreateFilterCondition("EventId", eid)
                };
                if (filter != null && !filter.IsEmpty)
                {
                    filter.LogicType = FilterLogicType.And;
                    filters.Add(filter);
                }
                result.data = _eventJoinInterface.GetPagerByFilters(filters, pageIndex, pageSize);
                result.success = true;
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 根据签到码签到
        /// </summary>
        /// <param name="eid">会议Id</param>
        /// <param name="spotid">签到点Id</param>
        /// <param name="code">签到码</param>
        /// <param name="deviceCode">目的扫描设备Code</param>
        /// <param name="direction">签到的动态（进、出），默认为进</param>
        /// <param name="checkCanPrint">是否需要检测该参会人是否可以打印胸卡</param>
        /// <param name="inputFromType">签到输入来源</param>
        /// <returns>签到结果</returns>
        public SignInWithCodeResult SignInWithCode(long eid, long spotid, string code, string deviceCode, int direction = 0, bool checkCanPrint = false, string inputFromType = "")
        {
            try
            {
                // A non-positive event id means the current event, when there is one.
                eid = eid <= 0 && ApplicationFramework.CurrentEvent != null
                    ? ApplicationFramework.CurrentEvent.EventId : eid;
                // Only exactly 0 selects the active spot here; a negative spot id is passed
                // through, unlike the PersonId methods below, which replace any id of zero or
                // less.
                spotid = spotid == 0 && ApplicationFramework.ActivedSpot != null
                    ? ApplicationFramework.ActivedSpot.SpotId : spotid;
   
                // An empty device code means this host's own device.
                deviceCode = string.IsNullOrEmpty(deviceCode)
                    ? ApplicationFramework.CurrentDevice.DeviceCode
                    : deviceCode;
                // The sign-in presenter runs without a view; false and the direction cast from the
                // int (0 by default) go straight to DoSignInAndParseSignInResult, which performs
                // the sign-in and builds the result.
                var presenter = new SignInPresenter(null);
                var result = presenter.DoSignInAndParseSignInResult(code, false, eid, spotid, deviceCode, (SignInDirection)direction, inputFromType);
                // The print check runs only on request and only changes results that completed a
                // sign-in.
                if (checkCanPrint)
                {
                    CheckCanPrint(result);
                }
                // In local mode, after a completed sign-in, the first attendee's picture is
                // checked through the event image visitor; the return value of Exist is ignored,
                // so a missing picture does not change the result.
                if (ApplicationFramework.IsLocalModel && result.IsSignInSuccessCompleted())
                {
                    var filePath = result.UserList.First().EventUserJoinImage;
                    if (!string.IsNullOrWhiteSpace(filePath))
                    {
                        //检测图片的完整性，如果不存在则尽力去下载
                        EventImageVisitorFactory.GetEventImageVisitor(eid).Exist(EventImageType.Picture, filePath);
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                // Any exception is logged and turned into a result that echoes the inputs, carries
                // the exception message and sets CanScan to true, so the caller gets an answer
                // instead of a service fault.
                Common.Logger.Error(ex);
                return new SignInWithCodeResult()
                {
                    DeviceCode = deviceCode,
                    Code = code,
                    SpotId = spotid,
                    EventId = eid,
                    CanScan = true,
                    Direction = (SignInDirection)direction,
                    Message = ex.Message,
                    Input = code,
                    InputFromType = inputFromType
                };
            }
        }

        /// <summary>
        /// 检测签到结果是否可以打印胸卡
        /// </summary>
        /// <param name="result">签到结果信息</param>
        private void CheckCanPrint(SignInWithCodeResult result)
        {
            // Only completed sign-ins are checked; for others CanPrint and its message stay as the
            // sign-in produced them.
            if (result.IsSignInSuccessCompleted())
            {
                //检测是否可以打印胸卡
                var presenter = new EventJoinSignInResultDetailPresenter(null);
                // The active spot is reused when it is the result's spot, otherwise it is loaded;
                // if it cannot be found the result is left unchanged.
                var spot = (ApplicationFramework.ActivedSpot != null && result.SpotId == ApplicationFramework.ActivedSpot.SpotId
                    ? ApplicationFramework.ActivedSpot
                    : _spotInterface.GetModelByBusinessId(result.SpotId));
                if (spot != null)
                {
                    string message;
                    // Eligibility is judged against the host's current event, not the result's
                    // event id, and only for the first user in the result.
                    result.CanPrint = presenter.CheckCanPrintCard(ApplicationFramework.CurrentEvent, spot, result.UserList[0], out message);
                    result.NotAllowPrintErrorMessage = message;
                }
            }
        }

        /// <summary>
        /// 根据人脸返回的结果ID签到
        /// </summary>
        /// <param name="eid">会议Id</param>
        /// <param name="spotid">签到点Id</param>
        /// <param name="personId">人脸识别的结果主键结果</param>
        /// <param name="deviceCode">目的扫描设备Code</param>
        /// <param name="direction">签到的动态（进、出），默认为进</param>
        /// <param name="checkCanPrint">是否需要检测该参会人是否可以打印胸卡</param>
        /// <returns></returns>
        public SignInWithCodeResult SignInWithPersonId(long eid, long spotid, string personId, string deviceCode, int direction = 0, bool checkCanPrint = false)
        {
            try
            {
                // Same defaults as SignInWithCode, except that any spot id of zero or less selects
                // the active spot and a whitespace-only device code also counts as empty.
                eid = eid <= 0 && ApplicationFramework.CurrentEvent != null
                ? ApplicationFramework.CurrentEvent.EventId : eid;
                spotid = spotid <= 0 && ApplicationFramework.ActivedSpot != null
                    ? ApplicationFramework.ActivedSpot.SpotId : spotid;
                deviceCode = string.IsNullOrWhiteSpace(deviceCode)
                    ? ApplicationFramework.CurrentDevice.DeviceCode
                    : deviceCode;
                var presenter = new SignInByPersonIdPresenter(null);
                // The face recognition person id is the sign-in input, and a fixed localized label
                // marks the input source.
                var result = presenter.DoSignInAndParseSignInResult(personId, false, eid, spotid, deviceCode, (SignInDirection)direction, SR.GetResource("人脸识别PersonId签到"));

                if (checkCanPrint)
                {
                    CheckCanPrint(result);
                }
                return result;
            }
            catch (Exception ex)
            {
                Common.Logger.Error(ex);
                // On failure the person id is echoed as Code; Input and InputFromType are not
                // filled, unlike the code-based method.
                return new SignInWithCodeResult()
                {
                    DeviceCode = deviceCode,
                    Code = personId,
                    SpotId = spotid,
                    EventId = eid,
                    CanScan = true,
                    Direction = (SignInDirection)direction,
                    Message = ex.Message
                };
            }
        }

        /// <summary>
        /// 根据PersonIds批量签到
        /// </summary>
        /// <param name="eid">会议Id</param>
        /// <param name="spotid">签到点Id</param>
        /// <param name="personIds">人脸识别的结果主键结果，多个用逗号分隔</param>
        /// <param name="deviceCode">目的扫描设备Code</param>
        /// <param name="direction">签到的动态（进、出），默认为进</param>
        /// <param name="checkCanPrint">是否需要检测该参会人是否可以打印胸卡</param>
        /// <returns></returns>
        public WarpedResponse<List<SignInWithCodeResult>> SignInWithPersonIds(long eid, long spotid, string personIds, string deviceCode, int direction = 0, bool checkCanPrint = false)
        {
            var result = new WarpedResponse<List<SignInWithCodeResult>>();
            try
            {
                eid = eid <= 0 && ApplicationFramework.CurrentEvent != null
                ? ApplicationFramework.CurrentEvent.EventId : eid;
                spotid = spotid <= 0 && ApplicationFramework.ActivedSpot != null
                    ? ApplicationFramework.ActivedSpot.SpotId : spotid;
                deviceCode = string.IsNullOrWhiteSpace(deviceCode)
                    ? ApplicationFramework.CurrentDevice.DeviceCode
                    : deviceCode;
                var presenter = new SignInByPersonIdPresenter(null);
                // personIds goes over as one string, so splitting it is up to SignInByPersonIds;
                // when asked, each returned result gets its own print check.
                var rs = presenter.SignInByPersonIds(personIds, false, eid, spotid, deviceCode, (SignInDirection)direction);
                if (checkCanPrint && rs != null && rs.Any())
                {
                    foreach (var item in rs)
                    {
                        CheckCanPrint(item);
                    }
                }
                // A null list from the presenter becomes empty, so a successful reply always
                // carries a list.
                result.data = rs ?? new List<SignInWithCodeResult>();
                result.success = true;
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
            }
            return result;
        }
        #region 签到操作

        /// <summary>
        /// 保存用户信息
        /// </summary>
        /// <param name="user">参会人信息</param>
        /// <returns>保存结果</returns>
        public WarpedResponse<CLEventUserJoin> SaveUser(CLEventUserJoin user)
        {
            var result = new WarpedResponse<CLEventUserJoin>();
            try
            {
                // A missing body is rejected before any lookup, and the attendee must belong to
                // the host's current event.
                if (user == null)
                {
                    result.msg = SR.GetResource("无效的传入数据user");
                    return result;
                }
                string message;
                if (!IsValidEvent(user.EventId, out message))
                {
                    result.msg = message;
                    return result;
                }
                // The uuid is settled before the duplicate checks because they compare by uuid. A
                // known uuid keeps it and takes the stored LocalId and JoinId, so the save updates
                // that record; an unknown uuid with a positive JoinId takes that record's LocalId
                // and its stored uuid if it has one; a null uuid gets a new Guid.
                string uuid = user.uuid ?? Guid.NewGuid().ToString();
                if (!string.IsNullOrEmpty(user.uuid))
                {
                    var join = _eventJoinInterface.GetEventJoinByUuid(user.uuid, true);
                    if (join != null)
                    {
                        user.LocalId = join.LocalId;
                        uuid = user.uuid ?? Guid.NewGuid().ToString();
                        user.JoinId = join.JoinId;
                    }
                    else if (user.JoinId > 0)
                    {
                        join = _eventJoinInterface.GetModelByBusinessId(user.JoinId);
                        if (join != null)
                        {
                            user.LocalId = join.LocalId;
                            uuid = join.uuid ?? (user.uuid ?? Guid.NewGuid().ToString());
                        }
                    }
                }
                user.uuid = uuid;
                // Mobile uniqueness: another attendee of the event with this mobile and a
                // different uuid rejects the save, while a match on the attendee's own uuid lets
                // updates pass.
                if (!string.IsNullOrEmpty(user.Mobile))
                {
                    var joins = _eventJoinInterface.GetEventJoinsByMobile(user.EventId, user.Mobile, false);
                    if (joins != null && joins.Any(t => t.uuid != user.uuid))
                    {
                        result.msg = SR.GetResource("用户已存在(手机号重复)");
                        return result;
                    }
                }
                // Same rule for the sign-in code; this message is returned as written, without
                // going through SR.
                if (!string.IsNullOrEmpty(user.SignInCode))
                {
                    var joins = _eventJoinInterface.GetEventJoinBySignInCode(user.EventId, user.SignInCode);
                    if (joins != null && joins.Any(t => t.uuid != user.uuid))
                    {
                        result.msg = "用户已存在(签到码重复)";
                        return result;
                    }
                }
                // Only new attendees (no JoinId) default their user and owner ids to the current
                // host user; existing ones keep what the caller sent.
                if (user.JoinId <= 0)
                {
                    if (user.UserId <= 0)
                    {
                        user.UserId = ApplicationFramework.CurrentUser.UserId;
                    }
                    if (user.BelongsUserId <= 0)
                    {
                        user.BelongsUserId = ApplicationFramework.CurrentUser.UserId;
                    }
                }
                // EventJoinNumChanged is raised after each successful save, updates included; data
                // is the caller's object carrying the resolved ids.
                _eventJoinInterface.AddOrUpdate(user);
                ApplicationFramework.Notify("EventJoinNumChanged", EventArgs.Empty);
                result.data = user;
                result.success = true;
                return result;
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
                return result;
            }
        }

        /// <summary>
        /// 批量保存参会人
        /// </summary>
        /// <param name="eid">会议Id</param>
        /// <param name="users">参会集合</param>
        /// <returns>保存成功条数</returns>
        public WarpedResponse<long> SaveUserList(long eid, List<CLEventUserJoin> users)
        {
            // A null list returns null itself rather than a response object.
            if (users == null)
            {
                return null;
            }
            var result = new WarpedResponse<long>();
            string message;
            if (!IsValidEvent(eid, out message))
            {
                result.msg = message;
                return result;
            }
            // Each attendee is forced into the given event and marked for upload; unlike SaveUser
            // there is no uuid resolution or duplicate check. A failing save is logged and
            // skipped, so data counts only saved entries: 10 users with 2 failures give 8 with
            // success true.
            foreach (var user in users)
            {
                try
                {
                    user.EventId = eid;
                    user.NeedUpload = true;
                    if (user.JoinId <= 0)
                    {
                        if (user.UserId <= 0)
                        {
                            user.UserId = ApplicationFramework.CurrentUser.UserId;
                        }
                        if (user.BelongsUserId <= 0)
                        {
                            user.BelongsUserId = ApplicationFramework.CurrentUser.UserId;
                        }
                    }
                    _eventJoinInterface.AddOrUpdate(user);
                    result.data++;
                }
                catch (Exception ex)
                {
                    Common.Logger.Error(ex);
                }
            }
            // The change notice is raised once after the loop, even when nothing was saved.
            ApplicationFramework.Notify("EventJoinNumChanged", EventArgs.Empty);
            result.success = true;
            return result;
        }

        /// <summary>
        /// 批量编辑参会人字段属性值
        /// </summary>
        /// <param name="eid">会议Id</param>
        /// <param name="joinids">参会人Id集合</param>
        /// <param name="key">字段名称</param>
        /// <param name="kvalue">字段值</param>
        /// <returns>编辑结果</returns>
        public WarpedResponse<ActionResult> EditOneUserValue(long eid, string joinids, string key, string kvalue)
        {
            var result = new WarpedResponse<ActionResult>()
            {
                success = false
            };
            string message;
            if (!IsValidEvent(eid, out message))
            {
                result.msg = message;
                return result;
            }
            // After IsValidEvent the event is loaded again for its field definitions.
            var ev = _eventInterface.GetModelByBusinessId(eid);
            if (ev == null)
            {
                result.msg = SR.GetResource("无效的会议或者没有权限操作！");
                return result;
            }
            // The key is accepted if it names one of the event's custom fields or a public
            // read/write property of CLEventUserJoin; a property name gets a temporary field
            // object of that name, so both kinds go through BatchEdit or SetEventJoinFieldValue
            // alike.
            var field = ev.Fields.FirstOrDefault(t => t.FieldName == key);
            if (field == null && !typeof(CLEventUserJoin).GetPublicCanReadWritePropertys().ContainsKey(key))
            {
                result.msg = SR.GetResource("无效的字段！");
                return result;
            }
            field = field ?? new CLEventUserJoinField() { FieldName = key };
            try
            {
                // Ids that are empty, non-numeric or not positive are skipped, as are ids with no
                // stored attendee; a null joinids throws inside the try and ends in msg.
                var jids = joinids.Split(',').ToArray();
                var entities = new List<CLEventUserJoin>();
                foreach (var jid in jids)
                {
                    long id;
                    if (!string.IsNullOrEmpty(jid) && long.TryParse(jid, out id) && id > 0)
                    {
                        var entity = _eventJoinInterface.GetModelByBusinessId(id);
                        if (entity != null)
                        {
                            entities.Add(entity);
                        }
                    }
                }
                // With server sync allowed, BatchEdit does the change and its return value becomes
                // success; otherwise each attendee is changed locally, flagged for upload and
                // saved one by one.
                if (ApplicationFramework.CurrentParameter.IsAllowSyncServerData)
                {
                    result.success = _eventJoinInterface.BatchEdit(entities, field, kvalue);
                }
                else
                {
                    foreach (var entity in entities)
                    {
                        entity.SetEventJoinFieldValue(field, kvalue);
                        entity.NeedUpload = true;
                        _eventJoinInterface.AddOrUpdate(entity);
                    }
                    result.success = true;
                }
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 根据签到码批量设置参会人的相关属性为指定的值
        /// </summary>
        /// <param name="eid">会议Id</param>
        /// <param name="signInCode">参会人签到码</param>
        /// <param name="items">要设置的键值对集合</param>
        /// <returns>操作请求结果</returns>
        public WarpedResponse<ActionResult> EditUserBySignInCode(long eid, string signInCode, List<KeyValueItem> items)
        {
            var result = new WarpedResponse<ActionResult>()
            {
                success = false,
            };
            string message;
            if (!IsValidEvent(eid, out message))
            {
                result.msg = message;
                return result;
            }
            var ev = _eventInterface.GetModelByBusinessId(eid);
            if (ev == null)
            {
                result.msg = SR.GetResource("无效的会议或者没有权限操作！");
                return result;
            }
            var fields = new List<CLEventUserJoinField>();
            // Every key is validated before any attendee is touched, so one unknown key rejects
            // the whole request with nothing changed.
            foreach (var item in items)
            {
                var field = ev.Fields.FirstOrDefault(t => t.FieldName == item.Key);
                if (field == null && !typeof(CLEventUserJoin).GetPublicCanReadWritePropertys().ContainsKey(item.Key))
                {
                    result.msg = SR.GetResource("无效的字段！");
                    return result;
                }
                // An entity property that is no event field is edited through a field of its name.
                fields.Add(field ?? new CLEventUserJoinField() { FieldName = item.Key });
            }
            try
            {
                // Several attendees can share one sign-in code; all of them receive the same
                // values.
                var joins = _eventJoinInterface.GetEventJoinBySignInCode(eid, signInCode);
                if (joins == null || joins.Count == 0)
                {
                    result.msg = SR.GetResource("无效的签到码！");
                    return result;
                }
                foreach (var join in joins)
                {
                    foreach (var item in items)
                    {
                        // Fields are matched back by name; a key listed twice is applied twice in
                        // order, so its last value wins.
                        var field = fields.FirstOrDefault(p => p.FieldName == item.Key);
                        if (field != null)
                        {
                            join.SetEventJoinFieldValue(field, item.Value);
                        }
                    }
                }
                // With server sync the batch call gets the joins and fields with false as its last
                // argument; otherwise each join is flagged for upload and saved locally.
                if (ApplicationFramework.CurrentParameter.IsAllowSyncServerData)
                {
                    _eventJoinInterface.BatchEditJoinsByFields(eid, joins, fields, false);
                    result.success = true;
                }
                else
                {
                    foreach (var join in joins)
                    {
                        join.NeedUpload = true;
                        _eventJoinInterface.AddOrUpdate(join);
                    }
                    result.success = true;
                }
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 胸卡绑定快递单号
        /// </summary>
        /// <param name="eid">会议Id</param>
        /// <param name="spotId">签到点Id</param>
        /// <param name="joinid">参会人Id</param>
        /// <param name="id">参会人主键Id</param>
        /// <param name="uuid">参会人Uuid</param>
        /// <param name="code">快递单号</param>
        /// <returns>绑定结果</returns>
        public WarpedResponse<CLEventUserJoin> BindCode(long eid, long spotId, long joinid, long id, string uuid, string code)
        {
            var result = new WarpedResponse<CLEventUserJoin>()
            {
                success = false,
                total = 0,
                data = null
            };
            // The attendee is looked up by uuid, then by join id, then by local primary key id; if
            // none finds one, the reply stays a failure with no message.
            CLEventUserJoin user = null;
            if (!string.IsNullOrEmpty(uuid))
            {
                user = _eventJoinInterface.GetEventJoinByUuid(uuid, true);
            }
            if (user == null && joinid > 0)
            {
                user = _eventJoinInterface.GetModelByBusinessId(joinid);
            }
            if (user == null && id > 0)
            {
                user = _eventJoinInterface.GetModelById(id);
            }
            if (user == null)
            {
                return result;
            }
            // The tracking code is saved, then the attendee is read back by join id when given,
            // otherwise by uuid, so the reply shows the stored record.
            user.TrackingCode = code;
            _eventJoinInterface.AddOrUpdate(user);
            result.success = true;
            if (joinid > 0)
            {
                user = _eventJoinInterface.GetModelByBusinessId(joinid);
            }
            else
            {
                user = _eventJoinInterface.GetEventJoinByUuid(uuid, true);
            }
            result.data = user;
            return result;
        }
        #endregion

        #endregion

        #region 统计数据相关

        /// <summary>
        /// 获取会议签到记录
        /// </summary>
        /// <param name="eid">会议Id</param>
        /// <returns>会议签到记录集合</returns>
        public WarpedResponse<List<CLScanLog>> GetScanLogList(long eid)
        {
            var result = new WarpedResponse<List<CLScanLog>>();
            string message;
            if (!IsValidEvent(eid, out message))
            {
                result.msg = message;
                return result;
            }
            try
            {
                var data = new List<CLScanLog>();
                // All scan logs of the current event; null becomes an empty list.
                var items = _scanLogInterface.GetEventAllScanLogs(eid);
                if (items != null)
                {
                    data.AddRange(items);
                }
                result.success = true;
                result.total = data.Count;
                result.data = data;
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 获取重打胸卡请求列表
        /// </summary>
        /// <param name="eid">会议Id</param>
        /// <returns>重打胸卡请求列表</returns>
        public WarpedResponse<List<CLPrintGroup>> GetPrintGroupList(long eid)
        {
            var result = new WarpedResponse<List<CLPrintGroup>>();
            string message;
            if (!IsValidEvent(eid, out message))
            {
                result.msg = message;
                return result;
            }
            try
            {
                var list = new List<CLPrintGroup>();
                // All print groups of the current event, including those created by DoPrintJoin;
                // null becomes an empty list.
                var items = _printGroupInterface.GetEventAllPrintGroups(eid);
                if (items != null)
                {
                    list.AddRange(items);
                }
                result.data = list;
                result.success = true;
                result.total = list.Count;
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
            }
            return result;
        }


        #endregion

        #region 上传下载相关

        /// <summary>
        /// 获取会议图片基础路径
        /// </summary>
        /// <param name="eid">会议Id</param>
        /// <returns>会议图片基础路径</returns>
        private string GetEventImageBasePath(long eid)
        {
            // The event image visitor's base folder; the file methods below append names to it
            // directly, so whether it ends with a separator shapes the joined path.
            return EventImageVisitorFactory.GetEventImageVisitor(eid).BasePath;
        }

        /// <summary>
        /// 判断路径是否位于指定目录之内
        /// </summary>
        /// <param name="folder">目录</param>
        /// <param name="path">文件路径</param>
        /// <returns>是否位于目录之内</returns>
        private static bool IsPathInFolder(string folder, string path)
        {
            try
            {
                // The folder is normalized and given a trailing separator, so a sibling cannot
                // pass as a prefix: with folder "C:\img", path "C:\img\a.png" is inside,
                // "C:\img2\a.png" is not, and "C:\img\..\x" resolves to "C:\x" and is rejected. A
                // null or empty folder means the current directory.
                var root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
                if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()) && !root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                {
                    root += Path.DirectorySeparatorChar;
                }
                // The prefix test ignores case, matching Windows file path rules.
                return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Any error while normalizing, such as illegal path characters, counts as outside
                // the folder.
                return false;
            }
        }

        /// <summary>
        /// 获取文件流
        /// </summary>
        /// <param name="eventId">会议Id</param>
        /// <param name="fileName">文件名称</param>
        /// <returns></returns>
        public Stream GetFileStream(long eventId, string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }
            var basePath = GetEventImageBasePath(eventId);
            // Slashes and backslashes are trimmed from both ends of the name, which is then
            // appended to the base path with no separator added: base "D:\img\" and "/1/a.png/"
            // give "D:\img\1/a.png".
            var path = basePath + fileName.Trim(new[]
            {
                '/',
                '\\'
            });
            // A name that resolves outside the base folder, for instance through ".." segments,
            // returns null before any file access or download.
            if (!IsPathInFolder(basePath, path))
            {
                return null;
            }
            if (!File.Exists(path))
            {
                //文件不存在，则尝试下载
                var remote = fileName.GetRemoteFromPart();
                // GetRemoteFromPart turns the requested name into the remote address, and the
                // download is written straight to the local path after its folder is created.
                using (var web = new System.Net.WebClient())
                {
                    try
                    {
                        var dir = Path.GetDirectoryName(path);
                        if (!string.IsNullOrEmpty(dir))
                        {
                            if (!Directory.Exists(dir))
                            {
                                Directory.CreateDirectory(dir);
                            }
                            web.DownloadFile(remote, path);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed download is only logged; the method falls through to the
                        // existence check and returns null.
                        Common.Logger.Error<QDService>(ex);
                    }
                }
            }
            try
            {
                // The stream is returned open for the service to send; an error while opening it
                // gives null.
                if (File.Exists(path))
                {
                    return File.OpenRead(path);
                }
            }
            catch
            {
                return null;
            }
            return null;
        }
        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="eventId">会议Id</param>
        /// <param name="fileName">文件名称</param>
        /// <param name="fileData">文件数据</param>
        /// <returns>上传后的文件路径</returns>
        public string UploadFile(long eventId, string fileName, byte[] fileData)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }
            // Here base path and name are each trimmed of slashes at both ends and joined with
            // '/', and the containment check is made against the base path plus '/'.
            var basePath = GetEventImageBasePath(eventId).Trim(new[]
            {
                '/',
                '\\'
            });
            var imgPath = basePath + '/' + fileName.Trim(new[]
            {
                '/',
                '\\'
            });
            if (!IsPathInFolder(basePath + '/', imgPath))
            {
                return null;
            }
            // An existing file is never overwritten: its path is returned and fileData is ignored.
            if (File.Exists(imgPath))
            {
                return imgPath;
            }
            // The file is written with OpenOrCreate; nothing is written when the path has no
            // directory part.
            using (var stream = new MemoryStream(fileData))
            {
                var dir = Path.GetDirectoryName(imgPath);
                if (!string.IsNullOrEmpty(dir))
                {
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    using (var fs = new FileStream(imgPath, FileMode.OpenOrCreate))
                    {
                        stream.WriteTo(fs);
                    }
                }
            }
            // On a LAN client the saved file is passed on through QDServiceHelper.UploadFile and
            // its return value returned; otherwise the local path is returned.
            return ApplicationFramework.CurrentParameter.IsLanClient ? QDServiceHelper.UploadFile(eventId, imgPath) : imgPath;
        }

        /// <summary>
        /// 上传头像
        /// </summary>
        /// <param name="eid">会议Id</param>
        /// <param name="fileName">上传的文件名称</param>
        /// <param name="fileData">文件数据</param>
        /// <returns>上传文件名称</returns>
        public WarpedResponse<string> UploadAvatar(long eid, string fileName, byte[] fileData)
        {
            var result = new WarpedResponse<string>();
            string message;
            if (!IsValidEvent(eid, out message))
            {
                result.msg = message;
                return result;
            }
            if (string.IsNullOrEmpty(fileName))
            {
                result.msg = SR.GetResource("无效的文件名称！");
                return result;
            }
            try
            {
                var basePath = GetEventImageBasePath(eid).Trim(new[]
                    {
                        '/',
                        '\\'
                    });
                var imgPath = basePath + '/' + fileName.Trim(new[]
                    {
                        '/',
                        '\\'
                    });
                // Same path building and containment rule as UploadFile; a rejected name gets the
                // invalid-file-name message.
                if (!IsPathInFolder(basePath + '/', imgPath))
                {
                    result.msg = SR.GetResource("无效的文件名称！");
                    return result;
                }
                // If the file exists, success is reported without writing; the reply always
                // carries the name as given, not the stored path.
                if (File.Exists(imgPath))
                {
                    result.success = true;
                    result.data = fileName;
                    return result;
                }
                // A null fileData makes the MemoryStream constructor throw, which ends in msg.
                using (var stream = new MemoryStream(fileData))
                {
                    var dir = Path.GetDirectoryName(imgPath);
                    if (!string.IsNullOrEmpty(dir))
                    {
                        if (!Directory.Exists(dir))
                        {
                            Directory.CreateDirectory(dir);
                        }
                        using (var fs = new FileStream(imgPath, FileMode.OpenOrCreate))
                        {
                            stream.WriteTo(fs);
                        }
                    }
                }
                result.success = true;
                result.data = fileName;
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 下载头像
        /// </summary>
        /// <param name="eid">会议Id</param>
        /// <param name="fileName">头像文件名称</param>
        /// <returns>头像数据</returns>
        public WarpedResponse<byte[]> DownloadAvatar(long eid, string fileName)
        {
            var result = new WarpedResponse<byte[]>();
            string message;
            if (!IsValidEvent(eid, out message))
            {
                result.msg = message;
                return result;
            }
            if (string.IsNullOrEmpty(fileName))
            {
                result.msg = SR.GetResource("无效的文件名称！");
                return result;
            }
            try
            {
                // Paths are built and checked as in GetFileStream.
                var basePath = GetEventImageBasePath(eid);
                var filePath = basePath + fileName.Trim(new[]
                    {
                        '/',
                        '\\'
                    });
                if (!IsPathInFolder(basePath, filePath))
                {
                    result.msg = SR.GetResource("无效的文件名称！");
                    return result;
                }
                if (!File.Exists(filePath))
                {
                    // A missing file is fetched from its remote source only when syncing with the
                    // server is allowed; a failed download returns at once with a message that
                    // appends the exception text.
                    if (ApplicationFramework.CurrentParameter.IsAllowSyncServerData)
                    {
                        //文件不存在，则尝试下载
                        using (var web = new System.Net.WebClient())
                        {
                            try
                            {
                                var remote = fileName.GetRemoteFromPart();
                                var dir = Path.GetDirectoryName(filePath);
                                if (!string.IsNullOrEmpty(dir))
                                {
                                    if (!Directory.Exists(dir))
                                    {
                                        Directory.CreateDirectory(dir);
                                    }
                                    web.DownloadFile(remote, filePath);
                                }
                            }
                            catch (Exception ex)
                            {
                                Common.Logger.Error<QDService>(ex);
                                result.msg = SR.GetResource("文件不存在，从远程下载图片失败！") + ex.Message;
                                return result;
                            }
                        }
                    }
                }
                // The whole file is read into one array with a single Read call and returned as
                // data.
                if (File.Exists(filePath))
                {
                    var stream = File.OpenRead(filePath);
                    var bytes = new byte[stream.Length];
                    stream.Read(bytes, 0, Convert.ToInt32(stream.Length));
                    result.data = bytes;
                    result.success = true;
                }
                else
                {
                    // A file still missing, because sync is off or the path has no directory part,
                    // gets a file-not-found message.
                    result.msg = SR.GetResource("文件不存在！");
                }
            }
            catch (Exception ex)
            {
                Common.Logger.Error<QDService>(ex);
                result.msg = ex.Message;
            }
            return result;
        }

        #endregion

        /// <summary>
        /// 获取指定会议的联络人列表
        /// </summary>
        /// <param name="eid">会议Id</param>
        /// <returns>会议联络人列表</returns>
        public WarpedResponse<List<CLJoinContact>> GetContactList(long eid)
        {
            var result = new WarpedResponse<List<CLJoinContact>>();
            string message;
            if (!IsValidEvent(eid, out message))
            {
                result.msg = message;
                return result;
            }
            try
            {
                var contacts = new List<CLJoinContact>();
                // Contacts come from RefreshByEventId; null becomes an empty list.
                var items = _joinContactInterface.RefreshByEventId(eid);
                if (items != null)
                {
                    contacts.AddRange(items);
                }
                result.success = true;
                result.data = contacts;
                result.total = contacts.Count;
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 获取指定会议签到点统计数据
        /// </summary>
        /// <param name="eid">会议Id</param>
        /// <param name="spotId">签到点Id</param>
        /// <param name="scanCounting">签到点签到次数</param>
        /// <param name="deviceCode">终端设备Code</param>
        /// <returns>统计结果</returns>
        public WarpedResponse<Dictionary<string, long>> GetStatis(long eid, long spotId, long scanCounting, string deviceCode = "")
        {
            // success is true from the start and data is never null, even when the model returns
            // nothing.
            var result = new WarpedResponse<Dictionary<string, long>>()
            {
                success = true,
                data = new Dictionary<string, long>(),
            };
            // Only a negative spot id is replaced by the active spot; 0 is passed on unchanged.
            var spotId1 = spotId;
            if (spotId1 < 0 && ApplicationFramework.ActivedSpot != null)
            {
                spotId1 = ApplicationFramework.ActivedSpot.SpotId;
            }
            // A null device code becomes empty, and the value "-1" stands for this host's device.
            var code = deviceCode ?? "";
            if (code == "-1")
            {
                code = ApplicationFramework.CurrentDevice.DeviceCode;
            }
            // scanCounting is cast to int for GetSpotStatus.
            result.data = _scanLogInterface.GetSpotStatus(eid, (int)scanCounting, spotId1, code);
            if (result.data == null)
            {
                result.data = new Dictionary<string, long>();
            }
            return result;
        }

        /// <summary>
        /// 获取签到点当前签到总数据
        /// </summary>
        /// <param name="eventId">会议Id</param>
        /// <param name="spotId">签到点Id</param>
        /// <returns>请求结果</returns>
        public WarpedResponse<long> GetSpotSignInCount(long eventId, long spotId)
        {
            // An empty device code and null times are passed; success is not set on this reply.
            return new WarpedResponse<long>()
            {
                data = _scanLogInterface.GetSpotSignInCount(eventId, spotId, "", null, null)
            };
        }

        #region 扩展中心
        /// <summary>
        /// 外接设备状态改变
        /// </summary>
        /// <param name="type">设备类型</param>
        /// <param name="connected">是否连接</param>
        /// <returns>请求结果</returns>
        public ActionResult ExternalDeviceStatusChanged(string type, bool connected)
        {
            // Only raises ExternalDeviceStatusChanging with the device type and connection state;
            // the reply is always success.
            ApplicationFramework.Notify("ExternalDeviceStatusChanging", new ExternalDeviceStatusChangedEventArgs(type, connected));

            return new ActionResult()
            {
                success = true
            };
        }

        /// <summary>
        /// 对外接设备传入过来的签到码读卡数据进行派发
        /// </summary>
        /// <param name="type">数据类型</param>
        /// <param name="data">签到码</param>
        /// <returns>请求结果</returns>
        public ActionResult ExternalDeviceReadData(string type, string data)
        {
            // When the software identity is Host the data and its type are forwarded through
            // QDMServiceHelper and not handled locally.
            if (ApplicationFramework.OpenSoftIdentity == OpenSoftIdentityType.Host)
            {
                QDMServiceHelper.SendSignInData(data, type);
            }
            else
            {
                // string.Format with a null argument yields an empty string, so a null data
                // becomes "" from here on.
                data = string.Format("{0}", data);
                // An ID card reader sends card JSON: a parsed card is cached under its code, and
                // the raw JSON is passed unchanged in the notification.
                if (type == DeviceType.IdCardReader)
                {
                    var card = JSONHelper.Deserialize<CardInfo>(data);
                    if (card != null)
                    {
                        ApplicationFramework.SetCacheCard(card.Code, card); 
                    }
                    ApplicationFramework.Notify("RecivedIdCardNoReaderData", new RecivedExternalReaderDataEventArgs(data));
                }
                else
                {
                    // Every other type is upper-cased first, then routed by type to the touch
                    // screen, face screen or generic external reader notification.
                    data = data.ToUpper();
                    if (type == DeviceType.TouchScreen)
                    {
                        ApplicationFramework.Notify("RecivedTouchScreenInputData", new RecivedExternalReaderDataEventArgs(data));
                    }
                    else if (type == DeviceType.FaceScreen)
                    {
                        ApplicationFramework.Notify("RecivedFaceScreenInputData", new RecivedExternalReaderDataEventArgs(data));
                    }
                    else
                    {
                        ApplicationFramework.Notify("RecivedExternalReaderData", new RecivedExternalReaderDataEventArgs(data));
                    }
                }
            }

            return new ActionResult()
            {
                success = true,
            };
        }

        /// <summary>
        /// 获取指定设备信息
        /// </summary>
        /// <param name="code">设备Code</param>
        /// <returns>设备信息</returns>
        public WarpedResponse<CLSignInDevice> GetDevice(string code)
        {
            // Device lookup by code; success is true even when no device matches.
            var deviceModel = BusinessInterfaceVisitor.GetInterface<ISignInDeviceModel>();
            return new WarpedResponse<CLSignInDevice>()
            {
                data = deviceModel.GetDeviceByCode(code),
                success = true
            };
        }

        /// <summary>
        /// 保存设备信息
        /// </summary>
        /// <param name="device">设备信息</param>
        /// <returns>请求结果</returns>
        public WarpedResponse<CLSignInDevice> SaveDevice(CLSignInDevice device)
        {
            var deviceModel = BusinessInterfaceVisitor.GetInterface<ISignInDeviceModel>();
            // The device is saved as received; success is not set on the reply.
            deviceModel.AddOrUpdate(device);
            return new WarpedResponse<CLSignInDevice>()
            {
                data = device,
            };
        }

        /// <summary>
        /// 扩展中心通知签到页面数据变更
        /// </summary>
        /// <param name="data">数据对象</param>
        /// <param name="page">签到页面</param>
        /// <returns>请求结果</returns>
        public WarpedResponse<string> ChangedPage(string data, string page)
        {
            // Queues data on SmartEventBus under the page key; UsedPage later takes it from the
            // same key.
            SmartEventBus.AddOne(page, data);
            return new WarpedResponse<string>()
            {
                data = page,
            };
        }

        /// <summary>
        /// 扩展中心获取数据
        /// </summary>
        /// <param name="page">签到页面</param>
        /// <returns>扩展签到数据变更的请求结果</returns>
        public WarpedResponse<List<string>> UsedPage(string page)
        {
            // UseOne is called with the page key and 1000, and the list it returns becomes the
            // reply's data.
            var result = new WarpedResponse<List<string>>()
            {
                data = SmartEventBus.UseOne(page, 1000)
            };
            return result;
        }
        #endregion

        /// <summary>
        /// 获取会议签到点分组信息(不为0，则获取对应类型的签到分组）
        /// </summary>
        /// <param name="eid">会议Id</param>
        /// <param name="spotType">签到点类型（不为0，则按类型过滤）</param>
        /// <returns>请求结果</returns>
        public WarpedResponse<List<CLSpotGroup>> GetEventSpotGroups(long eid, int spotType = 0)
        {
            var result = new WarpedResponse<List<CLSpotGroup>>();
            string message;
            if (!IsValidEvent(eid, out message))
            {
                result.msg = message;
                return result;
            }
            try
            {
                var model = BusinessInterfaceVisitor.GetInterface<ISpotGroupModel>();
                // A positive spot type filters groups by that type; zero or below passes null and
                // returns every group.
                var ls = spotType > 0 ? model.GetSpotGroupList(eid, spotType) : model.GetSpotGroupList(eid, null);
                result.data = new List<CLSpotGroup>();
                result.data.AddRange(ls ?? new List<CLSpotGroup>());
                result.success = true;
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 检测会议id和当前会议是否一致，且当前会议是否为空
        /// </summary>
        /// <param name="eid">会议Id</param>
        /// <param name="errMessage">错误消息</param>
        /// <returns></returns>
        private bool IsValidEvent(long eid, out string errMessage)
        {
            // Shared guard: the host must have entered an event and the caller's id must equal it;
            // the two cases give different messages, and callers return that message without doing
            // anything else.
            errMessage = "";
            if (ApplicationFramework.CurrentEvent == null)
            {
                errMessage = SR.GetResource("主机未就绪！");
                return false;
            }
            if (eid != ApplicationFramework.CurrentEvent.EventId)
            {
                errMessage = SR.GetResource("无效的会议Id！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取签到点列表信息以及各个签到点的数据,附带总统计数据
        /// </summary>
        /// <param name="queryInfo">查询信息</param>
        /// <returns></returns>
        public WarpedResponse<EventJoinScanSpotStatistics> GetSpotSignInCountInfo(EventStatisticsQueryInfo queryInfo)
        {
            var result = new WarpedResponse<EventJoinScanSpotStatistics>();
            string message;
            if (!IsValidEvent(queryInfo.EventId,out message))
            {
                result.msg = message;
                return result;
            }
            EventJoinScanSpotStatistics join = null;

            try
            {
                // Query times are converted to local time before the scan log model is asked.
                DateTime? startTime = null;
                DateTime? endTime = null;
                if (queryInfo.StartTime != null)
                {
                    startTime = queryInfo.StartTime.Value.ToLocalTime();
                }
                if (queryInfo.EndTime != null)
                {
                    endTime = queryInfo.EndTime.Value.ToLocalTime();
                }
                var data = _scanLogInterface.GetSpotSignInCountInfo(queryInfo.EventId, queryInfo.SpotId, queryInfo.DeviceCode, startTime, endTime);

                // Only the first statistics entry is used; an error in this step is logged and
                // leaves join null, so the fallback below runs.
                if (data != null && data.Data != null && data.Data.Any())
                {
                    join = data.Data[0];
                }
            }
            catch (Exception ex)
            {
                Common.Logger.Error<QDService>(ex);
            }
            try
            {
                // Fallback: event-wide attendee, signed-in and pick-up counts come from the
                // default count monitor.
                if (join == null)
                {
                    join = new EventJoinScanSpotStatistics();
                    join.EventJoinUserCount = EventJoinCountMonitor.DefaultMonitor.EventJoinCount;
                    join.EventSignInUserCount = EventJoinCountMonitor.DefaultMonitor.EventSignInJoinCount;
                    join.EventJoinReceiveCount = EventJoinCountMonitor.DefaultMonitor.EventPickUpJoinCount;
                    // Spot figures are filled only for a positive spot id. For the active spot
                    // they come from the monitor's running counters; for any other spot each count
                    // is queried from the scan log model, the last with the device code and the
                    // start and end times as received.
                    if (queryInfo.SpotId > 0)
                    {
                        var isCurrentSpot = ApplicationFramework.ActivedSpot != null &&
                                            ApplicationFramework.ActivedSpot.SpotId ==
                                            queryInfo.SpotId;
                        //查询的是当前签到点的数据
                        if (isCurrentSpot)
                        {
                            join.ScanLogCount =
                                EventJoinCountMonitor.DefaultMonitor.CurrentSpotScanLogCount;
                            join.ShouldSignInUserCount =
                                EventJoinCountMonitor.DefaultMonitor.CurrentSpotShouldSignInJoinCount;
                            join.SignInUserCount =
                                EventJoinCountMonitor.DefaultMonitor.CurrentSpotSignInJoinCount;
                            join.DateTimeSignInUserCount =
                                EventJoinCountMonitor.DefaultMonitor
                                    .TodayCurrentSpotSignInJoinCount;
                        }
                        else
                        {
                            join.ScanLogCount =
                                _scanLogInterface.GetEventScanLogCount(queryInfo.EventId,
                                    queryInfo.SpotId);
                            join.ShouldSignInUserCount =
                                _scanLogInterface.GetSpotShouldSignInJoinCount(queryInfo.SpotId);
                            join.SignInUserCount =
                                _scanLogInterface.GetSpotSignInCount(queryInfo.EventId,
                                    queryInfo.SpotId, "", null, null);
                            join.DateTimeSignInUserCount =
                                _scanLogInterface.GetSpotSignInCount(queryInfo.EventId, queryInfo.SpotId,
                                    queryInfo.DeviceCode, queryInfo.StartTime, queryInfo.EndTime);
                        }
                    }
                }
                result.data = join;
                result.success = true;
            }
            catch (Exception ex)
            {
                // If the fallback itself throws, the error is logged and the reply keeps no data
                // and success unset.
                Common.Logger.Error<QDService>(ex);
            }
            return result;
        }

        /// <summary>
        /// 获取签到点打印胸卡的记录
        /// </summary>
        /// <param name="eid">会议Id</param>
        /// <returns>打印胸卡的记录</returns>
        public WarpedResponse<List<PrintCardLog>> GetEventAllPrintCardLogs(long eid)
        {
            var result = new WarpedResponse<List<PrintCardLog>>();
            // The same two checks as IsValidEvent, written out inline with the same messages.
            if (ApplicationFramework.CurrentEvent == null)
            {
                result.msg = SR.GetResource("主机未就绪！");
                return result;
            }
            if (eid != ApplicationFramework.CurrentEvent.EventId)
            {
                result.msg = SR.GetResource("无效的会议Id！");
                return result;
            }
            try
            {
                // The model is resolved here instead of using the field; a null or empty result
                // gives an empty list.
                var logs = BusinessInterfaceVisitor.GetInterface<IPrintCardLogModel>().GetEventAllPrintCardLogs(eid);
                result.success = true;
                result.data = new List<PrintCardLog>();
                if (logs != null && logs.Any())
                {
                    result.data.AddRange(logs);
                }
            }
            catch (Exception ex)
            {
                result.success = false;
                result.msg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 保存打印胸卡日志记录
        /// </summary>
        /// <param name="log">打印日志对象</param>
        /// <returns>请求结果</returns>
        public WarpedResponse<PrintCardLog> SavePrintCardLog(PrintCardLog log)
        {
            // data echoes the given log whether or not saving succeeds.
            var result = new WarpedResponse<PrintCardLog>()
            {
                data = log
            };
            try
            {
                _printCardLogInterface.AddOrUpdate(log);
                result.success = true;
            }
            catch (Exception ex)
            {
                result.success = false;
                result.msg = ex.Message;
            }
            return result;
        }
        /// <summary>
        /// 批量保存打印统计记录
        /// </summary>
        /// <param name="logs">打印记录日志</param>
        /// <returns></returns>
        public ActionResult SavePrintCardLogs(List<PrintCardLog> logs)
        {
            var result = new ActionResult();
            try
            {
                // The whole list goes to UploadPrintLogs in one call, so any exception fails the
                // whole request.
                _printCardLogInterface.UploadPrintLogs(logs);
                result.success = true;
            }
            catch (Exception ex)
            {
                result.success = false;
                result.msg = ex.Message;
            }
            return result;
        }
        /// <summary>
        /// 获取会议所有的统计记录
        /// </summary>
        /// <param name="eid">会议Id</param>
        /// <param name="uid">当前登录用户Id</param>
        /// <param name="sid">签到点Id</param>
        /// <returns>统计记录</returns>
        public WarpedResponse<Dictionary<long, Dictionary<string, int>>> GetEventJoinAllPrintCardLogCount(long eid, string uid, long sid = 0)
        {
            var result = new WarpedResponse<Dictionary<long, Dictionary<string, int>>>();
            try
            {
                // The per-attendee print counts come straight from the model for the event, user
                // id and spot id (0 by default); no event check is made.
                result.data = _printCardLogInterface.GetEventJoinLocalAllPrintCardLogCount(eid, uid, sid);
                result.success = true;
            }
            catch (Exception ex)
            {
                result.success = false;
                result.msg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 获取终端当前激活的签到点点
        /// </summary>
        /// <returns>签到点实体对象</returns>
        public WarpedResponse<CLSpot> GetActivedSpot(long eventId)
        {
            var result = new WarpedResponse<CLSpot>();
            try
            {
                // Returns the host's active spot, which may be null.
                result.data = ApplicationFramework.ActivedSpot;
                result.success = true;
            }
            catch (Exception ex)
            {
                result.success = false;
                result.msg = ex.Message;
            }
            return result;
        }

        #region 跨域访问接口

        /// <summary>
        /// 跨域访问签到点列表
        /// </summary>
        /// <param name="eid">会议Id</param>
        public void JsonpGetSpots(long eid)
        {
            // Writes the event's spot list as JSON through JsonpHelper.ResponseJsonp instead of
            // returning it; recycled spots are not filtered out, unlike GetSpotList.
            JsonpHelper.ResponseJsonp(JsonConvert.SerializeObject(_spotInterface.GetEventSpots(eid)));
        }

        /// <summary>
        /// 上传主机端签到机操作日志
        /// </summary>
        /// <param name="entity">操作日志实体</param>
        /// <returns>请求结果</returns>
        public ActionResult SaveDeviceOperationLog(SignInDeviceOperationLog entity)
        {
            var result = new ActionResult();

            // Without a positive spot id the event id is sent as sid.
            var sid = entity.SpotId;
            if (sid <= 0)
            {
                sid = entity.EventId;
            }
            // The form carries the entity's fields; enum values are sent as their integer codes
            // and IsAdmin as "1" or "0".
            var pairs = new[]
             {
                 new KeyValuePair<string,string>("eid",entity.EventId.ToString()),
                 new KeyValuePair<string,string>("EventDeviceCode",entity.EventDeviceCode),
                 new KeyValuePair<string,string>("EventDeviceName",entity.EventDeviceName),
                 new KeyValuePair<string,string>("DeviceType",((int)entity.DeviceType).ToString()),
                 new KeyValuePair<string,string>("Status",((int)entity.Status).ToString()),
                 new KeyValuePair<string,string>("LoginName",entity.LoginName),
                 new KeyValuePair<string,string>("AccountId",entity.AccountId),
                 new KeyValuePair<string,string>("SpotId",entity.SpotId.ToString()),
                 new KeyValuePair<string, string>("sid",sid.ToString()), 
                 new KeyValuePair<string, string>("isAdmin",entity.IsAdmin?"1":"0")
             };
            // enc is the MD5 of event id, sid and a key from the application settings. Both ids
            // are longs, so they are added as numbers before the key is appended: event 100 and
            // sid 5 give "105" followed by the key.
            var responseText = HttpHelper.GetUrlContent(OAuthBase.BuildUri(string.Format("/EventV5/OperationLog/SaveOperationLog.ashx?source={0}&enc={1}"
                , Builtin.Application.AppKey, Security.GetMd5(entity.EventId + sid + Builtin.Application.SmsPriKey)))
                , Common.Enums.HttpMethod.Post, pairs);
            JObject responseObject;
            // A JSON reply with success true marks success; otherwise the text under data.error
            // becomes the message. A reply that is not JSON is returned as the message as it came.
            if (responseText.TryParse(out responseObject))
            {
                if (responseObject["success"].Value<bool>())
                {
                    result.success = true;
                }
                else
                {
                    result.msg = responseObject["data"]["error"].Value<string>();
                }
            }
            else
            {
                result.msg = responseText;
            }
            return result;
        }

        #endregion

        /// <summary>
        /// 设备管理密码验证
        /// </summary>
        /// <param name="pwd">密码</param>
        /// <returns></returns>
        public WarpedResponse<bool> VerifyPassword(string pwd)
        {
            // Plain equality with the current user's login password; false when no user is logged
            // in.
            return new WarpedResponse<bool>()
            {
                success = true,
                data = ApplicationFramework.CurrentUser != null && ApplicationFramework.CurrentUser.LoginPassword == pwd
            };
        }

        #region 微签到扫码机器：通信相关

        /// <summary>
        /// 获取当前会议签到点对应的签到摄像头列表
        /// </summary>
        /// <param name="eid">会议Id</param>
        /// <returns>签到点列表</returns>
        public WarpedResponse<List<WxSignInSpot>> GetWxSignInSpots(long eid)
        {
            var eventId = eid;
            // A non-positive id falls back to the current event when there is one.
            if (eventId <= 0 && ApplicationFramework.CurrentEvent != null)
            {
                eventId = ApplicationFramework.CurrentEvent.EventId;
            }
            var result = new WarpedResponse<List<WxSignInSpot>>();
            var pager = _spotInterface.GetWxSignInSpots(eventId);
            result.success = true;
            // success is turned back to false when the model returns no pager or no data; total is
            // the pager's total cast to int.
            if (pager != null && pager.Data != null)
            {
                result.data = pager.Data.ToList();
                result.total = (int)pager.Total;
            }
            else
            {
                result.success = false;
            }
            return result;
        }

        /// <summary>
        /// 获取微签到或创建指定微签到签到点
        /// </summary>
        /// <param name="eid">会议Id</param>
        /// <param name="sid">会议签到点Id</param>
        /// <returns>签到点列表</returns>
        public WarpedResponse<List<WxSignInSpot>> GetOrCreateWxSignInSpots(long eid, long sid)
        {
            var eventId = eid;
            if (eventId <= 0 && ApplicationFramework.CurrentEvent != null)
            {
                eventId = ApplicationFramework.CurrentEvent.EventId;
            }
            var result = new WarpedResponse<List<WxSignInSpot>>();
            // Same defaults and reply shape as GetWxSignInSpots, with the spot id passed on to the
            // model.
            var pager = _spotInterface.GetOrCreateWxSignInSpots(eventId, sid);
            result.success = true;
            if (pager != null && pager.Data != null)
            {
                result.data = pager.Data.ToList();
                result.total = (int)pager.Total;
            }
            else
            {
                result.success = false;
            }
            return result;
        }

        /// <summary>
        /// 保存微签到点绑定的会议签到点
        /// </summary>
        /// <param name="eid">会议Id</param>
        /// <param name="spotId">会议签到点Id</param>
        /// <param name="wxSpotId">微签到签到点Id</param>
        /// <returns>请求结果</returns>
        public ActionResult SaveWxSignInSpotBound(long eid, long spotId, long wxSpotId)
        {
            var result = new ActionResult();
            try
            {
                // Stores the binding between spotId and wxSpotId through the spot model;
                // exceptions become msg.
                _spotInterface.SaveWxSignInSpotBound(eid, spotId, wxSpotId);
                result.success = true;
            }
            catch (Exception ex)
            {
                result.success = false;
                result.msg = ex.Message;
            }
            return result;
        }
        #endregion
        #region 自助签到机

        /// <summary>
        /// 签到机授权码登录
        /// </summary>
        /// <param name="authAccessCode">授权码</param>
        /// <param name="machineCode">签到机设备机器码</param>
        /// <returns>请求结果</returns>
        public WarpedResponse<SelfMachineUseAuthorizationInfo> LoginSignMachine(string authAccessCode, string machineCode)
        {
            var result = new WarpedResponse<SelfMachineUseAuthorizationInfo>();
            result.success = false;
            // An empty code is rejected; otherwise success is set to true before logging in and
            // turned back if the login reports a message.
            if (string.IsNullOrEmpty(authAccessCode))
            {
                result.msg = SR.GetResource("授权码不能为空！");
                return result;
            }
            result.success = true;
            // The main form serves as the login view when it implements IUserLoginView; the code
            // is written to it first and cleared again if login fails.
            var loginView = ApplicationFramework.FormMain as IUserLoginView;

            var presenter = new UserLoginPresenter(loginView);
            if (loginView != null)
            {
                loginView.AuthAccessCode = authAccessCode;
            }
            string message;
            var info = presenter.LoginByAuthCode(authAccessCode, machineCode, out message);
            // Any non-empty message from LoginByAuthCode counts as failure, even if info was
            // returned.
            if (!string.IsNullOrEmpty(message))
            {
                result.success = false;
                result.msg = message;
                if (loginView != null)
                {
                    loginView.AuthAccessCode = "";
                }
            }
            else
            {
                // On success the main form's DialogResult is set to OK and the authorization info
                // is returned.
                ApplicationFramework.FormMain.DialogResult = System.Windows.Forms.DialogResult.OK;
                result.data = info;
            }
            return result;
        }

        /// <summary>
        /// 自助签到机更换授权
        /// </summary>
        /// <param name="authAccessCode">授权码</param>
        /// <param name="machineCode">签到机设备机器码</param>
        /// <param name="spot">签到点信息</param>
        /// <returns></returns>
        public WarpedResponse<SelfMachineUseAuthorizationInfo> ChangeSelfMachineUseAuth(string authAccessCode, string machineCode, CLSpot spot)
        {
            var result = new WarpedResponse<SelfMachineUseAuthorizationInfo>();
            result.success = false;
            if (string.IsNullOrEmpty(authAccessCode))
            {
                result.msg = SR.GetResource("授权码不能为空！");
                return result;
            }
            if (spot == null)
            {
                result.msg = SR.GetResource("签到点不能为空！");
                return result;
            }
            try
            {
                // The authorization is refreshed for the code and machine; the spot sent by the
                // machine must be the spot the code now belongs to, otherwise nothing changes.
                var info = _selfMachineUseAuthInterface.RefreshUseAuthorizationInfo(authAccessCode, machineCode);
                if (spot.SpotId != info.SpotId)
                {
                    result.msg = SR.GetResource("当前授权码对应的签到点信息已经发生变化，请检查！");
                    return result;
                }
                //清空旧的签到点的登录信息、用户登录信息
                var mainView = ApplicationFramework.FormMain as IContainerView;
                // Only when the main form is an IContainerView: the title change runs through
                // SafeRunMethod on the form, and the current user is replaced by a spot user built
                // from the spot's login, password, title, the code and its login timeout.
                if (mainView != null)
                {
                    ApplicationFramework.FormMain.SafeRunMethod(() =>
                    {
                        mainView.UserName = spot.Title;
                    });

                    ApplicationFramework.CurrentUser = OnlineUserInfo.SpotUserOnline(spot.LoginId, spot.Password, spot.Title, authAccessCode, spot.SpotUserLoginTimeoutHours);
                }
                //更新当前签到点信息
                var model = new SpotModel();
                // The new spot is saved to the local store.
                model.AddOrUpdate(spot);
                //需要先获取当前签到点，
                var oldSpot = ApplicationFramework.ActivedSpot;
                ApplicationFramework.ChangeActivedSpot(spot);

                // A previous spot with another id is deleted from the local store once the new one
                // is active.
                if (oldSpot != null && oldSpot.SpotId != spot.SpotId)
                {
                    //删除旧签到点
                    model.Delete(oldSpot);
                }
                result.data = info;
                result.success = true;
            }
            catch (Exception ex)
            {
                // The inner exception's message is preferred when there is one.
                result.msg = ex.InnerException == null ? ex.Message : ex.InnerException.Message;
            }
            return result;
        }

        /// <summary>
        /// 发送签到机链接地址
        /// </summary>
        /// <param name="url">签到机链接地址</param>
        /// <returns>请求结果</returns>
        public ActionResult SendSignMachineUrl(string url)
        {
            // Raises StartServiceSuccessed carrying the url; the reply is always success.
            ApplicationFramework.Notify("StartServiceSuccessed", new StartServiceSuccessedEventArgs(url));
            return new ActionResult()
            {
                success = true
            };
        }

        /// <summary>
        /// 获取签到机初始化可能需要的信息
        /// </summary>
        /// <returns></returns>
        public WarpedResponse<SelfMachineInitInfo> GetSelfMachineInitInfo()
        {
            var result = new WarpedResponse<SelfMachineInitInfo>();
            // References to the active spot and current event; either may be null.
            var info = new SelfMachineInitInfo
            {
                ActivedSpot = ApplicationFramework.ActivedSpot,
                CurrentEvent = ApplicationFramework.CurrentEvent,
            };
            result.data = info;
            result.success = true;
            return result;
        }
        /// <summary>
        /// 签到机授权码退出登录
        /// </summary>
        /// <param name="authAccessCode">授权码</param>
        /// <returns>请求结果</returns>
        public ActionResult SignMachineLogout(string authAccessCode)
        {
            var result = new ActionResult();
            result.success = false;
            if (string.IsNullOrEmpty(authAccessCode))
            {
                result.msg = SR.GetResource("授权码不能为空！");
                return result;
            }
            var msg = string.Empty;
            try
            {
                //这里主要防止签到机还没有来得试进入就退出了
                var i = 0;
                // If the main form is not yet an IContainerView it is checked again every 100 ms,
                // at most 20 times, so about 2 seconds, blocking this request's thread.
                var frm = ApplicationFramework.FormMain as IContainerView;
                if (frm == null)
                {
                    do
                    {
                        System.Threading.Thread.Sleep(100);
                        frm = ApplicationFramework.FormMain as IContainerView;
                        i++;
                    } while (frm == null && i < 20);
                }
                if (frm != null)
                {
                    // The container presenter performs the logout and reports failure through msg;
                    // an empty msg means success.
                    var presenter = new ContainerPresenter(frm);
                    presenter.SignMachineLogout(authAccessCode, out msg);
                }
                else
                {
                    // Still no container view: the exception is caught just below and its message
                    // returned.
                    throw new Exception(SR.GetResource("退出失败,请稍后再试！"));
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            if (!string.IsNullOrEmpty(msg))
            {
                result.msg = msg;
            }
            else
            {
                result.success = true;
            }
            return result;
        }

        /// <summary>
        /// 获取当前主机是否处于暂停同步状态
        /// </summary>
        /// <returns>请求结果</returns>
        public WarpedResponse<bool> GetSuspended()
        {
            return new WarpedResponse<bool>
            {
                success = true,
                data = ApplicationFramework.Suspended
            };
        }

        /// <summary>
        /// 获取当前签到点已经签到的人数
        /// </summary>
        /// <returns>请求结果</returns>
        public WarpedResponse<long> GetCurrentSpotSignInJoinCount()
        {
            // The count monitor's running count for the active spot.
            return new WarpedResponse<long>
            {
                success = true,
                data = EventJoinCountMonitor.DefaultMonitor.CurrentSpotSignInJoinCount
            };
        }

        /// <summary>
        /// 保存参会人的照片
        /// </summary>
        /// <param name="uuid">参会人的唯一标识符</param>
        /// <param name="filename">文件名</param>
        /// <returns>请求结果</returns>
        public ActionResult SignMachineSaveJoinPhoto(string uuid, string filename)
        {
            var result = new ActionResult { success = false };
            try
            {
                var join = _eventJoinInterface.GetEventJoinByUuid(uuid, true);

                if (join != null)
                {
                    // The file name is stored on the attendee, flagged for upload and saved
                    // through a new EventJoinModel rather than the interface field.
                    join.EventUserJoinImage = filename;
                    join.NeedUpload = true;
                    new EventJoinModel().AddOrUpdate(join);
                    result.success = true;

                    // The image upload runs on a BackgroundWorker, so the reply is sent before it
                    // finishes and upload errors do not reach the caller.
                    var bgdWorker = new BackgroundWorker();
                    bgdWorker.DoWork += (sender, args) =>
                    {
                        var pst = new AddOrUpdateEventJoinPresenter(null);
                        pst.UploadJoinImages(new[] { join });
                    };
                    bgdWorker.RunWorkerAsync();
                }
                else
                {
                    result.msg = SR.GetResource("未找到参会者");
                }
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 获取当前系统使用的配置信息
        /// </summary>
        /// <returns>系统配置</returns>
        public WarpedResponse<AppConfig> GetCurrentAppConfig()
        {
            // Returns the application's AppConfig object ApplicationFramework.App.
            return new WarpedResponse<AppConfig>()
            {
                success = true,
                data = ApplicationFramework.App
            };
        }

        /// <summary>
        /// 获取当前微签到信息
        /// </summary>
        /// <param name="eid">会议Id</param>
        /// <param name="sid">签到点Id</param>
        /// <param name="guids">参会人guids</param>
        /// <param name="needCheckCanPrint">是否需要检验允许打印胸卡</param>
        /// <returns>微签到签到结果</returns>
        public WarpedResponse<List<WxSignInResult>> GetWxSignInResults(long eid, long sid, string guids, bool needCheckCanPrint = false)
        {
            var result = new WarpedResponse<List<WxSignInResult>>();
            try
            {
                // Scan logs for the given guids; attendees for their distinct join ids are
                // refreshed in one call.
                var data = _scanLogInterface.GetWxSignInLogs(eid, sid, guids);
                if (data.Any())
                {
                    var jids = data.Select(t => t.JoinId.ToString()).Distinct().ToList();
                    var joins = _eventJoinInterface.RefreshEventJoinsByIds(eid, jids);
                    result.data = new List<WxSignInResult>();

                    var presenter = new EventJoinSignInResultDetailPresenter(null);
                    var spot = (ApplicationFramework.ActivedSpot != null && sid == ApplicationFramework.ActivedSpot.SpotId
                                   ? ApplicationFramework.ActivedSpot
                                   : _spotInterface.GetModelByBusinessId(sid));
                    try
                    {
                        // All fetched logs are marked complete before the results are built; a
                        // failure here is only logged, and later errors do not undo the marking.
                        var ids = data.Select(t => t.LogId.ToString()).ToArray();
                        _scanLogInterface.SetWxSignInComplated(eid, sid, string.Join(",", ids));
                    }
                    catch (Exception ex)
                    {
                        Common.Logger.Error(ex);
                    }

                    // Logs are ordered by time and only the first per uuid is kept, so each
                    // attendee appears once with its earliest log: logs at 10:00 and 10:01 for one
                    // uuid keep 10:00.
                    var dic = new Dictionary<string, CLScanLog>();
                    foreach (var t in data.OrderBy(t => t.AddTime))
                    {
                        if (!dic.ContainsKey(t.UUId))
                        {
                            dic.Add(t.UUId, t);
                        }
                    }
                    foreach (var log in dic.Values)
                    {
                        // The attendee is matched by join id and is null when the refresh did not
                        // return it; then no print check is made.
                        var res = new WxSignInResult()
                        {
                            ScanLog = log,
                            Join = joins.FirstOrDefault(t => t.JoinId == log.JoinId),
                            EventId = eid,
                            SpotId = sid,
                            IsRepeat = log.IsRepeat
                        };
                        result.data.Add(res);

                        // The print check runs only on request, with a known spot and attendee,
                        // against the host's current event.
                        if (needCheckCanPrint && spot != null && res.Join != null)
                        {
                            string message;
                            res.CanPrint = presenter.CheckCanPrintCard(ApplicationFramework.CurrentEvent, spot, res.Join, out message);
                            res.NotAllowPrintErrorMessage = message;
                        }
                    }
                    result.total = result.data.Count;
                }
                result.success = true;
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
            }
            return result;
        }
        /// <summary>
        /// 将指定的微签到日志设置为已处理
        /// </summary>
        /// <param name="eid">会议Id</param>
        /// <param name="sid">签到点Id</param>
        /// <param name="logIds">微签到日志Id</param>
        /// <returns>请求结果</returns>
        public ActionResult SetWxSignInComplated(long eid, long sid, string logIds)
        {
            var result = new ActionResult();
            try
            {
                // logIds is passed through as given, in the same comma-joined form
                // GetWxSignInResults builds.
                _scanLogInterface.SetWxSignInComplated(eid, sid, logIds);
                result.success = true;
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
            }
            return result;
        }


        /// <summary>
        /// 主机切换签到点和签到点标题
        /// </summary>
        /// <param name="spot">签到点信息</param>
        /// <returns>切换签到点信息</returns>
        public ActionResult ChangeActivedSpot(CLSpot spot)
        {
            var result = new ActionResult();
            try
            {
                var mainView = ApplicationFramework.FormMain as IContainerView;
                if (mainView != null)
                {
                    // The main view's entity records the new spot id, or 0 for none, before any
                    // other step.
                    mainView.CurrentEntity.ActivedSpotId = spot == null ? 0 : spot.SpotId;
                    // In partial-client mode a null spot is refused, the view's login credentials
                    // switch to the spot's, the spot is saved locally, and a previous spot with
                    // another id is deleted.
                    if (ApplicationFramework.CurrentParameter.IsPartialClient)
                    {
                        if (spot == null)
                        {
                            result.msg = SR.GetResource("无效的签到点，签到员身份不允许切换到空签到点！");
                            return result;
                        }
                        //切换账号
                        mainView.CurrentEntity.LoginId = spot.LoginId;
                        mainView.CurrentEntity.LoginPassword = spot.Password;
                        //更新当前签到点信息
                        var model = new SpotModel();
                        model.AddOrUpdate(spot);
                        var oldSpot = ApplicationFramework.ActivedSpot;
                        if (oldSpot != null && oldSpot.SpotId != spot.SpotId)
                        {
                            //删除旧签到点
                            model.Delete(oldSpot);
                        }
                    }
                }
                // The framework's active spot is switched in every other case, to null as well
                // when the view is absent or not in partial-client mode.
                ApplicationFramework.ChangeActivedSpot(spot);
                result.success = true;
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 获取指定会议的胸卡设计列表
        /// </summary>
        /// <param name="eid">会议Id</param>
        /// <param name="designId">指定胸卡设计Id</param>
        /// <returns>胸卡设计列表</returns>
        public WarpedResponse<List<ChestCardDesign>> GetEventCardDesigns(long eid, long designId = 0)
        {
            var result = new WarpedResponse<List<ChestCardDesign>>()
            {
                success = false
            };
            string message;
            if (!IsValidEvent(eid, out message))
            {
                result.msg = message;
                return result;
            }
            try
            {
                result.data = new List<ChestCardDesign>();
                var items = BusinessInterfaceVisitor.GetInterface<IChestCardDesignModel>().GetEventAllDesigns(eid);
                result.success = true;
                if (items != null && items.Any())
                {
                    // A positive designId narrows the list to that design; if it is not found,
                    // data is empty and total unset while success is still true.
                    if (designId > 0)
                    {
                        var d = items.FirstOrDefault(t => t.DesignId == designId);
                        if (d != null)
                        {
                            result.data.Add(d);
                            result.total = 1;
                        }
                    }
                    else
                    {
                        result.data.AddRange(items);
                        result.total = items.Count;
                    }
                }
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 获取指定会议可以进行签到允许的参会人数
        /// </summary>
        /// <param name="eid">会议Id</param>
        /// <returns>请求结果</returns>
        public WarpedResponse<EventCanSignInJoinCountInfo> GetEventCanSignInJoinCountInfo(long eid)
        {
            var result = new WarpedResponse<EventCanSignInJoinCountInfo>();
            string message;
            if (!IsValidEvent(eid, out message))
            {
                result.msg = message;
                return result;
            }
            try
            {
                var data = BusinessInterfaceVisitor.GetInterface<IEventCanSignInJoinCountInfoDataModel>().GetModelByBusinessId(eid);
                // Without a stored record a new one is made for the event and its company; its
                // count of 30 is overwritten just below either way.
                if (data == null)
                {
                    data = new EventCanSignInJoinCountInfo()
                    {
                        CanSignInJoinCount = 30,
                        EventId = eid,
                        ScrmCompanyId = ApplicationFramework.CurrentEvent.ScrmCompanyId
                    };
                }
                // The allowed count comes from the framework counter and the attendee and
                // signed-in totals from the count monitor, replacing any stored values in the
                // reply.
                data.CanSignInJoinCount = ApplicationFramework.EventCanSignInJoinCounter.GetEventCanSignInJoinCount();
                data.EventJoinCount = EventJoinCountMonitor.DefaultMonitor.EventJoinCount;
                data.SignInJoinCount = EventJoinCountMonitor.DefaultMonitor.EventSignInJoinCount;
                result.data = data;
                result.success = true;
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 主机撤销指定参会者覆盖的签到
        /// </summary>
        /// <param name="eid">会议Id</param>
        /// <param name="sid">签到点Id</param>
        /// <param name="jid">参会者Id</param>
        /// <returns>撤销的请求结果</returns>
        public ActionResult CancelSignIn(long eid, long sid, long jid)
        {
            var result = new ActionResult();
            try
            {
                // With server sync the injected spot model cancels the attendee's sign-in log;
                // otherwise a new local SpotModel does it.
                if (ApplicationFramework.CurrentParameter.IsAllowSyncServerData)
                {
                    _spotInterface.CancelJoinSignInLog(eid, sid, jid);
                }
                else
                {
                    new SpotModel().CancelJoinSignInLog(eid, sid, jid);
                }
                result.success = true;
            }
            catch (Exception ex)
            {
                result.success = false;
                result.msg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 获取静态资源文件
        /// 默认位置在www目录之下
        /// </summary>
        /// <param name="content">文件名称</param>
        /// <returns>文件流</returns>
        public Stream WebStream(string content)
        {
            var debugMessage = string.Empty;
            try
            {
                // Any exception from GetWebStream is swallowed and answered below.
                return GetWebStream(content);
            }
            catch (Exception)
            {

            }
            // The fallback reply has status 200 and an HTML body of "404! " followed by the
            // HTML-encoded requested name.
            var response = WebOperationContext.Current.OutgoingResponse;
            response.ContentType = "text/html";
            response.StatusCode = System.Net.HttpStatusCode.OK;
            debugMessage += ("404! " + System.Net.WebUtility.HtmlEncode(content));
            return new MemoryStream(Encoding.UTF8.GetBytes(debugMessage));
        }

        /// <summary>
        /// 具体的网络文件访问函数
        /// </summary>
        /// <param name="content">文件名称</param>
        /// <returns>文件流</returns>
        private Stream GetWebStream(string content)
        {
            var response = WebOperationContext.Current.OutgoingResponse;
            // Requests map into the www folder under the application base directory; an empty
            // request serves index.html.
            var newStr = "www/" + (string.IsNullOrEmpty(content) ? "index.html" : content);
            var filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, newStr);
            // A path that resolves outside www gets a 404 without touching the file.
            if (!IsPathInFolder(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "www"), filePath))
            {
                response.StatusCode = System.Net.HttpStatusCode.NotFound;
                response.ContentType = "text/html";
                return new MemoryStream(Encoding.UTF8.GetBytes("404"));
            }
            var extensionName = Path.GetExtension(filePath);
            var contentType = string.Empty;
            var isFileType = false;
            // The extension sets the MIME type and whether the file is sent as raw bytes; html,
            // css and js are read as UTF-8 text. The match is case-sensitive, so ".PNG" or ".JPG"
            // take the default below.
            switch (extensionName)
            {
                case ".html":
                case ".htm":
                    contentType = "text/html";
                    break;
                case ".jpg":
                    contentType = "image/jpeg";
                    isFileType = true;
                    break;
                case ".gif":
                    contentType = "image/gif";
                    isFileType = true;
                    break;
                case ".css":
                    contentType = "text/css";
                    break;
                case ".png":
                    contentType = "image/png";
                    isFileType = true;
                    break;
                case ".woff":
                    contentType = "font/x-woff";
                    isFileType = true;
                    break;

                case ".ttf":
                    contentType = "application/octet-stream";
                    isFileType = true;
                    break;
                case ".svg":
                    contentType = "application/octet-stream";
                    isFileType = true;
                    break;
                case ".mp3":
                    contentType = "audio/mpeg";
                    isFileType = true;
                    break;
                case ".js":
                    contentType = "application/javascript";
                    break;
            }
            // Any unlisted extension, or none, is served as a binary PNG.
            if (string.IsNullOrEmpty(contentType))
            {
                contentType = "image/png";
                isFileType = true;
            }

            // A missing binary file is redirected with 302 to the file API server, with
            // "download/" replaced by "/": "download/x/a.png" becomes "/x/a.png" after the server
            // address. The body is null.
            if (!File.Exists(filePath) & isFileType)
            {
                response.StatusCode = System.Net.HttpStatusCode.Found;
                response.Location = Builtin.Application.FileApiServerUri + content.Replace("download/", "/");
                return null;
            }
            // contentType is always set by now, so only the file's existence decides; a missing
            // text file falls to the 404 below.
            if (File.Exists(filePath) && !string.IsNullOrEmpty(contentType))
            {
                response.ContentType = contentType;
                response.StatusCode = System.Net.HttpStatusCode.OK;
                if (isFileType)
                {
                    // Binary files are read fully into memory and closed before returning, so the
                    // reply does not hold the file open.
                    var fsRead = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                    var buffer = new byte[fsRead.Length];
                    fsRead.Read(buffer, 0, buffer.Length);
                    fsRead.Close();
                    return new MemoryStream(buffer)
                    {
                        Position = 0
                    };
                }
                // Text files are decoded and re-encoded as UTF-8.
                var httpStr = File.ReadAllText(filePath, Encoding.UTF8);
                return new MemoryStream(Encoding.UTF8.GetBytes(httpStr));
            }
            response.StatusCode = System.Net.HttpStatusCode.NotFound;
            response.ContentType = "text/html";
            return new MemoryStream(Encoding.UTF8.GetBytes("404"));
        }

        /// <summary>
        /// 批量上传外接设备状态日志
        /// </summary>
        /// <param name="logs">外接设备状态日志列表</param>
        /// <returns>请求结果</returns>
        public ActionResult SaveExtDeviceLogs(List<ExternalDeviceStatusLog> logs)
        {
            var result = new ActionResult();
            try
            {
                var model = BusinessInterfaceVisitor.GetInterface<IExternalDeviceStatusLogModel>();
                model.AddOrUpdateBatch(logs);
                result.success = true;
            }
            catch (Exception ex)
            {
                // The full exception text, stack trace included, is returned as msg.
                result.msg = ex.ToString();
            }
            return result;
        }

        #region 签到吧

        /// <summary>
        /// 获取当前会议和签到吧相关的信息
        /// </summary>
        /// <returns>签到信息</returns>
        public WarpedResponse<SignInfo> GetCurrentSignInfo()
        {
            var result = new WarpedResponse<SignInfo>();
            // Stored sign info is reused only while it belongs to the current event: no event, or
            // a stored positive event id that differs, starts a fresh object.
            var model = ApplicationFramework.CurrentSignInfo;
            var ev = ApplicationFramework.CurrentEvent;
            model = model ?? new SignInfo();
            if (ev == null || (model.EventId > 0 && ev.EventId != model.EventId))
            {
                model = new SignInfo();
            }
            // Event id and title are refreshed from the current event on each call.
            if (ev != null)
            {
                model.EventId = ApplicationFramework.CurrentEvent.EventId;
                model.EventTitle = ApplicationFramework.CurrentEvent.Title;
            }
            //重置激活时间
            ApplicationFramework.ChangeLastSignActiveTime(DateTime.Now);
            result.data = model;
            result.success = true;
            return result;
        }

        /// <summary>
        /// 提交签到吧的签名到PC端
        /// </summary>
        /// <param name="signImgBase64">签名图片</param>
        /// <returns>请求结果</returns>
        public WarpedResponse<bool> SubmitSign(string signImgBase64)
        {
            // The base64 text is decoded to an image and raised as RecivedSignImage; the reply is
            // always success.
            var arg = new RecivedSignImageEventArgs(signImgBase64.Base64StringToImage());
            ApplicationFramework.Notify("RecivedSignImage", arg);
            return new WarpedResponse<bool>()
            {
                success = true,
            };
        }
        #endregion
        /// <summary>
        /// 跨会议签入工具提供的签到显示结果处理逻辑
        /// </summary>
        /// <param name="result">签到结果对象</param>
        /// <returns>处理结果</returns>
        public ActionResult DisplayOtherSignInResult(SignInWithCodeResult result)
        {
            var actionResult = new ActionResult();
            try
            {
                if (result == null)
                {
                    actionResult.msg = SR.GetResource("无效的签到结果！");
                    return actionResult;
                }
                string message;
                // The result must belong to the host's current event and name a positive spot.
                if (!IsValidEvent(result.EventId, out message))
                {
                    actionResult.msg = message;
                    return actionResult;
                }
                if (result.SpotId <= 0)
                {
                    actionResult.msg = SR.GetResource("无效的签到点信息！");
                    return actionResult;
                }
                // With no active spot the host adopts the result's spot; with one, the result must
                // name that same spot or it is refused.
                if (ApplicationFramework.ActivedSpot == null)
                {
                    var spot = _spotInterface.GetModelByBusinessId(result.SpotId);
                    if (spot == null)
                    {
                        actionResult.msg = SR.GetResource("无效的签到点信息！");
                        return actionResult;
                    }
                    ApplicationFramework.ChangeActivedSpot(spot);
                }
                if (result.SpotId != ApplicationFramework.ActivedSpot.SpotId)
                {
                    actionResult.msg = SR.GetResource("当前签到结果与会议助手所处理的签到点不是同一个！");
                    return actionResult;
                }
                // The main form is restored from minimized and StartSignIn runs on its thread,
                // then the result is handed to the default sign-in view; without that view the
                // request fails after the window has already been shown.
                var host = ApplicationFramework.FormMain as IContainerView;
                if (host != null)
                {
                    if (ApplicationFramework.FormMain.WindowState == System.Windows.Forms.FormWindowState.Minimized)
                    {
                        ApplicationFramework.FormMain.WindowState = System.Windows.Forms.FormWindowState.Normal;
                    }
                    ApplicationFramework.FormMain.SafeRunMethod(host.StartSignIn);
                }
                if (SignInController.DefaultSignInView != null)
                {
                    SignInController.DefaultSignInView.SignInResult = result;
                    actionResult.success = true;
                }
                else
                {
                    actionResult.msg = SR.GetResource("主机未就绪，请检查！");
                }
            }
            catch (Exception ex)
            {
                // The full exception text is returned as msg.
                actionResult.msg = ex.ToString();
            }
            return actionResult;
        }

        /// <summary>
        /// 保存人脸询入库的人脸头像图片
        /// </summary>
        /// <param name="uuid">用于关联的Uuid</param>
        /// <param name="faceCutImage">人脸剪切头像的图片的base64Str</param>
        /// <returns>请求结果</returns>
        public WarpedResponse<bool> SaveUserFaceCutImage(string uuid, string faceCutImage)
        {
            var result = new WarpedResponse<bool>()
            {
                success = false
            };
            if (string.IsNullOrWhiteSpace(uuid))
            {
                result.msg = SR.GetResource("无效的参会人");
                return result;
            }
            if (string.IsNullOrWhiteSpace(faceCutImage))
            {
                result.msg = SR.GetResource("无效的参会人人脸截取头像");
                return result;
            }
            // Both arguments must be non-blank; saving is delegated to SaveFaceCutImage and
            // success is set once it returns.
            var pst = new AddOrUpdateEventJoinPresenter(null);
            pst.SaveFaceCutImage(uuid, faceCutImage);
            result.success = true;
            return result;
        }

        /// <summary>
        /// 获取当前进入的会议使用的人脸引擎类型和工作模式
        /// </summary>
        /// <param name="eid">请求的会议Id</param>
        /// <returns>请求结果</returns>
        public WarpedResponse<FaceIdentifyEngineVersion> GetFaceIdentifyEngineVersion(long eid)
        {
            var result = new WarpedResponse<FaceIdentifyEngineVersion>();
            var ev = ApplicationFramework.CurrentEvent;
            // The caller must ask about the event the host is in.
            if (ev == null || ev.EventId != eid)
            {
                result.success = false;
                result.msg = SR.GetResource("主机未进入会议或者主机进入了不同的会议！");
            }
            else if (ApplicationFramework.EventFaceAuthorzier.IsEnabledFace())
            {
                result.success = true;
                // Engine type is the configured face API name or empty; the work mode is the
                // offline label only for one specific engine name, compared ignoring case, and the
                // online label for any other or none.
                result.data = new FaceIdentifyEngineVersion()
                {
                    EngineType = string.IsNullOrWhiteSpace(Builtin.UsedFaceApiType) ? "" : Builtin.UsedFaceApiType,
                    WorkMode = "ArcSoft".Equals(Builtin.UsedFaceApiType, StringComparison.OrdinalIgnoreCase) ? "离线识别" : "在线识别"
                };
            }
            else
            {
                result.success = false;
                // When face sign-in is off, the message tells an event that has the face package
                // but has not enabled it from one without the package.
                var m = ApplicationFramework.EventFaceAuthorzier.IsHaveFacePack()
                    ? SR.GetResource("未启用人脸识别签到！")
                    : SR.GetResource("未开通人脸识别签到！");
                result.msg = m;
            }
            return result;
        }

        /// <summary>
        /// 检测人脸识别引擎是否是指定的引擎类型
        /// </summary>
        /// <param name="eid">请求的会议Id</param>
        /// <param name="engineType">要检测的引擎类型</param>
        /// <returns>检测结果</returns>
        public WarpedResponse<bool?> CheckUsedFaceEngineType(long eid, string engineType)
        {
            // data stays null unless face sign-in is enabled for the host's current event, so null
            // means undetermined rather than a mismatch.
            var result = new WarpedResponse<bool?>()
            {
                data = null
            };
            var ev = ApplicationFramework.CurrentEvent;
            if (ev == null || ev.EventId != eid)
            {
                result.success = false;
                result.msg = SR.GetResource("主机未进入会议或者主机进入了不同的会议！");
            }
            else if (ApplicationFramework.EventFaceAuthorzier.IsEnabledFace())
            {
                result.success = true;
                // A null configured type counts as empty and the comparison ignores case; a null
                // engineType gives false.
                var usedFaceType = Builtin.UsedFaceApiType ?? "";
                result.data = usedFaceType.Equals(engineType, StringComparison.OrdinalIgnoreCase);
            }
            else
            {
                result.success = false;
                var m = ApplicationFramework.EventFaceAuthorzier.IsHaveFacePack()
                    ? SR.GetResource("未启用人脸识别签到！")
                    : SR.GetResource("未开通人脸识别签到！");
                result.msg = m;
            }
            return result;
        }
    }
}
