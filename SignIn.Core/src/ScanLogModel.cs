/*
 * Queries and maintains attendee scan logs (CLScanLog) for events and spots. It builds
 * FilterCondition lists and passes them to the base class's count, pager, first-match and delete
 * helpers over the scan-log data access. The spot counting methods get the spot from ISpotModel
 * and attendee totals from IEventJoinModel, both resolved from BusinessInterfaceVisitor on each
 * call, and combine them with scan-log counts. Several figures are computed in memory from one
 * page read at the default start index and maximum page size, so they reflect only the records on
 * that page.
 */
using SignIn.Framework;
using SignIn.Core.Interface;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using System;
using System.Collections.Generic;
using SignIn.Common.Filters;
using SignIn.Common.Enums;
using static SignIn.Common.Enums.HYEnum;
using SignIn.Common;
using System.Linq;
using SignIn.Framework.ServiceVisitors;
using SignIn.Common.Extensions;

namespace SignIn.Core
{
    public class ScanLogModel : SupportLocalEditModelBase<CLScanLog>, IScanLogModel
    {
        /// <summary>
        /// Binds the base model to the IScanLogDataAccess obtained from the
        /// DataAccessInterfaceVisitor singleton; every DataAccess call below goes through it.
        /// </summary>
        public ScanLogModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<IScanLogDataAccess>())
        {

        }

        /// <summary>
        /// Overrides the base lookup so a log is matched by its LogGUID: returns the first stored
        /// log whose LogGUID equals the entity's.
        /// </summary>
        protected override CLScanLog GetModelByBusinessProperty(CLScanLog entity)
        {
            FilterCondition f1 = FilterCondition.CreateFilterCondition(CLScanLog.PropertyName.LogGUID, entity.LogGUID);

            return this.GetFirstByFilter(f1);
        }

        /// <summary>
        /// Counts scan records, not distinct attendees, for the event, narrowed with And to one
        /// spot when spotId is positive; zero or a negative spotId counts the whole event.
        /// </summary>
        public long GetEventScanLogCount(long eventId, long spotId = 0)
        {
            List<FilterCondition> filters = new List<FilterCondition>();
            filters.Add(FilterCondition.CreateFilterCondition(CLScanLog.PropertyName.EventId, eventId));
            if (spotId > 0)
            {
                filters.Add(FilterCondition.CreateFilterCondition(CLScanLog.PropertyName.SpotId, spotId, FilterLogicType.And));
            }            
            return this.GetListCountByFilters(filters);

        }

        /// <summary>
        /// Counts distinct attendees (JoinId) who scanned. It narrows by spot when spotId is
        /// positive, by device when deviceCode is non-empty, and by an inclusive AddTime range for
        /// each bound that has a value and is not IsNull.
        /// </summary>
        public long GetSpotSignInCount(long eventId, long spotId = 0, string deviceCode = "", DateTime? startTime = null, DateTime? endTime = null)
        {
            List<FilterCondition> filters = new List<FilterCondition>();
            filters.Add(FilterCondition.CreateFilterCondition(CLScanLog.PropertyName.EventId, eventId));
            if (spotId > 0)
            {
                filters.Add(FilterCondition.CreateFilterCondition(CLScanLog.PropertyName.SpotId, spotId, FilterLogicType.And));
            }
            if (!string.IsNullOrEmpty(deviceCode))
            {
                filters.Add(FilterCondition.CreateFilterCondition(CLScanLog.PropertyName.DeviceCode, deviceCode, FilterLogicType.And));
            }
            if (startTime.HasValue && !startTime.Value.IsNull())
            {
                filters.Add(FilterCondition.CreateFilterCondition(CLScanLog.PropertyName.AddTime, startTime.Value, FilterCompareType.GreaterOrEqual, FilterLogicType.And));
            }
            if (endTime.HasValue && !endTime.Value.IsNull())
            {
                filters.Add(FilterCondition.CreateFilterCondition(CLScanLog.PropertyName.AddTime, endTime.Value, FilterCompareType.LessOrEqual, FilterLogicType.And));
            }
            // Unlike GetEventScanLogCount, this reads a page of logs and removes duplicates in
            // memory, so only the logs on this single page are counted.
            PagerDto<CLScanLog> pager = this.GetPagerByFilters(filters, Builtin.DefaultPageStartIndex, Builtin.DefaultMaxPageSize);
            if (pager != null && pager.Data != null && pager.Data.Count > 0)
            {
                // For example, logs with JoinIds 5, 5 and 8 give 2; a missing or empty page gives
                // 0.
                return pager.Data.Select(t => t.JoinId).Distinct().Count();
            }
            return 0;
        }

