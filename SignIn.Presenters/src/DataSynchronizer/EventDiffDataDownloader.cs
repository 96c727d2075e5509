/*
 * Fetches an event's records that changed since the last sync, tracking one UpdateTime mark per
 * record type in a stored DataSyncInfo row. The constructor validates the event, then loads that
 * row or creates one. When creating it, each mark starts at the latest local UpdateTime of its
 * type, or at the event's creation time when no local rows exist. Each GetNew method queries with
 * its mark, then RefreshDataSyncInfo moves the mark to the newest UpdateTime in the batch and
 * saves it. Clear drops the row and the in-memory copy, so the next call seeds the marks again.
 */
using System.CodeDom;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.XPath;

using SignIn.Framework;
using SignIn.Framework.ServiceVisitors;
using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.Common;
using SignIn.Core;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework.Exceptions;

namespace SignIn.Presenters.DataSynchronizer
{
    public class EventDiffDataDownloader
    {
        private readonly CLEvent _currentEvent;
        private readonly IDataSyncInfoModel _dataSyncDataAccess;
        private readonly IEventJoinModel _eventJoinModel;
        private readonly IScanLogModel _scanLogModel;
        private readonly IEventModel _eventModel;
        private readonly IJoinContactModel _contactModel;
        private readonly IPrintCardLogModel _printCardLogModel;
        /// <summary>
        /// Null only until InitDataSyncInfo runs, or after Clear; every public reader calls
        /// EnsureDataSyncInfoExist first.
        /// </summary>
        public DataSyncInfo CurrentDataSyncInfo { get; private set; }
        public EventDiffDataDownloader(long eid)
        {
            if (eid <= 0)
            {
                throw new InvalidEventException(eid);
            }
            // Built directly, while the other models come from BusinessInterfaceVisitor.
            _dataSyncDataAccess = new DataSyncInfoModel();
            _eventModel = BusinessInterfaceVisitor.GetInterface<IEventModel>();
            _eventJoinModel = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
            _scanLogModel = BusinessInterfaceVisitor.GetInterface<IScanLogModel>();
            _contactModel = BusinessInterfaceVisitor.GetInterface<IJoinContactModel>();
            _printCardLogModel = BusinessInterfaceVisitor.GetInterface<IPrintCardLogModel>();
            
            _currentEvent = _eventModel.GetModelByBusinessId(eid);
            if (_currentEvent == null)
            {
                throw new InvalidEventException(eid);
            }

            EnsureDataSyncInfoExist();
        }

       
        /// <summary>
        /// 初始化数据同步信息
        /// </summary>
        private void InitDataSyncInfo()
        {
            var eventId = _currentEvent.EventId;
            // An existing row is reused as is; seeding happens only when none is stored for this
            // event.
            CurrentDataSyncInfo = _dataSyncDataAccess.GetModelByBusinessId(eventId);
            if (CurrentDataSyncInfo == null)
            {
                // Floor for types with no local rows. Example: no scan logs stored, so
                // LastSyncScanLogUpdateTime equals CreateTime and the first query looks back to
                // event creation.
                var minTime = _currentEvent.CreateTime;
                // 上次数据最后更新参会者时间
                var lastj = _eventJoinModel.GetLastUpdateEntity(eventId);
                var lastJoinUpdateTime = lastj?.UpdateTime ?? minTime;
                // 上次数据最后更新签到记录时间
                var lastsl = _scanLogModel.GetLastUpdateEntity(eventId);
                var lastScanLogUpdateTime = lastsl?.UpdateTime ?? minTime;
                // 上次数据最后更新接站记录时间
                var lastjc = _contactModel.GetLastUpdateEntity(eventId);
                var lastContactUpdateTime = lastjc?.UpdateTime ?? minTime;
                // 上次数据最后更新打证记录时间
                var lastpl = _printCardLogModel.GetLastUpdateEntity(eventId);
                var lastPrintCardLogUpdateTime = lastpl?.UpdateTime ?? minTime;

                CurrentDataSyncInfo = new DataSyncInfo()
                {
                    EventId = eventId,
                    LastSyncJoinTime = lastJoinUpdateTime,
                    LastSyncScanLogUpdateTime = lastScanLogUpdateTime,
                    LastSyncJoinContactUpdateTime = lastContactUpdateTime,
                    LastSyncPrintCardLogUpdateTime = lastPrintCardLogUpdateTime
                  
                };

                // Saved at once, so a later instance for the same event loads these marks instead
                // of reseeding.
                _dataSyncDataAccess.AddOrUpdate(CurrentDataSyncInfo);
            }
        }


        private void EnsureDataSyncInfoExist()
        {
            // Lazily rebuilds after Clear has nulled the property.
            if (CurrentDataSyncInfo == null)
            {
                InitDataSyncInfo();
            }
        }
        
