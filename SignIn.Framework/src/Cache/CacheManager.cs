/*
 * Keeps arbitrary objects in memory under string keys behind ICache, so values last only as long
 * as this instance does. Every method takes a lock on the dictionary itself, so calls from
 * different threads run one at a time. A missing key gives null or false instead of an exception.
 */
using System.Collections.Generic;

namespace SignIn.Framework.Cache
{
    internal class CacheManager : ICache
    {
        /// <summary>
        /// This dictionary is also the lock object, so it must stay private. Keys are matched by
        /// the default ordinal, case-sensitive string comparison.
        /// </summary>
        private readonly IDictionary<string, object> _caches = new Dictionary<string, object>();
        /// <summary>
        /// 加入或是更新缓存
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void AddOrUpdate(string key, object value)
        {
            lock (_caches)
            {
                // The indexer inserts a new key or overwrites an existing one, so a duplicate key
                // replaces the old value instead of throwing.
                _caches[key] = value;
            }
        }

        /// <summary>
        /// 根据指定的键返回值
        /// </summary>
        /// <param name="key">键</param>
        /// <returns></returns>
        public object GetValue(string key)
        {
            lock (_caches)
            {
                // A missing key and a stored null both return null. Use TryGetValue to tell these
                // cases apart.
                return _caches.ContainsKey(key) ? _caches[key] : null;
            }
        }

        /// <summary>
        /// 尝试根据指定的键返回值
        /// </summary>
        /// <param name="key">健</param>
        /// <param name="value">如果存在，则返回对应的值，否则返回null</param>
        /// <returns>如果存在返回true，否则返回false</returns>
        public bool TryGetValue(string key, out object value)
        {
            lock (_caches)
            {
                value = null;
                if (_caches.ContainsKey(key))
                {
                    value = _caches[key];
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 尝试根据指定的键返回值
        /// </summary>
        /// <param name="key">健</param>
        /// <param name="value">如果存在，则返回对应的值，否则返回null</param>
        /// <returns>如果存在返回true，否则返回false</returns>
        /// <typeparam name="T">值的类型</typeparam>
        public bool TryGetValue<T>(string key, out T value)
        {
            lock (_caches)
            {
                // Setting the default first means the out value is assigned on every path.
                value = default(T);
                if (_caches.ContainsKey(key))
                {
                    try
                    {
                        // A type mismatch makes the cast throw, and the catch swallows it, so
                        // value stays default and the method returns false. For example, a boxed
                        // int 5 requested as string or long returns false.
                        value = (T)_caches[key];
                        return true;
                    }
                    catch { }
                }
                return false;
            }
        }

        /// <summary>
        /// 删除指定的key的缓存信息
        /// </summary>
        /// <param name="key">key</param>
        public void Remove(string key)
        {
            lock (_caches)
            {
                // Removing a key that is not present does nothing.
                if (_caches.ContainsKey(key))
                {
                    _caches.Remove(key);
                }
            }
        }
        /// <summary>
        /// 是否包含指定key的缓存
        /// </summary>
        /// <param name="key">key</param>
        /// <returns>如果包含返回true，否则返回false</returns>
        public bool ContainsKey(string key)
        {
            lock (_caches)
            {
                return _caches.ContainsKey(key);
            }
        }

        /// <summary>
        /// 清除所有的信息
        /// </summary>
        public void Clear()
        {
            lock (_caches)
            {
                _caches.Clear();
            }
        }
    }
}
