/*
 * Drives the paged list of chest card designs for the current event and keeps the shared
 * EventCardDesignCenter.Instance cache in step with the model. GetAll and RefreshAll, when server
 * sync is allowed, load designs on a background worker, refill the cache and then refresh the page
 * on the UI thread. Without sync, they only refresh the page from whatever the cache already
 * holds. DeleteDesign and SaveDesignPriority write through the model first and then refill the
 * cache, so the list shown afterwards matches the stored data. Every method reads
 * ApplicationFramework.CurrentEvent, so a current event must be set.
 */
using System.Collections.Generic;
using System.Linq;
using SignIn.Entity.ChestCardDesign;
using SignIn.Framework;
using SignIn.Framework.ServiceVisitors;
using SignIn.Core.Interface;
using SignIn.Framework.Resource;
using SignIn.Presenters.Print.CardDesign;
using SignIn.ViewInterfaces;


namespace SignIn.Presenters
{
    /// <summary>
    /// 胸卡版式列表呈现器
    /// </summary>
    public class ChestCardDesignListPresenter : AbstractSuppotPagingPresenter<ChestCardDesign>
    {
        /// <summary>
        /// 胸卡版式列表呈现器类的构造函数
        /// </summary>
        /// <param name="view">胸卡版式列表视图实例</param>
        public ChestCardDesignListPresenter(IChestCardDesignListView view)
            : base(view, BusinessInterfaceVisitor.GetInterface<IChestCardDesignModel>())
        {

        }

        /// <summary>
        /// 获取所有的胸卡版式数据
        /// </summary>
        public void GetAll()
        {
            // Captured before the background work starts so the Completed callback can use it.
            var view = (IChestCardDesignListView)CurrentView;

            if (ApplicationFramework.CurrentParameter.IsAllowSyncServerData)
            {
                WorkExecuter.Process(() =>
                {
                    ShowProgress(0, SR.GetResource("正在刷新数据..."), true);
                    // GetAll reads the event's designs with GetEventAllDesigns, while RefreshAll
                    // calls RefreshByEventId; this call is the only difference between the two
                    // methods.
                    var designs = ((IChestCardDesignModel)CurrentModel).GetEventAllDesigns(ApplicationFramework.CurrentEvent.EventId);
                    // The cache is refilled on the worker before the page refreshes, so the page
                    // reads the new designs.
                    EventCardDesignCenter.Instance.Refresh(designs);
                    ShowProgress(100, "", true);
                }).Completed(() =>
                {
                    // The page refresh is marshalled to the UI thread because the Completed
                    // callback here is registered with false.
                    view.UiInvoke(() =>
                    {
                        view.RefreshCurrentPage();
                    });
                }, false).Run();

                // Returns early so the page is refreshed only once, from the Completed callback.
                return;
            }


            // Without server sync, the list redraws from the cache as it already stands.
            view.RefreshCurrentPage();
        }

        /// <summary>
        /// 刷新胸卡版式数据
        /// </summary>
        public void RefreshAll()
        {
            var view = (IChestCardDesignListView)CurrentView;

            if (ApplicationFramework.CurrentParameter.IsAllowSyncServerData)
            {
                WorkExecuter.Process(() =>
                {
                    ShowProgress(0, SR.GetResource("正在刷新数据..."), true);
                    // The second argument is passed as 0.
                    var designs = ((IChestCardDesignModel)CurrentModel).RefreshByEventId(ApplicationFramework.CurrentEvent.EventId, 0);
                    EventCardDesignCenter.Instance.Refresh(designs);
                    ShowProgress(100, "", true);
                }).Completed(() =>
                {
                    view.UiInvoke(() =>
                    {
                        view.RefreshCurrentPage();
                    });
                }, false).Run();

                return;
            }


            // Same non-sync path as GetAll: no model call, only a redraw.
            view.RefreshCurrentPage();
        }

        /// <summary>
        /// 删除胸卡版式
        /// </summary>
        public void DeleteDesign(ChestCardDesign design)
        {
            var view = (IChestCardDesignListView)CurrentView;

            WorkExecuter.Process(() =>
                {
                    ShowProgress(0, SR.GetResource("正在删除数据..."), true);
                    var model = (IChestCardDesignModel)CurrentModel;
                    // The delete happens before the reload below, so the refilled cache no longer
                    // holds the removed design.
                    model.Delete(design);

                    var designs = model.GetEventAllDesigns(ApplicationFramework.CurrentEvent.EventId);
                    EventCardDesignCenter.Instance.Refresh(designs);


                    ShowProgress(100, "", true);
                }).Completed(() =>
                {
                    // Both the message and the refresh run only after the delete and the reload
                    // have finished.
                    view.ShowMessage(SR.GetResource("胸卡删除成功！"), "提示");
                    view.RefreshCurrentPage();

                }, true).Run();
        }

        /// <summary>
        /// 保存胸卡版式优先级设置
        /// </summary>
        public void SaveDesignPriority(bool enable, List<ChestCardDesign> designs)
        {
            WorkExecuter.Process(() =>
                   {
                       ShowProgress(0, SR.GetResource("正在保存数据..."), true);

                       // The event is saved only when the flag actually changes, which avoids a
                       // write when the checkbox is unchanged.
                       if (ApplicationFramework.CurrentEvent.EnableAutoPrintMaxPriorityDesign != enable)
                       {
                           ApplicationFramework.CurrentEvent.EnableAutoPrintMaxPriorityDesign = enable;
                           BusinessInterfaceVisitor.GetInterface<IEventModel>().AddOrUpdate(ApplicationFramework.CurrentEvent);
                       }

                       // When the feature is disabled, stored priorities are left as they are and
                       // the cache is not reloaded.
                       if (enable)
                       {
                           // A null or empty list skips the save, so enabling with no designs only
                           // updates the event flag.
                           if (designs != null && designs.Any())
                           {
                               // The model returns the full design set after saving, and that set
                               // replaces the cache contents.
                               var alldesigns = ((IChestCardDesignModel)CurrentModel).
                                SaveCardDesignPrioritys(ApplicationFramework.CurrentEvent.EventId, designs);
                               EventCardDesignCenter.Instance.Refresh(alldesigns);
                           }
                       }

                       ShowProgress(100, "", true);
                   }).Completed(() =>
                       {
                           ((IChestCardDesignListView)CurrentView).RefreshCurrentPage();
                       }, true).Run();
        }
    }
}
