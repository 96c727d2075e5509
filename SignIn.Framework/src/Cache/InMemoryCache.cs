/*
 * String-keyed object store in a Dictionary; every member locks the dictionary itself, so
 * concurrent calls run one at a time, and entries stay until Remove or Clear.
 */
using System.Collections.Generic;

namespace SignIn.Framework.Cache
{
    public class InMemoryCache : ICache
    {
        private readonly IDictionary<string, object> _caches = new Dictionary<string, object>();

        public void AddOrUpdate(string key, object value)
        {
            lock (_caches)
            {
                // The indexer adds or overwrites, so a repeated key keeps its last value.
                _caches[key] = value;
            }
        }

        public object GetValue(string key)
        {
            lock (_caches)
            {
                // A missing key and a key stored with null both return null; TryGetValue tells the
                // two apart.
                return _caches.ContainsKey(key) ? _caches[key] : null;
            }
        }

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

        public bool TryGetValue<T>(string key, out T value)
        {
            lock (_caches)
            {
                value = default(T);
                if (_caches.ContainsKey(key))
                {
                    try
                    {
                        // A failed cast is swallowed and reported as false with default(T): a
                        // boxed int read as long fails, and a stored null read as int throws and
                        // gives false, while read as string it succeeds.
                        value = (T)_caches[key];
                        return true;
                    }
                    catch
                    {
                    }
                }

                return false;
            }
        }

        public void Remove(string key)
        {
            lock (_caches)
            {
                if (_caches.ContainsKey(key))
                {
                    _caches.Remove(key);
                }
            }
        }

        public bool ContainsKey(string key)
        {
            lock (_caches)
            {
                return _caches.ContainsKey(key);
            }
        }

        public void Clear()
        {
            lock (_caches)
            {
                _caches.Clear();
            }
        }
    }
}
