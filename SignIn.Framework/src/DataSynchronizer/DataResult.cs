/*
 * Holds the outcome of one sync request: a success flag, the last exception, start and end times,
 * and the processed records grouped in a dictionary keyed by entity Type. Each typed list property
 * looks up its static Type key and casts with as. It returns null when the key is absent or when
 * the stored IList is not the matching generic list type. Callers fill SuccessedDatas directly:
 * its setter is private, but the dictionary itself is mutable.
 */
using SignIn.Entity;
using SignIn.Entity.JoinModifyLogs;
using System;
using System.Collections;
using System.Collections.Generic;

namespace SignIn.Framework.DataSynchronizer
{
    /// <summary>
    /// 表示同步数据请求的结果
    /// </summary>
    public class DataResult
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public DataResult()
        {
            // The dictionary is created here, so SuccessedDatas is never null after construction.
            // StartTime is stamped with local time at creation, while EndTime keeps its default
            // until a caller sets it.
            SuccessedDatas = new Dictionary<Type, IList>();
            StartTime = DateTime.Now;
        }

        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsSuccessed { get; set; }

        /// <summary>
        /// 最后的错误
        /// </summary>
        public Exception LastError { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        /// <summary>
        /// 成功处理的数据
        /// </summary>
        public IDictionary<Type, IList> SuccessedDatas { get; private set; }

        /// <summary>
        /// These cached Type values are the SuccessedDatas keys; a list stored under one of them is
        /// read back by the matching property below.
        /// </summary>
        private static readonly Type JoinType = typeof(CLEventUserJoin);

        private static readonly Type ScanLogType = typeof(CLScanLog);

        private static readonly Type PrintCardLogType = typeof(PrintCardLog);

        private static readonly Type JoinContactType = typeof(CLJoinContact);

        private static readonly Type JoinModifyLogType = typeof(JoinModifyLog);

		private static readonly Type JoinOfflinePayLogType = typeof(JoinOfflinePayLog);

        public IList<CLEventUserJoin> Joins
        {
            get
            {
                // ContainsKey guards the indexer, which would throw for a missing key. The as cast
                // yields null instead of throwing if, for example, a non-generic ArrayList was
                // stored under JoinType.
                return (SuccessedDatas.ContainsKey(JoinType) ? SuccessedDatas[JoinType] : null) as IList<CLEventUserJoin>;
            }
        }

        public IList<JoinModifyLog> JoinModifyLogs
        {
            get
            {
                return (SuccessedDatas.ContainsKey(JoinModifyLogType) ? SuccessedDatas[JoinModifyLogType] : null) as IList<JoinModifyLog>;
            }
        }

        public IList<CLScanLog> ScanLogs
        {
            get
            {
                return (SuccessedDatas.ContainsKey(ScanLogType) ? SuccessedDatas[ScanLogType] : null) as IList<CLScanLog>;
            }
        }

        /// <summary>
        /// 打印卡片日志集合
        /// </summary>
        public IList<PrintCardLog> PrintCardLogs
        {
            get
            {
                return (SuccessedDatas.ContainsKey(PrintCardLogType) ? SuccessedDatas[PrintCardLogType] : null) as IList<PrintCardLog>;
            }
        }

        public IList<CLJoinContact> JoinContacts
        {
            get
            {
                return (SuccessedDatas.ContainsKey(JoinContactType) ? SuccessedDatas[JoinContactType] : null) as IList<CLJoinContact>;
            }
        }

        public IList<JoinOfflinePayLog> JoinOfflinePayLogs
        {
            get
            {
                return (SuccessedDatas.ContainsKey(JoinOfflinePayLogType) ? SuccessedDatas[JoinOfflinePayLogType] : null) as IList<JoinOfflinePayLog>;
            }
        }
    }
}