        public void RefreshDataSyncInfo(IList<CLEventUserJoin> newJoins, IList<CLScanLog> newLogs,
            IList<CLJoinContact> contacts, IList<PrintCardLog> printCardLogs = null)
        {
            try
            {
                // Keeps an all-empty refresh from writing to storage.
                var shouldUpdate = false;
                EnsureDataSyncInfoExist();

                if (newJoins != null && newJoins.Any())
                {
                    // The mark becomes the newest UpdateTime in the batch. Example: joins updated
                    // at 10:00 and 10:05 move LastSyncJoinTime to 10:05 and set LastSyncJoinCount
                    // to 2.
                    var lastJoinUpdateTime = newJoins.Select(t => t.UpdateTime).Max();
                    CurrentDataSyncInfo.LastSyncJoinTime = lastJoinUpdateTime;
                    // The counts hold the size of the latest batch only, not a running total.
                    CurrentDataSyncInfo.LastSyncJoinCount = newJoins.Count;
                    shouldUpdate = true;
                }
                if (newLogs != null && newLogs.Any())
                {
                    var lastLogUpdateTime = newLogs.Select(t => t.UpdateTime).Max();
                    CurrentDataSyncInfo.LastSyncScanLogUpdateTime = lastLogUpdateTime;
                    CurrentDataSyncInfo.LastSyncLogCount = newLogs.Count;
                    shouldUpdate = true;
                }
                if (contacts != null && contacts.Any())
                {
                    var lastContUpdateTime = contacts.Select(t => t.UpdateTime).Max();
                    CurrentDataSyncInfo.LastSyncJoinContactUpdateTime = lastContUpdateTime;
                    CurrentDataSyncInfo.LastSyncJoinContactCount = contacts.Count;
                    shouldUpdate = true;
                }
                // Optional parameter, so the three-argument calls from GetNewJoins and GetNewLogs
                // leave the print mark untouched.
                if (printCardLogs != null && printCardLogs.Any())
                {
                    var lastContUpdateTime = printCardLogs.Select(t => t.UpdateTime).Max();
                    CurrentDataSyncInfo.LastSyncPrintCardLogUpdateTime = lastContUpdateTime;
                    CurrentDataSyncInfo.LastSyncPrintCardLogCount = printCardLogs.Count;
                    shouldUpdate = true;
                }

                if (shouldUpdate)
                {
                    _dataSyncDataAccess.AddOrUpdate(CurrentDataSyncInfo);
                }

            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so the GetNew methods still return their
                // fetched records.
                Logger.Error(e);
            }
        }

        /// <summary>
        /// 获取上次同步至今的最新的参会者列表
        /// </summary>
        /// <returns></returns>
        public IList<CLEventUserJoin> GetNewJoins()
        {
            EnsureDataSyncInfoExist();
            // The query uses the stored mark; the batch it returns then becomes the next mark.
            var evtUserJoins = _eventJoinModel.RefreshEventJoinsByLastUpdateTime(CurrentDataSyncInfo.EventId,
                CurrentDataSyncInfo.LastSyncJoinTime);
            //// 刷新同步信息
            RefreshDataSyncInfo(evtUserJoins, null, null);

            return evtUserJoins;
        }

        /// <summary>
        /// 获取上次同步至今的最新的签到记录列表
        /// </summary>
        /// <returns></returns>
        public IList<CLScanLog> GetNewLogs()
        {
            EnsureDataSyncInfoExist();
            // A partial client with an active spot narrows the logs to that spot's id; otherwise 0
            // is passed.
            var spotId = ApplicationFramework.CurrentParameter.IsPartialClient && ApplicationFramework.ActivedSpot != null
                ? ApplicationFramework.ActivedSpot.SpotId
                : 0;

            var logs = _scanLogModel.GetNewLogs(CurrentDataSyncInfo.EventId, spotId, CurrentDataSyncInfo.LastSyncScanLogUpdateTime);
            RefreshDataSyncInfo(null, logs, null);
            return logs;
        }

        /// <summary>
        /// 获取上次同步至今的最新的接站记录列表
        /// </summary>
        /// <returns></returns>
        public IList<CLJoinContact> GetNewJoinContacts()
        {
            // Returns a new empty list without querying, so the contact mark is never advanced by
            // this method.
            return new List<CLJoinContact>();
        }

        /// <summary>
        /// 获取上次同步至今的最新的打证记录列表
        /// </summary>
        /// <returns></returns>
        public IList<PrintCardLog> GetNewPrintLogs()
        {
            EnsureDataSyncInfoExist();
            // Same pattern as the other types: query by the print mark, then move it with the
            // returned batch.
            var printCardLogs = _printCardLogModel.GetPrintCardLogsByLastUpdateTime(CurrentDataSyncInfo.EventId, CurrentDataSyncInfo.LastSyncPrintCardLogUpdateTime);
            RefreshDataSyncInfo(null, null, null, printCardLogs);
            return printCardLogs;
        }
        public void Clear()
        {
            // Clears the stored sync info; the next Ensure call seeds the marks from local data
            // again.
            _dataSyncDataAccess.Clear();
            CurrentDataSyncInfo = null;
        }


    }
}
