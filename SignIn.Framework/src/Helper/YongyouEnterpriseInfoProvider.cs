/*
 * Caches lookups made through YongyouApiHelper in one shared instance, DefaultProvider, with one
 * dictionary for name searches and one for ticket lookups. Each dictionary has its own
 * ReaderWriterLock. A lookup returns a cached entry if one exists; otherwise it calls the API
 * while still inside the reader scope and stores the result inside a nested writer scope on the
 * same lock. Only successful search replies and non-null ticket replies are stored, and entries
 * are never removed.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using SignIn.Entity.Yongyou;
using SignIn.Framework.BusinessResourceLock;

namespace SignIn.Framework.Helper
{
    public class YongyouEnterpriseInfoProvider
    {
        #region Data Members

        /// <summary>
        /// Keyed by the exact name string with the default case-sensitive comparer; the value is
        /// the response's Data part, not the whole response.
        /// </summary>
        private readonly Dictionary<string, EnterpriseApiResponseData> _cachedEnterprises = new Dictionary<string, EnterpriseApiResponseData>();
        /// <summary>
        /// Keyed by the ticket id with its spaces removed.
        /// </summary>
        private readonly Dictionary<string, EnterpriseTicketInfo> _cachedTickets = new Dictionary<string, EnterpriseTicketInfo>();

        private readonly ReaderWriterLock _enterpriseLocker;
        private readonly ReaderWriterLock _ticketLocker;

        #endregion

        /// <summary>
        /// The private constructor makes this the only instance, so every caller shares both
        /// caches.
        /// </summary>
        public static readonly YongyouEnterpriseInfoProvider DefaultProvider = new YongyouEnterpriseInfoProvider();
        #region Constructor

        private YongyouEnterpriseInfoProvider()
        {
            this._enterpriseLocker = new ReaderWriterLock();
            this._ticketLocker = new ReaderWriterLock();
        }

        #endregion

        #region Method Members

        /// <summary>
        /// 用企业名称查询企业信息，取得纳税人识别号。
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public List<EnterpriseInfo> Search(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            using (new ReaderLockScope(_enterpriseLocker, Timeout.Infinite))
            {
                

                if (_cachedEnterprises.ContainsKey(name))
                {
                    return _cachedEnterprises[name].Items;
                }

                // The API call happens outside the writer scope, so two threads missing on the
                // same name can both call it; the indexer assignment then overwrites rather than
                // throwing on the duplicate key.
                EnterpriseApiResponse response = YongyouApiHelper.SearchEnterpriseInfos(name);

                // Null or unsuccessful responses are not stored, so the next Search for that name
                // calls the API again.
                if (response != null && response.IsSuccessed)
                {
                    using (new WriterLockFromReaderLockScope(_enterpriseLocker, Timeout.Infinite))
                    {
                        _cachedEnterprises[name] = response.Data;
                    }

                    return _cachedEnterprises[name].Items;
                }
                return null;
            }
        }

        /// <summary>
        /// 根据企业纳税人识别号查询开票状态
        /// </summary>
        /// <param name="ticketId"></param>
        /// <returns></returns>
        public EnterpriseTicketInfo GetEnterpriseTicketInfo(string ticketId)
        {
            if (string.IsNullOrEmpty(ticketId))
            {
                return null;
            }
            // Spaces are stripped for the cache key, e.g. "91 A" and "91A" share one entry; an
            // all-space id ends up empty and returns null below.
            var id = ticketId.Replace(" ", "");
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }
            using (new ReaderLockScope(_ticketLocker, Timeout.Infinite))
            {
                if (_cachedTickets.ContainsKey(id))
                {
                    return _cachedTickets[id];
                }

                var ei = YongyouApiHelper.GetEnterpriseTicketById(ticketId);

                // A null reply is not stored, so a failed lookup is retried on the next call.
                if (ei != null)
                {
                    using (new WriterLockFromReaderLockScope(_ticketLocker, Timeout.Infinite))
                    {
                        _cachedTickets[id] = ei;
                    }
                }
                return ei;
            }
        }

        #endregion
    }
}