        /// <summary>
        /// Counts logs at the spot whose ShouldScan flag is true, without filtering by event; each
        /// record counts, so one attendee scanning twice adds 2.
        /// </summary>
        public long GetCountSpotSignInCount(long spotId)
        {
            List<FilterCondition> filters = new List<FilterCondition>();
            filters.Add(FilterCondition.CreateFilterCondition(CLScanLog.PropertyName.SpotId, spotId, FilterLogicType.And));
            filters.Add(FilterCondition.CreateFilterCondition(CLScanLog.PropertyName.ShouldScan, true, FilterLogicType.And));
            return GetListCountByFilters(filters);
        }

		/// <summary>
		/// Returns the event's logs from one page at the default index and maximum size, or null
		/// rather than an empty list when there are none.
		/// </summary>
		public IList<CLScanLog> GetEventAllScanLogs(long eventId)
        {
            FilterCondition f1 = FilterCondition.CreateFilterCondition(CLScanLog.PropertyName.EventId, eventId);

            PagerDto<CLScanLog> pager = this.GetPagerByFilter(f1, Builtin.DefaultPageStartIndex, Builtin.DefaultMaxPageSize);
            if (pager != null && pager.Data != null && pager.Data.Count > 0)
            {
                return pager.Data;
            }
            return null;
        }

        public IList<CLScanLog> RefreshEventScanLogs(long eventId)
        {
            return null;
        }


        /// <summary>
        /// Counts how many times the attendee with this UUId scanned at the spot; 0 means no scan
        /// at this spot.
        /// </summary>
        public long GetSpotJoinScanCount(long spotId,string uuid)
        {
            List<FilterCondition> filters = new List<FilterCondition>();
            filters.Add(FilterCondition.CreateFilterCondition(CLScanLog.PropertyName.SpotId, spotId));
            filters.Add(FilterCondition.CreateFilterCondition(CLScanLog.PropertyName.UUId, uuid, FilterLogicType.And));
            return this.GetListCountByFilters(filters);
        }

        /// <summary>
        /// Same count as the UUId overload, keyed by JoinId instead.
        /// </summary>
        public long GetSpotJoinScanCount(long spotId, long joinId)
        {
            List<FilterCondition> filters = new List<FilterCondition>();
            filters.Add(FilterCondition.CreateFilterCondition(CLScanLog.PropertyName.SpotId, spotId));
            filters.Add(FilterCondition.CreateFilterCondition(CLScanLog.PropertyName.JoinId, joinId, FilterLogicType.And));
            return this.GetListCountByFilters(filters);
        }


        /// <summary>
        /// Unlike ScanFailedLogModel, clearing here is passed on to DataAccess.Clear.
        /// </summary>
        public override void Clear()
        {
            this.DataAccess.Clear();
        }

        public Dictionary<string,long> GetSpotStatus(long eventid, int scanCounting, long spotId, string deviceCode = "")
        {
            return null;
        }

