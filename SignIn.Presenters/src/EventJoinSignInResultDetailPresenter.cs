/*
 * Drives the detail screen shown after a registrant is looked up at a sign-in spot, loading the
 * record into the view and carrying out the follow-up actions there: cancelling the sign-in,
 * checking print limits and printing the chest card, changing the photo, signature or tracking
 * card, marking the registrant paid and editing extra fields. Most write actions share one
 * pattern: inside a WorkExecuter job and a SingleJoinTryLockScope keyed by the registrant's uuid,
 * reload the stored record, change it, set NeedUpload, save it, then copy the changed values plus
 * __v and NeedUpload back onto the view's CurrentEntity. Auto mode uses a fresh EventJoinModel for
 * these writes, and other modes use CurrentModel. Completion callbacks then tell the view or
 * listeners through SaveSuccessed, framework notifications or this class's events.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Entity.ChestCardDesign;
using SignIn.Framework;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Extensions;
using SignIn.Presenters.DataSynchronizer.Scopes;
using SignIn.ViewInterfaces;
using SignIn.Framework.DataSynchronizer;
using SignIn.Presenters.Print.CardDesign;
using Newtonsoft.Json;
using SignIn.Framework.Exceptions;
using SignIn.Framework.ServiceVisitors;
using SignIn.Presenters.Print;
using SignIn.Framework.Resource;
using SignIn.Framework.Constants;


namespace SignIn.Presenters
{
    /// <summary>
    /// 签到结果详细界面业务逻辑
    /// </summary>
    public class EventJoinSignInResultDetailPresenter
        : AddOrUpdateEventJoinPresenter
    {
        /// <summary>
        /// Passes the detail view to the base presenter; the view must also implement
        /// ISignInEventJoinDetailView, because several methods cast CurrentView to it to read
        /// SignInSpot.
        /// </summary>
        public EventJoinSignInResultDetailPresenter(ISignInEventJoinDetailView view)
            : base(view)
        {

        }

        /// <summary>
        /// A non-empty first argument is taken as a registrant uuid and loaded; no arguments, a
        /// null array or an empty first argument gives a new blank entity from CurrentModel.Create
        /// instead.
        /// </summary>
        protected override void DoInitView(params string[] args)
        {
            if (args != null && args.Length > 0 && !string.IsNullOrEmpty(args[0]))
            {
                CurrentView.CurrentEntity = (this.CurrentModel as IEventJoinModel).GetEventJoinByUuid(args[0], true);
            }
            else
            {
                CurrentView.CurrentEntity = this.CurrentModel.Create();
            }
        }

        /// <summary>
        /// Rejects a tracking code already used by another registrant of the same event; an empty
        /// tracking code skips the check and passes.
        /// </summary>
        protected override bool IsVaild(out string errMessage)
        {
            errMessage = "";
            var entity = CurrentView.CurrentEntity;

            if (!string.IsNullOrEmpty(entity.TrackingCode))
            {
                // Upper-cases the code on the entity itself before querying, so the stored value
                // and the lookup both use the upper-case form.
                entity.TrackingCode = entity.TrackingCode.ToUpper();
                var joins = (this.CurrentModel as IEventJoinModel).GetEventJoinByTrackingCode(entity.EventId, entity.TrackingCode);
                if (joins != null && joins.Count > 0)
                {
                    // With entity uuid A: a result of [A] is the record itself and passes, [B]
                    // fails, and [A, B] fails because more than one match means someone else holds
                    // the code.
                    if (joins.Count > 1 || joins[0].uuid != entity.uuid)
                    {
                        errMessage = SR.GetResource("跟踪码重复");
                        return false;
                    }
                }
            }

            return true;
        }

        #region 取消签到

        /// <summary>
        /// Cancels this registrant's sign-in log at the view's current spot in a background job,
        /// then raises the "CancelEventJoinSignInStatus" notification from the completion callback.
        /// </summary>
        public void CancelSignIn()
        {
            var view = this.CurrentView as ISignInEventJoinDetailView;
            var entity = view.CurrentEntity;
            var spot = view.SignInSpot;
            WorkExecuter.Process(() =>
            {
                EventDiffDataSynchronizerSuspender suspender = null;
                try
                {
                    // Only auto mode creates the synchronizer suspender; it wraps the cancel call
                    // and is disposed in the finally block even when the cancel throws.
                    if (ApplicationFramework.CurrentParameter.IsAuto)
                    {
                        suspender = new EventDiffDataSynchronizerSuspender();
                    }
                    CurrentView.ShowProgress(20, SR.GetResource("正在取消签到数据..."), true);
                    this.SpotInterface.CancelJoinSignInLog(entity.EventId, spot.SpotId,
                                                           entity.JoinId);
                }
                finally
                {
                    if (suspender != null)
                    {
                        suspender.Dispose();
                    }
                    // Sets progress to 100 in finally so the progress display is closed whether or
                    // not the cancel succeeded.
                    CurrentView.ShowProgress(100, "", true);
                }
            }).Completed(() =>
            {
                ApplicationFramework.Notify("CancelEventJoinSignInStatus", new EventArgs());
            }, true).Run();
        }

        #endregion

        /// <summary>
        /// 本签到点为该注册人打印胸卡的次数（本地打印记录数）
        /// </summary>
        public long GetSpotJoinPrintCount(long spotId, string uuid)
        {
            // Counts this registrant's print-card logs for the given spot in the current event,
            // read through the IPrintCardLogModel interface.
            var logs = BusinessInterfaceVisitor.GetInterface<IPrintCardLogModel>()
                .GetEventJoinAllPrintCardLogs(ApplicationFramework.CurrentEvent.EventId, uuid, spotId);
            // A null log list counts as zero prints.
            return logs == null ? 0 : logs.Count;
        }

        #region 取下一地点的名称列表

        /// <summary>
        /// Returns the spots whose PrevSpotId equals the given spot id, i.e. the spots configured
        /// to follow it.
        /// </summary>
        public IList<CLSpot> GetNextSpots(long spotId)
        {
            var conditon = FilterCondition.CreateFilterCondition("PrevSpotId", spotId, Common.Enums.FilterCompareType.Equal);
            return BusinessInterfaceVisitor.GetInterface<ISpotModel>().GetAllByFilter(conditon);
        }

        #endregion

        #region 修改合住人实际房号

        /// <summary>
        /// After a room edit, spreads a room change to the registrants sharing the same virtual
        /// room number; errors are logged and swallowed so a failure here never undoes the already
        /// saved edit.
        /// </summary>
        private void UpdatePartnerRealRoomNo(CLEventUserJoin join, string oldVirtualRoomNo)
        {
            try
            {
                var spot = (CurrentView as ISignInEventJoinDetailView).SignInSpot;
                // Does nothing unless the event defines both RealRoomNo and VirtualRoomNo fields
                // and the current spot shows "[RealRoomNo]" in its sign-in display fields.
                if (ApplicationFramework.CurrentEvent.Fields.Exists(t => t.FieldName == "RealRoomNo"))
                {
                    if (ApplicationFramework.CurrentEvent.Fields.Exists(t => t.FieldName == "VirtualRoomNo") &&
                        spot != null && spot.SignInDisplayFieldName.Contains("[RealRoomNo]"))
                    {
                        var model = CurrentModel as IEventJoinModel;
                        var virtualRoomNo = join.GetVirtualRoomNo();
                        var realRoomNo = join.GetRealRoomNo();
                        // This branch applies when the virtual room number is set, equals the
                        // value passed in as the old one, and a real room number exists;
                        // SaveSignInEdit passes the current value as the old one when the virtual
                        // room was not edited, so this is the case where only the real room number
                        // changed.
                        if (!string.IsNullOrEmpty(virtualRoomNo) && oldVirtualRoomNo == virtualRoomNo &&
                            !string.IsNullOrEmpty(realRoomNo))
                        {
                            var partners = model.GetPartnersByVirtualRoomNo(join.EventId, virtualRoomNo);
                            if (partners != null && partners.Any())
                            {
                                // Keeps only other registrants who have no real room number yet,
                                // so partners with their own real room number are left untouched.
                                partners = partners.Where(t => t.uuid != join.uuid && string.IsNullOrEmpty(t.GetRealRoomNo())).ToList();
                                if (partners.Any())
                                {
                                    foreach (var partner in partners)
                                    {
                                        partner.SetRealRoomNo(realRoomNo);
                                        partner.NeedUpload = true;
                                    }
                                    // Saves the partners in one batch, writing only the RealRoomNo
                                    // field.
                                    model.BatchEditJoinsByFields(ApplicationFramework.CurrentEvent.EventId, partners,
                                        new CLEventUserJoinField[] { ApplicationFramework.CurrentEvent.Fields.First(t => t.FieldName == "RealRoomNo") }, true);
                                }
                            }
                        }
                        else if (!string.IsNullOrEmpty(oldVirtualRoomNo) && string.IsNullOrEmpty(virtualRoomNo))
                        {
                            var partners = model.GetPartnersByVirtualRoomNo(join.EventId, oldVirtualRoomNo);
                            if (partners.Any())
                            {
                                foreach (var partner in partners)
                                {
                                    partner.SetVirtualRoomNo(virtualRoomNo);
                                    partner.NeedUpload = true;
                                }
                                model.BatchEditJoinsByFields(ApplicationFramework.CurrentEvent.EventId, partners,
                                    new CLEventUserJoinField[] { ApplicationFramework.CurrentEvent.Fields.First(t => t.FieldName == "VirtualRoomNo") }, true);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error<EventJoinSignInResultDetailPresenter>(ex);
            }
        }

        #endregion

        #region 强制打印限制判断

        /// <summary>
        /// Public print gate: an unpaid registrant is refused first when the spot does not allow
        /// unpaid printing, then the count limits are checked only if the event or the spot sets a
        /// maximum above zero; the message is left empty when printing is allowed.
        /// </summary>
        public bool CheckCanPrintCard(CLEvent e, CLSpot spot, CLEventUserJoin join, out string notAllowMessage)
        {
            notAllowMessage = "";
            if (!spot.IsAllowPrintUnpaidJoinTicket && !join.IsPaid)
            {
                notAllowMessage = SR.GetResource("您的订单未支付，支付后再试");
                return false;
            }
            var result = true;
            if (e.JoinMaxSignInPrintCount > 0 || spot.JoinMaxSignInPrintCount > 0)
            {
                // Online and LAN-client modes read counts through the service interface with a
                // local fallback, auto mode and all other modes read the local print-log counts
                // only.
                if (ApplicationFramework.CurrentParameter.IsOnline || ApplicationFramework.CurrentParameter.IsLanClient)
                {
                    result = OnlineModeCheckCanPrintCard(e, spot, join);
                }
                else if (ApplicationFramework.CurrentParameter.IsAuto)
                {
                    result = this.AutoModeCheckCanPrintCard(e, spot, join);
                }
                else
                {
                    result = OfflineCheckCanPrintCard(e, spot, join);
                }
            }

            if (!result)
            {
                notAllowMessage = SR.GetResource("您的胸卡已超出打印次数，不能继续打印！");
            }
            return result;
        }

        /// <summary>
        /// Online count check: asks for the grouped print counts, falls back to the local counts if
        /// that call throws, and if both throw the dictionary stays null, which the count check
        /// treats as no prints and allows.
        /// </summary>
        private bool OnlineModeCheckCanPrintCard(CLEvent e, CLSpot spot, CLEventUserJoin join)
        {
            if (e.JoinMaxSignInPrintCount > 0 || spot.JoinMaxSignInPrintCount > 0)
            {
                var printCardLogModel = BusinessInterfaceVisitor.GetInterface<IPrintCardLogModel>();
                Dictionary<long, Dictionary<string, Int32>> printLogGroupByTypeCounts = null;
                try
                {
                    printLogGroupByTypeCounts =
                    printCardLogModel.GetEventJoinAllPrintCardLogCount(
                        e.EventId, join.uuid, e.JoinMaxSignInPrintCount > 0 ? 0 : spot.SpotId);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                    try
                    {
                        printLogGroupByTypeCounts =
                        printCardLogModel.GetEventJoinLocalAllPrintCardLogCount(
                            e.EventId, join.uuid, e.JoinMaxSignInPrintCount > 0 ? 0 : spot.SpotId);
                    }
                    catch (Exception ix)
                    {
                        Logger.Error(ix);
                    }
                }
                return CheckCanPrintCard(e, spot, printLogGroupByTypeCounts);
            }
            return true;
        }

        /// <summary>
        /// Auto mode uses the same local-count check as offline mode.
        /// </summary>
        private bool AutoModeCheckCanPrintCard(CLEvent e, CLSpot spot, CLEventUserJoin join)
        {
            if (!OfflineCheckCanPrintCard(e, spot, join))
            {
                return false;
            }
            return true;
        }

        private bool OfflineCheckCanPrintCard(CLEvent e, CLSpot spot, CLEventUserJoin join)
        {
            if (e.JoinMaxSignInPrintCount > 0 || spot.JoinMaxSignInPrintCount > 0)
            {
                // Offline mode reads local print-log counts through a directly created
                // PrintCardLogModel rather than the interface lookup used online.
                var printCardLogModel = new PrintCardLogModel();
                var printLogGroupByTypeCounts =
                printCardLogModel.GetEventJoinLocalAllPrintCardLogCount(
                    e.EventId, join.uuid, e.JoinMaxSignInPrintCount > 0 ? 0 : spot.SpotId);
                return CheckCanPrintCard(e, spot, printLogGroupByTypeCounts);
            }
            return true;
        }

        /// <summary>
        /// The dictionary maps a spot id to counts per print type; only the SignInPrint type is
        /// counted against the limits, and a null or empty dictionary allows printing.
        /// </summary>
        private bool CheckCanPrintCard(CLEvent e, CLSpot spot, Dictionary<long, Dictionary<string, Int32>> printLogGroupByTypeCounts)
        {
            if (printLogGroupByTypeCounts != null && printLogGroupByTypeCounts.Any())
            {
                if (e.JoinMaxSignInPrintCount > 0)
                {
                    // Example: event limit 3 with counts {10: {SignInPrint: 2}, 11: {SignInPrint:
                    // 1}} sums to 3, and 3 >= 3 refuses the print.
                    if (printLogGroupByTypeCounts.Sum(t => t.Value.Where(x => x.Key == PrintTypes.SignInPrint).Sum(x => x.Value)) >= e.JoinMaxSignInPrintCount)
                    {
                        return false;
                    }
                }
                if (spot.JoinMaxSignInPrintCount > 0)
                {
                    // Example: spot 10 with limit 2 and {10: {SignInPrint: 2}} refuses; a spot
                    // missing from the dictionary, or without a SignInPrint entry, counts as no
                    // prints.
                    if (printLogGroupByTypeCounts.ContainsKey(spot.SpotId))
                    {
                        if (printLogGroupByTypeCounts[spot.SpotId].ContainsKey(PrintTypes.SignInPrint))
                        {
                            if (printLogGroupByTypeCounts[spot.SpotId][PrintTypes.SignInPrint] >= spot.JoinMaxSignInPrintCount)
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        #endregion

        #region 打印胸卡

        /// <summary>
        /// Prints the current registrant's chest card with the given design as a sign-in print; the
        /// remark is SignInPrint when the spot's SpotAction is 3 and SignInAfterConfirmPrint
        /// otherwise.
        /// </summary>
        public void PrintJoin(ChestCardDesign design)
        {
            var view = this.CurrentView as ISignInEventJoinDetailView;
            var worker = new QuickPrintWorker(view.CurrentEntity, design, PrintTypes.SignInPrint, view.SignInSpot.SpotAction == 3 ? PrintTypeRemarks.SignInPrint : PrintTypeRemarks.SignInAfterConfirmPrint, view.SignInSpot);
            // Detaches before attaching so the success handler is registered on this worker
            // exactly once.
            worker.PrintJoinSuccessed -= Worker_PrintJoinSuccessed;
            worker.PrintJoinSuccessed += Worker_PrintJoinSuccessed;
            worker.Print(false);
        }

        /// <summary>
        /// Preview prints are ignored; for a real print the stored print count is raised, and
        /// PrintJoinSuccessed is raised from finally so listeners hear of the print even if the
        /// count update failed and was only logged.
        /// </summary>
        void Worker_PrintJoinSuccessed(object sender, PrintJoinSuccessedEventArgs e)
        {
            if (e.PrintAction != PrintAction.PrintToPreview)
            {
                try
                {
                    this.UpdateJoinPrintCount(e.Join);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
                finally
                {
                    if (this.PrintJoinSuccessed != null)
                    {
                        PrintJoinSuccessed(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the registrant by uuid inside the per-registrant scope and increments the stored
        /// PrintCount, so the increment is applied to the saved record rather than a copy the view
        /// might hold.
        /// </summary>
        private void UpdateJoinPrintCount(CLEventUserJoin join)
        {
            using (new SingleJoinTryLockScope(join.uuid, SR.GetResource("打印成功更新打印次数")))
            {
                var model = ApplicationFramework.CurrentParameter.IsAuto ?
                    new EventJoinModel() : this.CurrentModel as IEventJoinModel;
                var tempJoin = model.GetEventJoinByUuid(join.uuid, true);
                tempJoin.PrintCount++;
                model.AddOrUpdate(tempJoin);
            }
        }

        #endregion

        /// <summary>
        /// Raised after a real (non-preview) chest-card print, with empty EventArgs.
        /// </summary>
        public event EventHandler PrintJoinSuccessed;

        #region 修改头像

        /// <summary>
        /// Stores a new photo file name on the registrant; when it equals the stored one nothing is
        /// saved or uploaded, but the view still gets SaveSuccessed.
        /// </summary>
        public void ChangeJoinPhoto(string newFileName)
        {
            var view = this.CurrentView;
            var entity = view.CurrentEntity;
            WorkExecuter.Process(() =>
            {
                using (new SingleJoinTryLockScope(entity.uuid, SR.GetResource("修改头像")))
                {
                    var model = ApplicationFramework.CurrentParameter.IsAuto ?
                        new EventJoinModel() : this.CurrentModel as IEventJoinModel;
                    var join = model.GetEventJoinByUuid(entity.uuid, false);
                    if (join.EventUserJoinImage != newFileName)
                    {
                        join.EventUserJoinImage = newFileName;
                        join.NeedUpload = true;
                        model.AddOrUpdate(join);
                        entity.EventUserJoinImage = newFileName;
                        // Copying __v and NeedUpload from the saved record keeps the view entity
                        // in step with what was just stored.
                        entity.__v = join.__v;
                        entity.NeedUpload = join.NeedUpload;
                        // Starts the image upload while still inside the registrant's scope, after
                        // the new file name is saved.
                        this.UploadCurrentJoinImage();
                    }
                }
            }).Completed(() =>
            {
                view.SaveSuccessed();
            }, true).Run();
        }

        #endregion

        #region 匹卡

        /// <summary>
        /// Binds a card by setting a new tracking code and, when given and non-empty, a new name
        /// and photo; the record is saved only if at least one of these differs from the stored
        /// values.
        /// </summary>
        public void BindJoinCard(string newCode, string newName = null, string newPhoto = null)
        {
            var view = this.CurrentView as ISignInEventJoinDetailView;
            var entity = view.CurrentEntity;
            WorkExecuter.Process(() =>
            {
                using (new SingleJoinTryLockScope(entity.uuid, SR.GetResource("签到匹卡")))
                {
                    var model = ApplicationFramework.CurrentParameter.IsAuto ?
                        new EventJoinModel() : this.CurrentModel as IEventJoinModel;
                    var join = model.GetEventJoinByUuid(entity.uuid, false);
                    var needSave = false;
                    if (join == null)
                    {
                        // Thrown inside the job when the registrant record can no longer be
                        // loaded, for example after deletion.
                        throw new SignInBaseException(SR.GetResource("未找到参会者，请检查当前参会者是否已经被删除！"));
                    }
                    if (join.TrackingCode != newCode)
                    {
                        // Looks for another registrant of the same event already holding the new
                        // code and aborts with that person's name; the registrant's own match is
                        // excluded.
                        var tempJoin = model.GetEventJoinByTrackingCode(join.EventId, newCode).FirstOrDefault(t => t.uuid != entity.uuid);
                        if (tempJoin != null)
                        {
                            throw new SignInBaseException(string.Format(SR.GetResource("跟踪码与系统中[{0}]的跟踪码重复！"), tempJoin.RealName));
                        }
                        join.TrackingCode = newCode;
                        needSave = true;
                    }
                    if (!string.IsNullOrEmpty(newName) && newName != join.RealName)
                    {
                        join.RealName = newName;
                        needSave = true;
                    }
                    if (!string.IsNullOrEmpty(newPhoto) && newPhoto != join.EventUserJoinImage)
                    {
                        join.EventUserJoinImage = newPhoto;
                        needSave = true;
                    }
                    if (needSave)
                    {
                        join.NeedUpload = true;
                        model.AddOrUpdate(join);
                        // The view entity always gets the new code after a save, but name and
                        // photo are copied only when they were supplied.
                        entity.TrackingCode = newCode;
                        if (!string.IsNullOrEmpty(newName))
                        {
                            entity.RealName = newName;
                        }
                        if (!string.IsNullOrEmpty(newPhoto))
                        {
                            entity.EventUserJoinImage = newPhoto;
                            var eventArgs = new AddOrUpdateSuccessedEventArgs(join);
                            // A photo change is announced through "EventJoinImageChanged" so other
                            // screens can refresh the image.
                            ApplicationFramework.Notify("EventJoinImageChanged", eventArgs);
                        }
                        entity.__v = join.__v;
                        entity.NeedUpload = join.NeedUpload;
                    }
                }
            }).Completed(() =>
            {
                view.ShowBindCardSuccessMessage(SR.GetResource("匹配成功！"));
                if (!string.IsNullOrEmpty(newPhoto))
                {
                    // After completion, queues an upload of the new photo's full path, with
                    // UploadJoinPhotoSuccessedSaveNewPath as the success callback and the entity
                    // passed along.
                    EventUploadImageManager.Instance.AddNewUploadTask(entity.GetPhotoFullPath(), UploadJoinPhotoSuccessedSaveNewPath, null, entity);
                }
                view.SaveSuccessed();
            }, true).Run();
        }
        #endregion

        #region 设为已付款

        /// <summary>
        /// Marks a registrant with no order as paid, stamping PayTime with local time; an already
        /// paid registrant is left unchanged.
        /// </summary>
        public void SetNonOrderJoinToPaid()
        {
            var view = this.CurrentView;
            var entity = view.CurrentEntity;
            WorkExecuter.Process(() =>
            {
                using (new SingleJoinTryLockScope(entity.uuid, SR.GetResource("设为已付款")))
                {
                    var model = ApplicationFramework.CurrentParameter.IsAuto ?
                        new EventJoinModel() : this.CurrentModel as IEventJoinModel;
                    var join = model.GetEventJoinByUuid(entity.uuid, false);
                    if (!join.IsPaid)
                    {
                        join.NeedUpload = true;
                        join.IsPaid = true;
                        join.PayTime = DateTime.Now;
                        model.AddOrUpdate(join);
                        entity.IsPaid = true;
                        entity.PayTime = join.PayTime;
                        entity.__v = join.__v;
                        entity.NeedUpload = join.NeedUpload;
                    }
                }
            }).Completed(() =>
            {
                view.SaveSuccessed();
            }, true).Run();
        }

        /// <summary>
        /// Records an offline payment: marks the registrant paid as an offline cash-pledge payment,
        /// optionally switches the ticket, writes bought commodity counts into event fields, saves,
        /// writes an offline pay log, then mirrors the changes onto the view entity.
        /// </summary>
        public void SetNonOrderJoinToPaid(HYTicket newTicket, IList<CommodityInfo> commditys, double? needPayMoney = null, double? realPayMoney = null, string realPayRemark = null, bool needInvoice = false)
        {
            var view = this.CurrentView;
            var entity = view.CurrentEntity;
            WorkExecuter.Process(() =>
            {
                using (new SingleJoinTryLockScope(entity.uuid, SR.GetResource("立即支付")))
                {
                    var model = ApplicationFramework.CurrentParameter.IsAuto ?
                        new EventJoinModel() : this.CurrentModel as IEventJoinModel;
                    var join = model.GetEventJoinByUuid(entity.uuid, false);
                    // A registrant that cannot be loaded is skipped silently; the completion
                    // callback still raises NonOrderJoinOfflinePaySuccessed.
                    if (join != null)
                    {
                        join.NeedUpload = true;
                        join.IsPaid = true;
                        join.PayTime = DateTime.Now;
                        join.PayType = Common.Enums.HYEnum.PayTypeEnum.OffLinePay;
                        join.OrderPayType = Common.Enums.HYEnum.PayType.CashPledge;

                        // The ticket is replaced only when a different ticket id is given, and
                        // TicketInfoList is then reset to a single entry built from the new ticket
                        // and the registrant's category.
                        if (newTicket != null && newTicket.TicketId != join.TicketId)
                        {
                            join.TicketId = newTicket.TicketId;
                            join.TicketTitle = newTicket.Title;
                            join.TicketPrice = newTicket.Price;
                            join.TicketInfoList = new List<TicketInfo> 
                            { 
                                new TicketInfo
                                {
                                    TicketId = newTicket.TicketId,
                                    TicketName = newTicket.Title,
                                    TicketPrice = newTicket.Price,
                                    CateId = join.JoinCateId,
                                    EventId = join.EventId,
                                    CateName = join.JoinCateName
                                }
                            };
                        }

                        var e = ApplicationFramework.CurrentEvent;
                        if (commditys != null && commditys.Any())
                        {
                            foreach (var item in commditys)
                            {
                                // Commodities are matched to event fields by FieldName; a
                                // commodity with no matching field is ignored and its BuyCount is
                                // not stored.
                                var field = e.Fields.FirstOrDefault(t => t.FieldName == item.FieldName);
                                if (field != null)
                                {
                                    join.SetEventJoinFieldValue(field, item.BuyCount);
                                }
                            }
                        }

                        // Real pay amount and remark are always overwritten, so passing null
                        // clears earlier values.
                        join.RealPayMoney = realPayMoney;
                        join.RealPayRemark = realPayRemark;
                        model.AddOrUpdate(join);
                        // The pay log is written after the registrant is saved;
                        // RecordJoinOfflinePayLog swallows its own errors, so a log failure does
                        // not stop the view update below.
                        this.RecordJoinOfflinePayLog(join, commditys, needPayMoney, realPayMoney, realPayRemark, needInvoice);

                        entity.IsPaid = true;
                        entity.PayTime = join.PayTime;
                        entity.__v = join.__v;
                        entity.PayType = join.PayType;
                        entity.OrderPayType = join.OrderPayType;
                        entity.NeedUpload = join.NeedUpload;

                        // Applies the same commodity field values to the view entity so it matches
                        // the saved record.
                        if (commditys != null && commditys.Any())
                        {
                            foreach (var item in commditys)
                            {
                                var field = e.Fields.FirstOrDefault(t => t.FieldName == item.FieldName);
                                if (field != null)
                                {
                                    entity.SetEventJoinFieldValue(field, item.BuyCount);
                                }
                            }
                        }

                        entity.RealPayMoney = realPayMoney;
                        entity.RealPayRemark = realPayRemark;
                    }
                }
            }).Completed(() =>
            {
                if (NonOrderJoinOfflinePaySuccessed != null)
                {
                    NonOrderJoinOfflinePaySuccessed(this, new NonOrderJoinOfflinePaySuccessedEventArgs(entity, commditys, needPayMoney, realPayMoney, realPayRemark, needInvoice));
                }
            }, true).Run();

        }

        /// <summary>
        /// Raised after the offline-pay job completes, carrying the view entity and the payment
        /// inputs.
        /// </summary>
        public event EventHandler<NonOrderJoinOfflinePaySuccessedEventArgs> NonOrderJoinOfflinePaySuccessed;

        /// <summary>
        /// Builds a log from the registrant and the payment inputs, tags it with the current user,
        /// and saves it for upload; any exception is logged and written to the console instead of
        /// being thrown.
        /// </summary>
        public void RecordJoinOfflinePayLog(CLEventUserJoin join, IList<CommodityInfo> commditys, double? needPayMoney = null, double? realPayMoney = null, string realPayRemark = null, bool needInvoice = false)
        {
            try
            {

                var log = JoinOfflinePayLog.CreateNewLog(join);
                log.NeedPayMoney = needPayMoney;
                log.RealPayMoney = realPayMoney;
                log.RealPayRemark = realPayRemark;
                log.OperateUserId = ApplicationFramework.CurrentUser.UserId;
                log.OperateUserName = ApplicationFramework.CurrentUser.UserName;
                var joinCate = ApplicationFramework.CurrentEvent.JoinCates.FirstOrDefault(t => t.CateId == join.JoinCateId);
                // Falls back to false when the registrant's category is not found among the
                // event's categories.
                log.CateIsUSDollarsPay = joinCate != null ? joinCate.IsUSDollarsPay : false;
                if (commditys != null)
                {
                    try
                    {
                        // Stores the commodity list as JSON; if serialization fails the log is
                        // still saved without it.
                        log.CommdityValuesJson = JsonConvert.SerializeObject(commditys);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error<EventJoinSignInResultDetailPresenter>(ex);
                        Console.WriteLine(ex);
                    }
                }
                log.NeedUpload = true;
                // Auto mode saves through a fresh JoinOfflinePayLogModel, other modes through the
                // registered interface.
                var model = ApplicationFramework.CurrentParameter.IsAuto ? new JoinOfflinePayLogModel() : BusinessInterfaceVisitor.GetInterface<IJoinOfflinePayLogModel>();
                model.AddOrUpdate(log);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                Console.WriteLine(ex);
            }
        }
        #endregion

        #region 编辑补充信息

        /// <summary>
        /// Saves edited extra-field values: compares each against the stored record, writes only
        /// the changed ones, and refreshes partner room numbers when a room field changed.
        /// </summary>
        public void SaveSignInEdit(IList<KeyValuePair<CLEventUserJoinField, Object>> keyValues)
        {
            var view = this.CurrentView;
            var entity = view.CurrentEntity;
            WorkExecuter.Process(() =>
            {
                ShowProgress(0, "正在锁定数据...", true);
                using (new SingleJoinTryLockScope(entity.uuid, SR.GetResource("设为已付款")))
                {
                    var changedVirtualRoomNo = false;
                    string oldVirtualRoomNo = "";
                    var model = ApplicationFramework.CurrentParameter.IsAuto ?
                        new EventJoinModel() : this.CurrentModel as IEventJoinModel;
                    var join = model.GetEventJoinByUuid(entity.uuid, false);
                    var newKeyValues = new List<KeyValuePair<CLEventUserJoinField, Object>>();
                    ShowProgress(0, SR.GetResource("正在合并数据..."), true);
                    foreach (var item in keyValues)
                    {
                        // Both sides are compared as strings, so null and "" count as equal and an
                        // edit from null to "" saves nothing.
                        var oldValue = join.GetEventJoinFieldValue(item.Key, true) + "";
                        var value = item.Value + "";
                        if (item.Key.IsUnique && !string.IsNullOrWhiteSpace(value))
                        {
                            // Each unique field with a non-blank value is checked even when
                            // unchanged; a duplicate throws before anything is saved, because the
                            // save comes after this loop.
                            this.CheckUniqueFieldHasRepeat(join, item.Key, value);
                        }
                        if (oldValue != value)
                        {
                            // Remembers the old value of the first VirtualRoomNo change so
                            // partners of the previous room can be found.
                            if (!changedVirtualRoomNo && item.Key.FieldName == "VirtualRoomNo")
                            {
                                changedVirtualRoomNo = true;
                                oldVirtualRoomNo = oldValue;
                            }
                            join.SetEventJoinFieldValue(item.Key, item.Value);
                            newKeyValues.Add(item);
                        }
                    }
                    // When no value changed, nothing is saved and the view entity keeps its
                    // values.
                    if (newKeyValues.Any())
                    {
                        ShowProgress(0, SR.GetResource("正在修改数据..."), true);
                        join.NeedUpload = true;
                        model.AddOrUpdate(join);
                        foreach (var item in newKeyValues)
                        {
                            entity.SetEventJoinFieldValue(item.Key, item.Value);
                        }
                        entity.__v = join.__v;
                        entity.NeedUpload = join.NeedUpload;
                        if (changedVirtualRoomNo || newKeyValues.Any(t => t.Key.FieldName == "RealRoomNo"))
                        {
                            ShowProgress(0, SR.GetResource("正在修改合住人的实际房号..."), true);
                            // Passes the old virtual room number when it changed, otherwise the
                            // current one; UpdatePartnerRealRoomNo uses equality of the two to
                            // tell a real-room edit from a cleared virtual room.
                            this.UpdatePartnerRealRoomNo(entity, changedVirtualRoomNo ? oldVirtualRoomNo : entity.GetVirtualRoomNo());
                        }
                    }
                }
                ShowProgress(100, "", true);
            }).Completed(() =>
            {
                view.SaveSuccessed();
            }, true).Run();
        }

        /// <summary>
        /// Throws when another registrant of the same event already has this value in the unique
        /// field.
        /// </summary>
        private void CheckUniqueFieldHasRepeat(CLEventUserJoin join, CLEventUserJoinField field, string value)
        {
            if (field.IsUnique && !string.IsNullOrWhiteSpace(value))
            {
                var model = this.CurrentModel as IEventJoinModel;
                var filter = FilterCondition.CreateFilterCondition("EventId", join.EventId, Common.Enums.FilterCompareType.Equal);
                filter.SubFilterConditions = new List<FilterCondition> {
                    FilterCondition.CreateFilterCondition(field.FieldName, value, Common.Enums.FilterCompareType.Equal)  
                };
                // Filters by event id with the field value as a sub-condition, fetches the first
                // page of up to 10 rows, and treats any row with a different uuid as a duplicate;
                // the registrant's own row is ignored.
                if (model.GetPagerByFilter(filter, 1, 10).Data.Any(t => t.uuid != join.uuid))
                {
                    throw new SignInBaseException(string.Format(SR.GetResource("字段[{0}]数据不允许重复"), field.DisplayName));
                }
            }
        }

        #endregion

        #region 录入签名

        /// <summary>
        /// Stores a new signature image path and starts the image upload when it differs from the
        /// stored one; the completion callback does nothing, so the view is not told through
        /// SaveSuccessed.
        /// </summary>
        public void SaveSignImagePath(string newSignImagePath)
        {
            var view = this.CurrentView;
            var entity = view.CurrentEntity;
            WorkExecuter.Process(() =>
            {
                using (new SingleJoinTryLockScope(entity.uuid, SR.GetResource("录入签名")))
                {
                    var model = ApplicationFramework.CurrentParameter.IsAuto ?
                        new EventJoinModel() : this.CurrentModel as IEventJoinModel;
                    var join = model.GetEventJoinByUuid(entity.uuid, false);
                    if (join.SignImagePath != newSignImagePath)
                    {
                        join.SignImagePath = newSignImagePath;
                        join.NeedUpload = true;
                        model.AddOrUpdate(join);
                        entity.SignImagePath = newSignImagePath;
                        entity.__v = join.__v;
                        entity.NeedUpload = join.NeedUpload;
                        // Uploads while still inside the registrant's scope, after the new path
                        // has been saved.
                        this.UploadCurrentJoinImage();
                    }

                }
            }).Completed(() =>
            {
            }, true).Run();
        }
        #endregion

    }
}
