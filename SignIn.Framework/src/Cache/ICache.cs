namespace SignIn.Framework.Cache
{
    /// <summary>
    /// 应用程序内存缓存
    /// </summary>
    public interface ICache
    {
        void AddOrUpdate(string key, object value);

        object GetValue(string key);

        bool TryGetValue(string key, out object value);

        /// <summary>
        /// Typed form of TryGetValue; how a stored value of another type is treated is up to the
        /// implementation.
        /// </summary>
        bool TryGetValue<T>(string key, out T value);

        void Remove(string key);

        bool ContainsKey(string key);

        void Clear();
    }
}