        /// <summary>
        /// Works out how many attendees are expected to sign in at spot sid. For face-to-face,
        /// custom, registration and None spots, the figure follows the spot's UsersType. Every
        /// other spot type uses the event's current attendee count. An unknown sid gives 0.
        /// </summary>
        public long GetSpotShouldSignInJoinCount(long sid)
        {
            var spotModel = BusinessInterfaceVisitor.GetInterface<ISpotModel>();
            CLSpot spot = spotModel.GetModelByBusinessId(sid);
            var joinModel = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
            if (spot != null)
            {
                long shouldScanCount = 0;
                if (spot.SpotType == ScanSpotType.FaceToFace || spot.SpotType == ScanSpotType.Custom || spot.SpotType == ScanSpotType.Registration || spot.SpotType == ScanSpotType.None)
                {
                    //指定
                    if (spot.UsersType == SpotUsersType.Specified && spot.UsersList.Count > 0)
                    {
                        // Specified: only the listed attendees are expected, so a list of 12 gives
                        // 12.
                        shouldScanCount = spot.UsersList.Count;
                    }
                    //排除
                    else if (spot.UsersType == SpotUsersType.Exclude && spot.UsersList.Count > 0)
                    {
                        // Exclude: the event total minus the list size, so 300 attendees with 20
                        // excluded gives 280.
                        shouldScanCount = joinModel.GetCurrentEventJoinCount(spot.EventId) - spot.UsersList.Count;
                    }
                    //条件
                    else if (spot.UsersType == SpotUsersType.Condition && spot.Condition != null && !spot.Condition.IsEmpty)
                    {
                        // Condition: the spot's own filter is joined to the event filter, and the
                        // count comes from the attendee join model, not from scan logs.
                        List<FilterCondition> joinFilters = new List<FilterCondition>() {
                            FilterCondition.CreateFilterCondition(CLEventUserJoin.PropertyName.EventId,spot.EventId, FilterLogicType.And),
                            spot.Condition
                        };
                        shouldScanCount = joinModel.GetListCountByFilters(joinFilters);
                    }
                    //全部
                    else
                    {
                        // Reached for All, and also for Specified or Exclude with an empty list or
                        // Condition with a missing or empty filter; all of these fall back to
                        // every attendee in the event.
                        shouldScanCount = joinModel.GetCurrentEventJoinCount(spot.EventId);
                    }
                    return shouldScanCount;
                }
                else
                {
                    return joinModel.GetCurrentEventJoinCount(spot.EventId);
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Computes how many expected attendees have not yet scanned at spot sid, with the formula
        /// chosen by the spot's UsersType. An unknown sid, or Condition with a missing or empty
        /// filter, gives 0.
        /// </summary>
        public long GetSpotUnsignInJoinCount(long sid)
        {
            var spotModel = BusinessInterfaceVisitor.GetInterface<ISpotModel>();
            CLSpot spot = spotModel.GetModelByBusinessId(sid);
            if (spot != null)
            {
                FilterCondition condition = FilterCondition.CreateFilterCondition(CLScanLog.PropertyName.SpotId, sid);

                // All: the event attendee total minus the distinct attendees counted by
                // GetSpotSignInCount, so 300 attendees with 120 scanned gives 180.
                if (spot.UsersType == SpotUsersType.All)
                {
                    var joinModel = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
                    long joinTotal = joinModel.GetCurrentEventJoinCount(spot.EventId);
                    long joinSignInTotal = this.GetSpotSignInCount(spot.EventId, sid);
                    return joinTotal - joinSignInTotal;
                    
                }
                else
                {
                    // The Specified and Exclude branches both work from this single page of the
                    // spot's logs.
                    PagerDto<CLScanLog> pager = this.GetPagerByFilter(condition, Builtin.DefaultPageStartIndex, Builtin.DefaultMaxPageSize);
                    if (spot.UsersType == SpotUsersType.Specified)
                    {
                        if (spot.UsersList.Count > 0)
                        {
                            if(pager.Data != null && pager.Data.Any())
                            {
                                // Counts listed JoinIds that appear in no log on the page, so list
                                // {1,2,3} with two logs for JoinId 2 gives 2.
                                return spot.UsersList.Count(t => !(pager.Data.Select(l => l.JoinId).Contains(t)));
                            }
                            else
                            {
                                return spot.UsersList.Count;
                            }
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    else if (spot.UsersType == SpotUsersType.Exclude)
                    {
                        var joinModel = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
                        long joinTotal = joinModel.GetCurrentEventJoinCount(spot.EventId);
                        if (spot.UsersList.Count > 0)
                        {
                            long joinCount = joinTotal - spot.UsersList.Count;
                            if (pager.Data != null && pager.Data.Any())
                            {
                                // Exclude with a list: logs from excluded attendees are dropped,
                                // then distinct UUIds are subtracted. For example, 300 attendees,
                                // 20 excluded and 50 other UUIds scanned gives 230.
                                var logs = pager.Data.Where(t => !spot.UsersList.Contains(t.JoinId)).ToList();
                                return joinCount - logs.GroupBy(t => t.UUId).Count();
                            }
                            else
                            {
                                return joinCount;
                            }
                        }
                        else
                        {
                            if (pager.Data != null && pager.Data.Any())
                            {
                                // Exclude with an empty list: every distinct scanning UUId on the
                                // page is subtracted from the event total.
                                return joinTotal - pager.Data.GroupBy(t => t.UUId).Count();
                            }
                            return joinTotal;
                        }
                    }
                    else if (spot.UsersType == SpotUsersType.Condition && spot.Condition != null && !spot.Condition.IsEmpty)
                    {
                        var joinModel = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
                        List<FilterCondition> joinFilters = new List<FilterCondition>() {
                            FilterCondition.CreateFilterCondition(CLEventUserJoin.PropertyName.EventId,spot.EventId, FilterLogicType.And),
                            spot.Condition
                        };
                        // Total gives the full number of attendees matching the spot condition,
                        // while Data holds only the one page used for matching against logs.
                        var joinPager = joinModel.GetPagerByFilters(joinFilters, Builtin.DefaultPageStartIndex, Builtin.DefaultMaxPageSize);
                        if (joinPager != null && joinPager.Data != null && joinPager.Data.Any())
                        {
                            var logpager = this.GetPagerByFilter(condition, Builtin.DefaultPageStartIndex, Builtin.DefaultMaxPageSize);
                            // Subtracts the distinct UUIds of logs that match an attendee on that
                            // page. For example, Total 80 with 30 such UUIds gives 50; a missing
                            // log page subtracts 0.
                            return joinPager.Total - (logpager != null && logpager.Data != null ? logpager.Data.Where(t=>joinPager.Data.Any(j=>j.uuid == t.UUId)).GroupBy(t => t.UUId).Count() : 0);
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    return 0;
                }
            }
            return 0;
        }

        /// <summary>
        /// Removes the event's scan logs for the given attendee UUIds through a single
        /// DeleteByFilter call built from one compound condition.
        /// </summary>
        public void DeleteLogByJoins(long eventId, IList<string> uuids)
        {
            if (uuids != null && uuids.Count > 0)
            {
                FilterCondition f1 = FilterCondition.CreateFilterCondition(CLScanLog.PropertyName.EventId, eventId, FilterLogicType.And);
                foreach (string uuid in uuids)
                {
                    // Each UUId is added as an Or sub-condition under the event filter, so any
                    // listed attendee's logs in this event are deleted; an empty list deletes
                    // nothing.
                    f1.SubFilterConditions.Add(FilterCondition.CreateFilterCondition(CLScanLog.PropertyName.UUId, uuid, FilterLogicType.Or));
                }
                this.DeleteByFilter(f1);
            }
        }

		/// <summary>
		/// Passes the given log straight to the data access for deletion, with no lookup by LogGUID
		/// first.
		/// </summary>
		public void DeleteScanLog(CLScanLog log)
        {
            this.DataAccess.Delete(log);
        }

        public  IList<CLScanLog> GetNewLogs(long eventId, long spotId, long lastMaxLogId)
        {
            return null;
        }


        /// <summary>
        /// Like the UUId overload of GetSpotJoinScanCount, but scans recorded with any other
        /// SignInDirection are not counted.
        /// </summary>
        public  long GetSpotJoinScanCountHasDirection(long spotId, string uuid, SignInDirection direction)
        {
            List<FilterCondition> filters = new List<FilterCondition>();
            filters.Add(FilterCondition.CreateFilterCondition(CLScanLog.PropertyName.SpotId, spotId));
            filters.Add(FilterCondition.CreateFilterCondition(CLScanLog.PropertyName.UUId, uuid, FilterLogicType.And));
            filters.Add(FilterCondition.CreateFilterCondition(CLScanLog.PropertyName.Direction, direction, FilterLogicType.And));
            return this.GetListCountByFilters(filters);
        }



        public IList<CLScanLog> GetNewLogs(long eventId, long spotId, DateTime lastUpdateTime)
        {
            return null;
        }
    


        public IList<CLScanLog> GetWxSignInLogs(long eid, long sid, string guids)
        {
            return null;
        }


        public void SetWxSignInComplated(long eid, long sid, string guids)
        {
        }

        public  PagerDto<EventJoinScanSpotStatistics> GetSpotSignInCountInfo(long eid, long sid, string deviceCode = "", DateTime? startTime = default(DateTime?), DateTime? endTime = default(DateTime?))
        {
            return null;
        }

        public  DataPackage<CLScanLog> RefreshEventScanLogPackage(long eid)
        {
            return null;
        }

        public  PagerDto<CLScanLog> RefreshByPage(long eventId, int pageIndex, int pageSize)
        {
            return null;
        }

        /// <summary>
        /// Stores each log with NeedUpload false and saves the whole list in one AddOrUpdateBatch
        /// call; null or empty input writes nothing.
        /// </summary>
        public void UploadLogs(long eventId,IList<CLScanLog> logs)
        {
            if (logs != null && logs.Any())
            {
                foreach (var item in logs)
                {
                    item.NeedUpload = false;
                }
                this.DataAccess.AddOrUpdateBatch(logs);
            }
        }
    }
}
