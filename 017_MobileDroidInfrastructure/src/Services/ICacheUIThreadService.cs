namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// Key-value store used from the UI thread only; entries stay until the service goes.
    /// </summary>
    public interface ICacheUIThreadService<TKey, TValue>
    {
        bool TryGetValue(TKey key, out TValue value);

        /// <summary>
        /// Stores the value under the key, replacing one stored before.
        /// </summary>
        void Add(TKey key, TValue value);
    }
}
