/*
 * Base class for a version number that only a constructor or a subclass's SetVersion call can
 * change. The protected parameterless constructor starts the version at zero.
 */
namespace Common.Domain.CId.Watchlist
{
    /// <summary>Watchlist cloud object</summary>
    public class HubCloudObjectVersion
    {
        public HubCloudObjectVersion(long version)
        {
            Version = version;
        }

        protected HubCloudObjectVersion()
        {
        }

        public long Version { get; private set; }

        protected void SetVersion(long version)
        {
            Version = version;
        }
    }
}
