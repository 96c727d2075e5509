/*
 * Wipes locally stored event data through business models resolved once in the constructor.
 * ClearEventData empties the participant, spot, spot group, scan log, contact, print log, import
 * log, card design and distribution rule stores. For a positive event id it also strips the
 * event's categories and fields, deletes downloaded card cover images and, outside local mode,
 * resets other devices' active event and spot. ClearUserData runs that for the current event, then
 * also empties the event, user and app config stores.
 */
using System.Linq;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Framework.ServiceVisitors;

namespace SignIn.Presenters.DataSynchronizer
{
    public class EventDataCleaner
    {
        private readonly IEventModel _eventModel;
        private readonly IEventJoinModel _joinModel;
        private readonly ISpotModel _spotModel;
        private readonly ISpotGroupModel _spotGroupModel;
        private readonly IScanLogModel _scanLogModel;
        private readonly IJoinContactModel _joinContactModel;
        private readonly IPrintCardLogModel _printLogModel;
        private readonly IImportJoinLogModel _importLogModel;
        private readonly IChestCardDesignModel _designModel;
        private readonly IUserModel _userModel;
        private readonly IAppConfigModel _appConfigModel;
        private readonly IDistributionRuleModel _distributeRuleModel;

        public EventDataCleaner()
        {
            _eventModel = BusinessInterfaceVisitor.GetInterface<IEventModel>();
            _joinModel = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
            _spotModel = BusinessInterfaceVisitor.GetInterface<ISpotModel>();
            _spotGroupModel = BusinessInterfaceVisitor.GetInterface<ISpotGroupModel>();
            _scanLogModel = BusinessInterfaceVisitor.GetInterface<IScanLogModel>();
            _joinContactModel = BusinessInterfaceVisitor.GetInterface<IJoinContactModel>();
            _printLogModel = BusinessInterfaceVisitor.GetInterface<IPrintCardLogModel>();
            _importLogModel = BusinessInterfaceVisitor.GetInterface<IImportJoinLogModel>();
            _designModel = BusinessInterfaceVisitor.GetInterface<IChestCardDesignModel>();
            _userModel = BusinessInterfaceVisitor.GetInterface<IUserModel>();
            _appConfigModel = BusinessInterfaceVisitor.GetInterface<IAppConfigModel>();
            _distributeRuleModel = BusinessInterfaceVisitor.GetInterface<IDistributionRuleModel>();
        }

        /// <summary>
        /// With the default eid of 0, only the stores are cleared; the event record, cover files
        /// and device configs stay untouched.
        /// </summary>
        public void ClearEventData(long eid = 0)
        {
            // These Clear calls take no event id, so eid does not narrow what they remove.
            _joinModel.Clear();
            _spotModel.Clear();
            _spotGroupModel.Clear();
            _scanLogModel.Clear();
            _joinContactModel.Clear();
            _printLogModel.Clear();
            _importLogModel.Clear();
            _designModel.Clear();
            _distributeRuleModel.Clear();

            if (eid > 0)
            {
                // The event row is kept but its JoinCates and Fields are set to null and saved
                // back.
                var evt = _eventModel.GetFirstByFilter(FilterCondition.CreateFilterCondition("EventId", eid));
                if (evt != null)
                {
                    evt.JoinCates = null;
                    evt.Fields = null;
                    // The write goes through a newly constructed EventModel rather than the
                    // resolved _eventModel.
                    new EventModel().AddOrUpdate(evt);
                }

                // A failed directory delete is only logged, so the device-config reset below still
                // runs.
                try
                {
                    // 清除本地已下载的证件封面文件
                    string eventCardCoverImageBaseDirectory = eid.GetEventCardDesignCoverImageBaseDirectory();
                    if (System.IO.Directory.Exists(eventCardCoverImageBaseDirectory))
                    {
                        System.IO.Directory.Delete(eventCardCoverImageBaseDirectory, true);
                    }
                }
                catch (System.Exception e)
                {
                    Logger.Error(e);
                }

                if (!ApplicationFramework.IsLocalModel)
                {
                    ClearOtherDeviceActiveEventInfo(ApplicationFramework.CurrentDevice.DeviceCode);
                }
            }
        }

        public void ClearUserData(long userId)
        {
            // Falls back to 0 when no event is current, which makes ClearEventData skip its
            // event-specific steps.
            var eid = ApplicationFramework.CurrentEvent?.EventId ?? 0;
            // Runs before _eventModel.Clear, because ClearEventData needs the event row still
            // present to reset its categories and fields.
            ClearEventData(eid);
            _eventModel.Clear();
            _userModel.Clear();
            _appConfigModel.Clear();
        }

        /// <summary>
        /// Every app config whose DeviceCode differs from thisDevCode gets ActivedEventId and
        /// ActivedSpotId set to 0, and this device's config is left as is.
        /// </summary>
        public void ClearOtherDeviceActiveEventInfo(string thisDevCode)
        {
            var needUpdateAppConfigs =
                _appConfigModel.GetAllByFilter(FilterCondition.DefaultEmptyCondition)
                    .Where(t => t.DeviceCode != thisDevCode)
                    .ToList();
            if (needUpdateAppConfigs.Any())
            {
                foreach (var appConfig in needUpdateAppConfigs)
                {
                    appConfig.ActivedEventId = 0;
                    appConfig.ActivedSpotId = 0;
                }
                // Saved in one batch, and only when at least one config matched.
                _appConfigModel.AddOrUpdateBatch(needUpdateAppConfigs);
            }
        } 
    }
}
