/*
 * Builds and saves a print group, meaning a badge design, an optional auto check-in point and a
 * guest filter, and starts printing it. The form loads first: designs and points for the current
 * event are listed, then either an existing group is fetched by UUID or a new one is created. On
 * save, the base class runs IsVaild and the PreSave hook. PreSave pages through the attendee
 * records that match the filter and turns them into the group's print user list. StartPrintTask
 * later queues the unprinted users of a saved group.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Entity.ChestCardDesign;
using SignIn.Framework;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using SignIn.ViewInterfaces;

namespace SignIn.Presenters
{
    public class AddOUpdatePrintGroupPresenter : AbstractAddOrUpdatePresenter<CLPrintGroup>
    {
        public AddOUpdatePrintGroupPresenter(IAddOrUpdatePrintGroupView view)
            : base(view, BusinessInterfaceVisitor.GetInterface<IPrintGroupModel>())
        {
            // PreSave runs as the base class's pre-save hook, so the user list is rebuilt from the
            // current filter on each save rather than being kept from the view.
            PreHandler = PreSave;
        }

        protected override void DoInitView(params string[] args)
        {
            var view = (IAddOrUpdatePrintGroupView) CurrentView;
            WorkExecuter.Process(() =>
            {
                ShowProgress(0, SR.GetResource("正在加载胸卡信息..."));
                view.Designs = GetEventAllDesigns().ToList();
                ShowProgress(0, SR.GetResource("正在加载签到点信息..."));
                view.Spots = GetEventAllSpots().ToList();
                ShowProgress(0, "正在加载...");
                CLPrintGroup printGroup;
                // A non-empty first argument is the UUID of a group being edited; otherwise a new
                // group is created.
                if (args != null && args.Length > 0 && !string.IsNullOrEmpty(args[0])) //修改
                {
                    printGroup = ((IPrintGroupModel)CurrentModel).GetModelByUuid(args[0]);
                }
                else
                {
                    printGroup = CurrentModel.Create();
                }
                // The entity is assigned inside UiInvoke so the view is only touched through its
                // invoker.
                view.UiInvoke.Invoke(() => { view.CurrentEntity = printGroup; });
            }).Run();
        }

        protected override bool IsVaild(out string errMessage)
        {
            errMessage = "";
            var entity = ((IAddOrUpdatePrintGroupView) CurrentView).CurrentEntity;
            // Checks run in order, and only the first failure's message is returned.
            if (string.IsNullOrEmpty(entity.Name))
            {
                errMessage = SR.GetResource("请输入任务名称！");
                return false;
            }
            if (entity.ChestCardDesign == null || entity.ChestCardDesign.DesignId<=0)
            {
                errMessage = SR.GetResource("请选择一个胸卡！");
                return false;
            }
            if (entity.AutoSignInChecked)
            {
                // The check-in point matters only when auto check-in is on; it must have a
                // positive id and still resolve through the point model.
                if (entity.SpotId <= 0 || SpotInterface.GetModelByBusinessId(entity.SpotId) == null)
                {
                    errMessage = SR.GetResource("请选择一个有效的签到点！");
                    return false;
                }
            }
            if (entity.SearchCondition == null ||entity.SearchCondition.IsEmpty)
            {
                errMessage = SR.GetResource("请选择需要打印的来宾信息！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 保存之前，查询出待打印的参会者记录并生成打印清单明细
        /// </summary>
        private void PreSave()
        {
            CLPrintGroup entity = null;
            bool isPrintUnpaidJoin = true;
            // View state is read through UiInvoke and copied into locals that the paging loop then
            // uses.
            CurrentView.UiInvoke.Invoke(() =>
            {
                var view = (IAddOrUpdatePrintGroupView)CurrentView;
                entity = view.CurrentEntity;
                isPrintUnpaidJoin = view.IsPrintUnpaidJoin;
            });
            CurrentView.ShowProgress(0, SR.GetResource("正在查询参会者数据..."));
            var gustList = new List<CLPrintUser>();
            var count = EventJoinInterface.GetListCountByFilter(entity.SearchCondition);
            // This is a ceiling division: with a page size of 100, a count of 250 gives 2 + 1 = 3
            // pages, and a count of 0 gives no pages, so the progress division below never runs.
            var pageCount = count/Builtin.DefaultReadLocalDataPageSize +(count%Builtin.DefaultReadLocalDataPageSize>0?1:0);
            var pos = 0;
            for (int i = 0; i < pageCount; i++)
            {
                // The model pages are 1-based, hence i+1.
                var data = EventJoinInterface.GetPagerByFilter(entity.SearchCondition, i+1, Builtin.DefaultReadLocalDataPageSize);
                if(data==null || data.Data==null || !data.Data.Any())
                    continue;
                foreach (var eventJoin in data.Data)
                {
                    // When unpaid joins are excluded, only paid records become print users, so pos
                    // can end below count and progress may not reach 100.
                    if(isPrintUnpaidJoin || eventJoin.IsPaid)
                    {
                        pos++;
                        CurrentView.ShowProgress((int)((double)pos/count*100), string.Format(SR.GetResource("正在生成第{0}条打印明细..."), pos));
                        gustList.Add(CLPrintUser.CreateNewFromEventJoin(eventJoin, entity.UUId));
                    }
                }
            }
            entity.UserList = gustList;
            // AllCount is the number of users kept after the paid filter, not the filter's raw
            // count.
            entity.AllCount = gustList.Count;
        }

        /// <summary>
        ///     签到点业务接口
        /// </summary>
        protected ISpotModel SpotInterface
        {
            get { return BusinessInterfaceVisitor.GetInterface<ISpotModel>(); }
        }


        /// <summary>
        ///     取得活动可用的全部签到点
        /// </summary>
        /// <returns></returns>
        public IList<CLSpot> GetEventAllSpots()
        {
            // A null result becomes an empty list, and recycled points are dropped.
            return (SpotInterface.GetEventSpots(ApplicationFramework.CurrentEvent.EventId) ?? new List<CLSpot>()).Where(t => !t.IsRecycled).ToList();
        }


        public IList<ChestCardDesign> GetEventAllDesigns()
        {
            var designInterface = BusinessInterfaceVisitor.GetInterface<IChestCardDesignModel>();
            return designInterface.GetEventAllDesigns(ApplicationFramework.CurrentEvent.EventId) ?? new List<ChestCardDesign>();
        }

        /// <summary>
        ///     参会者记录接口
        /// </summary>
        protected IEventJoinModel EventJoinInterface
        {
            get { return BusinessInterfaceVisitor.GetInterface<IEventJoinModel>(); }
        }

        public long GetEventJoinCountByCurrentSearchCondition()
        {
            var entity = ((IAddOrUpdatePrintGroupView)CurrentView).CurrentEntity;
            // This counts all matches for the view's current filter before any paid/unpaid
            // filtering.
            return EventJoinInterface.GetListCountByFilter(entity.SearchCondition);
        }
        
        public void StartPrintTask(string uuid)
        {
            var modelService = (IPrintGroupModel)CurrentModel;
            var group = modelService.GetModelByUuid(uuid);
            if (group != null)
            {
                // Only users with no recorded prints are queued, so reprinting a group skips users
                // already printed.
                var toAddExpressQueue = group.UserList.Where(t => t.PrintCount <= 0).ToList();
                if (toAddExpressQueue.Any())
                {
                    group.PrintStatu = (int) PrintCardStatus.等待打印;
                    foreach (var entity in toAddExpressQueue)
                    {
                        if (entity.PrintCount <= 0)
                            entity.PrintStatus = (int) PrintCardStatus.等待打印;
                    }
                    // The group is saved before it is handed to the print task manager, and the
                    // hand-off runs through the view's UiInvoke.
                    modelService.AddOrUpdate(group);
                    CurrentView.UiInvoke.Invoke(() => { Print.PrintTaskManager.Instance.StartPrintNewTaskGroup(group); });
                }
                else
                {
                    // With nothing left to print, the group is marked complete and saved; an
                    // unknown UUID changes nothing.
                    group.PrintStatu = (int)PrintCardStatus.打印完成;
                    modelService.AddOrUpdate(group);
                }
            }
        }

        public ChestCardDesign GetChestCardDesign(long designId)
        {
            return BusinessInterfaceVisitor.GetInterface<IChestCardDesignModel>().GetModelByBusinessId(designId);
        }
    }

}
