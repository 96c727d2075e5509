/*
 * Applies a stored application configuration to the running program by turning its active event
 * and spot ids into entities and passing them to ApplicationFramework. The event is read locally
 * and refreshed when its join categories or fields are missing. The user's table column settings
 * are then attached before it becomes the current event. The event, spot and column models are
 * fetched from BusinessInterfaceVisitor again on every property access.
 */
using System;
using System.Linq;
using SignIn.DataAccess.Abstraction;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Common;
using SignIn.DataAccess.Interface;
using SignIn.Entity.JoinListView;
using SignIn.Framework.ServiceVisitors;

namespace SignIn.Core
{
    public class AppConfigModel : AbstractModelBase<AppConfig>, IAppConfigModel
    {
        public AppConfigModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<IAppConfigDataAccess>())
        {

        }
        /// <summary>
        /// 活动数据访问接口
        /// </summary>
        protected IEventModel EventDataAccess
        {
            get
            {
                return BusinessInterfaceVisitor.GetInterface<IEventModel>();
            }
        }

        /// <summary>
        /// 签到点数据访问接口
        /// </summary>
        protected ISpotModel SpotDataAccess
        {
            get
            {
                return BusinessInterfaceVisitor.GetInterface<ISpotModel>();
            }
        }

        /// <summary>
        /// 表格列配置数据访问接口
        /// </summary>
        protected IEventJoinListTableColumnsModel TableColumnsInterface
        {
            get { return BusinessInterfaceVisitor.GetInterface<IEventJoinListTableColumnsModel>(); }
        }

        public void LoadAppConfigToRuntime(AppConfig appConfig)
        {
            if (appConfig != null)
            {

                // Ids at or below Builtin.DefaultEventId mean there is no active event, so the
                // current event is left as it is.
                if (appConfig.ActivedEventId > Builtin.DefaultEventId)
                {
                    CLEvent currentEvent = EventDataAccess.GetModelByBusinessId(appConfig.ActivedEventId);
                    bool isQueryConfig = true;
                    // A locally stored event without join categories or fields is treated as
                    // incomplete and refreshed by id. The refreshed result replaces the local one
                    // even when it is null.
                    if (currentEvent == null || currentEvent.JoinCates == null || currentEvent.JoinCates.Count <= 0 || currentEvent.Fields == null || currentEvent.Fields.Count <= 0)
                    {
                        currentEvent = EventDataAccess.RefrshEventInfo(appConfig.ActivedEventId, false);
                        // Column settings are refreshed only outside local mode and with a
                        // signed-in user whose id is positive. That path then clears
                        // isQueryConfig, so the local settings lookup below is skipped.
                        if (currentEvent != null && !ApplicationFramework.IsLocalModel && ApplicationFramework.CurrentUser != null && ApplicationFramework.CurrentUser.UserId > 0)
                        {
                            try
                            {

                                currentEvent.ViewConfig = TableColumnsInterface.RefreshUserEventConfigInfo(currentEvent.EventId, ApplicationFramework.CurrentUser.UserId);

                            }
                            catch (Exception ex)
                            {

                                // A failed settings refresh is only logged and does not stop the
                                // event from becoming current.
                                Logger.Error(ex);
                            }
                            isQueryConfig = false;
                        }
                    }
                    // Reached for a complete local event, or for a refreshed one when local mode
                    // or the lack of a user skipped the remote settings refresh.
                    if (isQueryConfig && currentEvent != null && ApplicationFramework.CurrentUser != null && ApplicationFramework.CurrentUser.UserId > 0)
                    {
                        try
                        {

                            currentEvent.ViewConfig = TableColumnsInterface.GetUserEventConfigInfo(currentEvent.EventId, ApplicationFramework.CurrentUser.UserId);

                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex);
                        }
                    }
                    if (currentEvent != null)
                        ApplicationFramework.ChangeCurrentEvent(currentEvent);
                }
                // The spot is handled separately from the event, so an unknown spot leaves the
                // active spot unchanged without affecting the event change above.
                if (appConfig.ActivedSpotId > Builtin.DefaultSpotId)
                {
                    CLSpot actiedSpot = SpotDataAccess.GetModelByBusinessId(appConfig.ActivedSpotId);
                    if (actiedSpot != null)
                    {
                        ApplicationFramework.ChangeActivedSpot(actiedSpot);
                    }
                }

            }
        }

        public override void Clear()
        {
            this.DataAccess.Clear();
        }
    }
}
