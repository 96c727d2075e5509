/*
 * Backs the add-or-edit event view, using the event model that it hands to the base add-or-update
 * presenter. The constructor installs two hooks: CheckIsAddEvent records in _isAddEvent whether
 * the entity still has no id, and RefreshNewEventData later reads that flag to decide whether to
 * upload data and reload spots for the newly created event. IsVaild checks the entity before it is
 * saved. The remaining public methods change ApplicationFramework.CurrentEvent directly and push
 * the new event back with ChangeCurrentEvent.
 */
using System.Collections.Generic;
using SignIn.Entity;
using SignIn.Framework;
using static SignIn.Framework.Builtin;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Framework.ServiceVisitors;
using SignIn.Core.Interface;
using SignIn.Framework.Resource;
using SignIn.Presenters.DataSynchronizer;
using SignIn.ViewInterfaces;

namespace SignIn.Presenters
{
    /// <summary>
    /// 添加或编辑活动信息呈现器
    /// </summary>
    public class AddOrUpdateEventPresenter : AbstractAddOrUpdatePresenter<CLEvent>
    {
        /// <summary>
        /// Set by CheckIsAddEvent and read by RefreshNewEventData, so it carries the
        /// new-or-existing decision from one hook to the other.
        /// </summary>
        private bool _isAddEvent;

        /// <summary>
        /// 添加或编辑活动信息呈现器类的构造函数
        /// </summary>
        /// <param name="view">添加或编辑活动视图实例</param>
        public AddOrUpdateEventPresenter(IAddOrUpdateView<CLEvent> view) :
            base(view, BusinessInterfaceVisitor.GetInterface<IEventModel>())
        {
            // The check must see the entity before an id is assigned, or every save would count as
            // an edit.
            PreHandler = CheckIsAddEvent;
            PostHandler = RefreshNewEventData;
        }

        protected override bool IsVaild(out string errMessage)
        {
            errMessage = "";

            var view = CurrentView;

            // A title is always required; an empty or null Title fails before the address is
            // checked.
            if (string.IsNullOrEmpty(view.CurrentEntity.Title))
            {
                errMessage = SR.GetResource("请输入会议名称！");
                return false;
            }

            // Address is only required for offline events: IsOnline true with an empty Address
            // passes.
            if (!view.CurrentEntity.IsOnline && string.IsNullOrEmpty(view.CurrentEntity.Address))
            {
                errMessage = SR.GetResource("请输入会场名称！");
                return false;
            }

            return true;
        }

        private void CheckIsAddEvent()
        {
            var view = CurrentView;
            // An EventId of 0 or less means "add"; for example, 0 gives true and 15 gives false.
            _isAddEvent = view.CurrentEntity.EventId <= 0;
        }

        private void RefreshNewEventData()
        {
            if (_isAddEvent)
            {
                var view = CurrentView;
                long eid = 0;

                // The id is read inside UiInvoke and copied out through the captured eid, so it is
                // the id the entity holds after saving.
                CurrentView.UiInvoke(() =>
                {
                    eid = view.CurrentEntity.EventId;
                });

                // Cached differences are cleared whenever a new event has been created, whether or
                // not the upload below runs.
                EventDiffDataSynchronizer.Default.Clear();

                // The upload runs only when a current event exists and server sync is allowed;
                // spot refresh below runs in either case.
                if (ApplicationFramework.CurrentEvent != null
                    && ApplicationFramework.CurrentParameter.IsAllowSyncServerData)
                {
                    ShowProgress(10, SR.GetResource("正在上传数据..."), true);
                    NewEventDataSynchronizer.Default.SynchronizeEventData(eid, CurrentView, true);
                }

                ShowProgress(20, SR.GetResource("正在刷新数据..."), true);
                BusinessInterfaceVisitor.GetInterface<ISpotModel>().RefreshEventSpots(eid);

                ShowProgress(100, "", true);
            }
        }

        /// <summary>
        /// 批量编辑报名字段
        /// </summary>
        public void BatchEditJoinFields(long cateId, IDictionary<CLEventUserJoinField, string> fields)
        {
            WorkExecuter.Process(() =>
                 {
                     CurrentView.ShowProgress(10, SR.GetResource("正在更新字段数据..."), true);
                     // Flattens the dictionary into field-name/value pairs, because the model
                     // takes names rather than field entities.
                     var theFields = new List<KeyValuePair<string, string>>();
                     foreach (var item in fields)
                     {
                         theFields.Add(new KeyValuePair<string, string>(item.Key.FieldName, item.Value));
                     }

                     // A null result leaves the current event unchanged.
                     var result = ((IEventModel)CurrentModel).UpdateEventJoinCateFields(ApplicationFramework.CurrentEvent.EventId, cateId, theFields, true);
                     CurrentView.ShowProgress(90, SR.GetResource("正在刷新会议数据..."), true);
                     if (result != null)
                     {
                         ApplicationFramework.ChangeCurrentEvent(result);
                     }

                     CurrentView.ShowProgress(100, "", true);

                 }).Completed(() =>
                     {
                         ((IUpdateEventJoinFieldsView)CurrentView).UpdateFieldsSuccessed();
                     }, true).Run();
        }

        /// <summary>
        /// 更改人脸通状态
        /// </summary>
        public void UpdateEventIsOpenFaceSign(bool isOpenFaceSign)
        {
            var model = (IEventModel)CurrentModel;
            // Loads a stored copy by id and changes that copy rather than the in-memory current
            // event; if the lookup returns null, nothing is saved.
            var result = model.GetModelByBusinessId(ApplicationFramework.CurrentEvent.EventId);

            if (result != null)
            {
                result.IsOpenFaceSign = isOpenFaceSign;
                model.AddOrUpdate(result);
                ApplicationFramework.ChangeCurrentEvent(result);
            }
        }

        /// <summary>
        /// 打开在线申请人脸一通一界面（H5）
        /// </summary>
        public void OpenApplyFaceWeb()
        {
            // Builds the query from the base URI, the user id, the event id and two resource
            // strings; string.Format does not URL-encode these values.
            var url = string.Format("{0}/pushings/customizeddataform/index?UserId={1}&BusinessId={2}&&ChannelManagementName={3}&ModuleName={4}",
                Application.PelsatoUri
                , ApplicationFramework.CurrentUser.UserId
                , ApplicationFramework.CurrentEvent.EventId, SR.GetResource("电子签到-在线申购-6611191"), SR.GetResource("人脸签到"));

            HttpHelper.OpenUrl(url);
        }

    }
}
