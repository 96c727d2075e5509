/*
 * Keeps each event's joins in ApplicationFramework.DefaultCache as a dictionary keyed by join
 * uuid, so join lists can be read and patched without reloading. The shared Default instance loads
 * the current event's joins on a BackgroundWorker. It applies saved and deleted joins to the
 * cached dictionary and records when each event's entry was last touched. A background thread
 * evicts entries untouched for three minutes unless they belong to the current event. Every change
 * to the cache or the timestamp table takes a lock on the instance, and the Caching flag gates the
 * read and patch methods.
 */
using SignIn.Common;
using SignIn.DataAccess.Abstraction;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using SignIn.Entity.JoinListView;
using SignIn.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.ComponentModel;

namespace SignIn.Core
{
    internal class EventJoinCacheManager
    {
        #region 属性


        /// <summary>
        /// An entry expires once more than three minutes pass since it was added or its key was
        /// last built. For example, an entry last touched 181 seconds ago is evicted on the next
        /// sweep.
        /// </summary>
        static readonly TimeSpan ExpireTime = new TimeSpan(0, 3, 0);

        /// <summary>
        /// Formats the DefaultCache key for each event: event 42 gives
        /// __$$_EventJoin_42_EventJoin_$$__.
        /// </summary>
        private const string DefaultKeyFormater = "__$$_EventJoin_{0}_EventJoin_$$__";

        private Thread _expireClearThread;

        private BackgroundWorker _loadWorker = new BackgroundWorker();

        /// <summary>
        /// Private, so the static Default field is the only instance. Constructing it starts the
        /// eviction thread as a background thread, which does not keep the process alive on exit.
        /// </summary>
        private EventJoinCacheManager()
        {
            _loadWorker.DoWork += _loadWorker_DoWork;
            _expireClearThread = new Thread(ClearExpireCache);
            _expireClearThread.IsBackground = true;
            _expireClearThread.Start();
        }

        private EventJoinModel _eventJoinModel = new EventJoinModel();

        /// <summary>
        /// Maps each cached event id to its last touch time. Eviction and Clear read it to know
        /// which DefaultCache keys this manager placed there.
        /// </summary>
        private IDictionary<long, DateTime> _cachedEventIds = new Dictionary<long, DateTime>();

        #endregion

        #region 方法

        private void ClearExpireCache()
        {
            while (true)
            {
                // TryEnter with a 100 ms timeout avoids stalling on a busy writer; the sweep just
                // tries again after the one-second sleep.
                if (Monitor.TryEnter(this, 100))
                {
                    try
                    {
                        // Keys are copied with ToList because entries are removed from the
                        // dictionary inside the loop.
                        foreach (long id in _cachedEventIds.Keys.ToList())
                        {
                            if (DateTime.Now - _cachedEventIds[id] > ExpireTime)
                            {
                                // The sweep never evicts the current event, however old its
                                // timestamp is.
                                if (ApplicationFramework.CurrentEvent == null || id != ApplicationFramework.CurrentEvent.EventId)
                                {
                                    // Building the key also refreshes the timestamp, which has no
                                    // effect here because the entry is removed right after.
                                    var key = GetEventJoinCacheKey(id);
                                    if (ApplicationFramework.DefaultCache.ContainsKey(key))
                                    {
                                        ApplicationFramework.DefaultCache.Remove(key);
                                    }
                                    _cachedEventIds.Remove(id);
                                }
                            }
                        }
                    }
                    finally
                    {
                        Monitor.Exit(this);
                    }
                }
                Thread.Sleep(1000);
            }
        }
        /// <summary>
        /// Runs on the worker thread. The argument must parse as a positive long, and an event
        /// already in the timestamp table is skipped so it is not loaded twice.
        /// </summary>
        private void _loadWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                long eventId = 0;
                if (e.Argument != null && !string.IsNullOrEmpty(e.Argument.ToString())
                    && long.TryParse(e.Argument.ToString(), out eventId) && eventId > 0)
                {
                    lock (this)
                    {
                        if (this._cachedEventIds.ContainsKey(eventId))
                        {
                            return;
                        }
                    }
                    System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
                    IList<CLEventUserJoin> joins = _eventJoinModel.InnerGetEventAllJoins(eventId, false);
                    sw.Stop();
                    //后台自动加载缓存基本上不可能失败
                    this.AddOrUpdateCache(eventId, joins);
                    ApplicationFramework.Caching = true;
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged. The worker then finishes normally and no cache entry is
                // added.
                Logger.Error(ex);
            }
        }

        #region 显式方法

        /// <summary>
        /// Besides formatting the key, this marks an already cached event as just used, so each
        /// read or patch through the manager extends its three-minute life. An uncached id is not
        /// added here.
        /// </summary>
        private String GetEventJoinCacheKey(long eventId)
        {
            lock (this)
            {
                if (this._cachedEventIds.ContainsKey(eventId))
                {
                    this._cachedEventIds[eventId] = DateTime.Now;
                }
            }

            return string.Format(DefaultKeyFormater, eventId);
        }

        /// <summary>
        /// Joins with a null or empty uuid are left out, and for duplicate uuids the first one
        /// wins. Joins with uuids a, a and empty give a one-entry dictionary holding the first a.
        /// </summary>
        private IDictionary<string, CLEventUserJoin> GetJoinsDic(IList<CLEventUserJoin> joins)
        {
            Dictionary<string, CLEventUserJoin> dic = new Dictionary<string, CLEventUserJoin>();
            if (joins != null)
            {
                foreach (CLEventUserJoin join in joins)
                {
                    if (!string.IsNullOrEmpty(join.uuid) && !dic.ContainsKey(join.uuid))
                    {
                        dic.Add(join.uuid, join);
                    }
                }
            }
            return dic;
        }

