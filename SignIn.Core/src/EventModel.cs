/*
 * Business model for event records, built on the base model with the event data access. Calls to
 * other models go through BusinessInterfaceVisitor lookups. Refreshing an event with detail
 * reaches the join model and then, when one is configured, the application's diff-data
 * synchronizer. Single-event updates follow one pattern: load by business id, change a field, and
 * save with AddOrUpdate, doing nothing when the event is absent. Clear empties both the event
 * store and the table-columns model.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core.Interface;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using SignIn.Entity.JoinListView;
using SignIn.Framework;
using SignIn.Framework.ServiceVisitors;

namespace SignIn.Core
{
    public class EventModel : AbstractModelBase<CLEvent>, IEventModel
    {
        public EventModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<IEventDataAccess>())
        {
        }

        /// <summary>
        /// Resolved from BusinessInterfaceVisitor on every access rather than cached, so it
        /// reflects the implementation registered at the time of the call.
        /// </summary>
        protected IEventJoinModel EventJoinInterface
        {
            get { return BusinessInterfaceVisitor.GetInterface<IEventJoinModel>(); }
        }

        protected ISpotModel SpotInterface
        {
            get { return BusinessInterfaceVisitor.GetInterface<ISpotModel>(); }
        }

        /// <summary>
        /// Points at the registered IEventModel, which may be this class or another implementation;
        /// calls through it go via that lookup rather than straight to this instance.
        /// </summary>
        protected IEventModel EventInterface
        {
            get { return BusinessInterfaceVisitor.GetInterface<IEventModel>(); }
        }

        protected IEventJoinListTableColumnsModel TableColumnsInterface
        {
            get { return BusinessInterfaceVisitor.GetInterface<IEventJoinListTableColumnsModel>(); }
        }

        /// <summary>
        /// 获取用户所有的活动
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public IList<CLEvent> GetUserAllEvents(long userId)
        {
            // Selects every row whose UserId is not -1, then reads only page 1 with up to
            // Builtin.DefaultMaxPageSize rows, so larger result sets are cut at that size.
            var filter = new FilterCondition
            {
                KeyName = "UserId",
                CompareType = FilterCompareType.NotEquals,
                IsExtendField = false,
                Value = -1
            };
            var pager = GetPagerByFilter(filter, pageIndex: 1, pageSize: Builtin.DefaultMaxPageSize);
            if (pager != null && pager.Data != null && pager.Data.Count > 0)
            {
                return pager.Data;
            }
            // A missing pager or an empty page gives null, not an empty list, so callers must
            // null-check.
            return null;
        }

        /// <summary>
        /// 刷新用户所有的活动
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public IList<CLEvent> RefreshUserAllEvents(long userId)
        {
            return null;
        }

        /// <summary>
        /// 刷新活动信息
        /// </summary>
        /// <param name="eventId">活动id</param>
        /// <param name="isRefreshDetail">是否刷新活动相关明细数据</param>
        /// <returns></returns>
        public CLEvent RefrshEventInfo(long eventId, bool isRefreshDetail = false)
        {
            var eventinfo = GetModelByBusinessId(eventId);
            // Detail refresh runs only for an event that exists; with isRefreshDetail false this
            // is a plain lookup by business id.
            if (eventinfo != null && isRefreshDetail)
            {
                //活动参会人信息
                var joins = EventJoinInterface.RefreshEventJoins(eventId);

                // The synchronizer is optional on ApplicationFramework, and null joins are not
                // passed to it.
                if (joins!=null && ApplicationFramework.EventDiffDataSynchronizer != null)
                {
                    ApplicationFramework.EventDiffDataSynchronizer.RefreshJoinDataSyncStatus(eventId, joins, null,
                        null);
                }
            }

            return eventinfo;
        }

        /// <summary>
        /// 添加活动新属性
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="cateId"></param>
        /// <param name="filedName"></param>
        /// <param name="displayName"></param>
        /// <param name="fieldType"> </param>
        /// <param name="isOnlyAdmin"> </param>
        /// <returns></returns>
        public CLEvent AddEventNewField(long eventId, long cateId, string filedName, string displayName,
            HYEnum.EventCustomFieldType fieldType = HYEnum.EventCustomFieldType.Text, bool isOnlyAdmin = true)
        {
            return EventInterface.RefrshEventInfo(eventId);
        }

        public void RefreshEventLastActiveTime(long eventId, DateTime lastActiveTime)
        {
            var eventInfo = EventInterface.GetModelByBusinessId(eventId);

            if (eventInfo != null)
            {
                // Stored as a Windows file time in UTC (100-nanosecond ticks counted from the
                // file-time epoch), so the DateTime's kind decides the conversion; a time before
                // that epoch throws ArgumentOutOfRangeException.
                eventInfo.LastActivedTime = lastActiveTime.ToFileTimeUtc();
                AddOrUpdate(eventInfo);
            }
        }

        /// <summary>
        /// 清理内存数据
        /// </summary>
        public override void Clear()
        {
            // Clears the event store and also the join-list table-columns model, so one call drops
            // both.
            DataAccess.Clear();
            TableColumnsInterface.Clear();
        }

        /// <summary>
        /// 添加或修改活动报名分类字段
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="cateId"></param>
        /// <param name="fields"></param>
        /// <param name="isOnlyAdmin"></param>
        /// <returns></returns>
        public CLEvent UpdateEventJoinCateFields(long eventId, long cateId, IList<KeyValuePair<string, string>> fields,
            bool isOnlyAdmin = true)
        {
            return EventInterface.RefrshEventInfo(eventId);
        }

        /// <summary>
        /// 标记活动为不显示导入提示
        /// </summary>
        /// <param name="eid"> </param>
        public CLEvent SetNotShowImportNotify(long eid)
        {
            // Returns the event after saving the flag, or null when no event has that business id.
            CLEvent evt = GetModelByBusinessId(eid);
            if (evt != null)
            {
                evt.IsNotShowImportNotify = true;
                AddOrUpdate(evt);
            }
            return evt;
        }

        public PagerDto<MicroStationInfo> GetEventBoundMicroStationInfos(long eid)
        {
            return null;
        }
    }
}
