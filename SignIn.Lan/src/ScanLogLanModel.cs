/*
 * Implements the scan-log remote model by forwarding a few read calls to QDServiceHelper and
 * throwing LanModelNotSupportedException for uploads, deletions, incremental or paged fetches and
 * the Wx log members. The class holds no state, so its methods can be called in any order.
 * Responses are checked first for null and then for their success flag. A failure becomes a
 * SignInBaseException carrying the response message or a resource message. GetSpotSignInCount is
 * the exception: it falls back to 0 instead of throwing.
 */
using SignIn.Common;
using SignIn.Entity;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Helper.LanService;
using SignIn.Framework.Resource;
using SignIn.Remote.Interface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SignIn.Lan
{
    public class ScanLogLanModel : IScanLogRemoteModel, ISupportRefreshByPageModelBase<CLScanLog>
    {
        /// <summary>
        /// 查询门口签入的人员数量
        /// </summary>
        /// <returns></returns>
        public long GetSpotSignInCount(long eventId, long spotId)
        {
            // Only a null response is treated as missing; the success flag is not read, so data is
            // returned whenever a response object exists.
            var result = QDServiceHelper.GetSpotSignInCount(eventId, spotId);
            if (result != null) return result.data;
            return 0;
        }

        public IList<CLScanLog> RefreshEventScanLogs(long eventId)
        {
            // A null response and an unsuccessful one both throw, and only the latter carries the
            // server's message.
            var result = QDServiceHelper.GetScanLogList(eventId);

            if (result != null)
            {
                if (result.success)
                {
                    if (result.data != null && result.data.Any())
                    {
                        foreach (var log in result.data)
                        {
                            // Every returned log gets NeedUpload cleared; a null or empty list
                            // skips this loop.
                            log.NeedUpload = false;
                        }
                    }

                    // On success a null data list is returned unchanged rather than replaced with
                    // an empty list.
                    return result.data;
                }
                else
                {
                    throw new SignInBaseException(result.msg);
                }
            }
            else
            {
                throw new SignInBaseException(SR.GetResource("无效的返回数据！"));
            }
        }

        public IList<CLScanLog> GetEventAllScanLogs(long eventId)
        {
            // Same call as RefreshEventScanLogs, so it throws on a null or failed response too.
            return this.RefreshEventScanLogs(eventId);
        }

        public Dictionary<string, long> GetSpotStatus(long eventid, int scanCounting, long spotId, string deviceCode = "")
        {
            // The helper takes spotId before scanCounting, so the argument order differs from this
            // method's signature.
            return QDServiceHelper.GetStatis(eventid, spotId, scanCounting, deviceCode);
        }

        public void DeleteLogByJoins(long eventId, IList<string> uuids)
        {
            // This and the following members up to SetWxSignInComplated always throw
            // LanModelNotSupportedException.
            throw new LanModelNotSupportedException();
        }

        public void DeleteScanLog(CLScanLog log)
        {
            throw new LanModelNotSupportedException();
        }

        public IList<CLScanLog> GetNewLogs(long eventId, long spotId, long lastMaxLogId)
        {
            throw new LanModelNotSupportedException();
        }

        public IList<CLScanLog> GetNewLogs(long eventId, long spotId, DateTime lastUpdateTime)
        {
            throw new LanModelNotSupportedException();
        }

        public IList<CLScanLog> GetWxSignInLogs(long eid, long sid, string guids)
        {
            throw new LanModelNotSupportedException();
        }

        public void SetWxSignInComplated(long eid, long sid, string guids)
        {
            throw new LanModelNotSupportedException();
        }

        /// <summary>
        /// 获取统计信息（用于获取当前门口签入的总人数）
        /// </summary>
        public PagerDto<EventJoinScanSpotStatistics> GetSpotSignInCountInfo(long eid, long sid, string deviceCode = "", DateTime? startTime = null, DateTime? endTime = null)
        {
            var result = QDServiceHelper.GetSpotSignInCountInfo(eid, sid, deviceCode, startTime, endTime);
            if (result == null) throw new SignInBaseException(SR.GetResource("无效的返回数据！"));
            if (result.success == false) throw new SignInBaseException(result.msg);
            // The single statistics object is wrapped in a one-element array to fit the paged
            // return type; a null data field still yields one, null, element.
            return new PagerDto<EventJoinScanSpotStatistics>(new[] { result.data }, 1, 1, 1);
        }

        public DataPackage<CLScanLog> RefreshEventScanLogPackage(long eid)
        {
            // Package refresh, RefreshByPage and UploadLogs always throw, so paging through
            // ISupportRefreshByPageModelBase is not available here.
            throw new LanModelNotSupportedException();
        }

        public PagerDto<CLScanLog> RefreshByPage(long eventId, int pageIndex, int pageSize)
        {
            throw new LanModelNotSupportedException();
        }

        public void UploadLogs(long eventId, IList<CLScanLog> logs)
        {
            throw new LanModelNotSupportedException();
        }
    }
}