        private bool DisabledCache()
        {
            return ApplicationFramework.CurrentParameter.SystemSetting.DisabledCache;
        }

        /// <summary>
        /// Replaces any existing dictionary for the event and adds the event to the timestamp table
        /// if it is new. Does nothing when caching is disabled in the system settings.
        /// </summary>
        public void AddOrUpdateCache(long eventId, IList<CLEventUserJoin> joins)
        {
            if (DisabledCache())
            {
                return;
            }
            String key = this.GetEventJoinCacheKey(eventId);
            IDictionary<string, CLEventUserJoin> dic = this.GetJoinsDic(joins);
            lock (this)
            {
                ApplicationFramework.DefaultCache.AddOrUpdate(key, dic);
                if (!this._cachedEventIds.ContainsKey(eventId))
                {
                    this._cachedEventIds.Add(eventId, DateTime.Now);
                }
                ApplicationFramework.Caching = true;
            }
        }

        /// <summary>
        /// Starts a background load only for the current event, and only when its key is absent and
        /// the worker is idle. Calls for other events, or while a load is running, do nothing.
        /// </summary>
        public void StartCache(long eventId)
        {
            if (DisabledCache())
            {
                return;
            }
            String key = this.GetEventJoinCacheKey(eventId);
            if (!DisabledCache() && !ApplicationFramework.DefaultCache.ContainsKey(key)
                && ApplicationFramework.CurrentEvent != null && ApplicationFramework.CurrentEvent.EventId == eventId && !this._loadWorker.IsBusy)
            {
                this._loadWorker.RunWorkerAsync(eventId);
            }
        }

        public void Clear()
        {
            if (this.DisabledCache())
            {
                return;
            }
            // Removes only the keys this manager recorded, then resets Caching so the read and
            // patch methods return early until something is cached again.
            lock (this)
            {
                if (this._cachedEventIds.Any())
                {
                    foreach (var eventId in this._cachedEventIds.Keys.ToList())
                    {
                        String key = GetEventJoinCacheKey(eventId);
                        ApplicationFramework.DefaultCache.Remove(key);
                    }
                    this._cachedEventIds.Clear();
                    ApplicationFramework.Caching = false;
                }
            }
        }

        /// <summary>
        /// All joins are taken to belong to the first join's event. Deleted joins are removed by
        /// uuid and the rest are inserted or replaced. If that event has no dictionary yet,
        /// AddOrUpdateCache stores these joins alone as its entry.
        /// </summary>
        public void RefreshJoins(IList<CLEventUserJoin> joins)
        {
            if (!ApplicationFramework.Caching)
            {
                return;
            }
            if (joins != null && joins.Any())
            {
                var eventId = joins[0].EventId;
                String key = this.GetEventJoinCacheKey(eventId);
                lock (this)
                {
                    IDictionary<string, CLEventUserJoin> dic;
                    if (ApplicationFramework.DefaultCache.TryGetValue<IDictionary<string, CLEventUserJoin>>(key, out dic)
                        && dic != null)
                    {
                        foreach (CLEventUserJoin join in joins)
                        {
                            if (join.IsDeleted)
                            {
                                dic.Remove(join.uuid);
                            }
                            else
                            {
                                dic[join.uuid] = join;
                            }
                        }
                    }
                    else
                    {
                        this.AddOrUpdateCache(eventId, joins);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the given joins by uuid from the first join's event. Nothing happens when that
        /// event is not cached.
        /// </summary>
        public void DeleteJoins(IList<CLEventUserJoin> joins)
        {
            if (!ApplicationFramework.Caching)
            {
                return;
            }
            if (joins != null && joins.Any())
            {
                var eventId = joins[0].EventId;
                String key = this.GetEventJoinCacheKey(eventId);
                lock (this)
                {
                    IDictionary<string, CLEventUserJoin> dic;
                    if (ApplicationFramework.DefaultCache.TryGetValue<IDictionary<string, CLEventUserJoin>>(key, out dic)
                        && dic != null)
                    {
                        foreach (CLEventUserJoin join in joins)
                        {
                            if (dic.ContainsKey(join.uuid))
                            {
                                dic.Remove(join.uuid);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when Caching is off or the event has no entry. Otherwise it returns a new
        /// list, so callers can change the list without touching the cache, but the join objects
        /// themselves are shared.
        /// </summary>
        public Boolean TryGetEventAllJoins(long eventId, out IList<CLEventUserJoin> joins)
        {
            joins = null;
            if (!ApplicationFramework.Caching)
            {
                return false;
            }
            lock (this)
            {
                String key = GetEventJoinCacheKey(eventId);
                IDictionary<string, CLEventUserJoin> dic;
                if (ApplicationFramework.DefaultCache.TryGetValue<IDictionary<string, CLEventUserJoin>>(key, out dic)
                    && dic != null)
                {
                    joins = dic.Values.ToList();
                    return true;
                }
                return false;
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Created when the type is first used, which also starts the eviction thread.
        /// </summary>
        public static readonly EventJoinCacheManager Default = new EventJoinCacheManager();
    }
}
