/*
 * Adds a key to the versioned cloud object base. The protected constructor leaves Version at zero,
 * so a subclass can set it later through SetVersion.
 */
namespace Common.Domain.CId.Watchlist
{
    /// <summary>Watchlist cloud object</summary>
    public class HubCloudObject : HubCloudObjectVersion
    {
        protected HubCloudObject(string key)
        {
            Key = key;
        }

        public HubCloudObject(string key, long version) : base(version)
        {
            Key = key;
        }

        /// <summary>The name of the watchlist</summary>
        public string Key { get; }
    }
}
