/*
 * Immutable entry for one network, keyed by its handle; the link info and the capabilities may
 * each be null until they are known.
 */
namespace Mobile.Droid.miriNex.Infrastructure.Network
{
    public class DroidNetworkInfo
    {
        public DroidNetworkInfo(long networkHandle, DroidNetworkLinkInfo linkInfo, DroidNetworkCapabilitiesInfo capabilities)
        {
            NetworkHandle = networkHandle;
            Capabilities = capabilities;
            LinkInfo = linkInfo;
        }

        public long NetworkHandle { get; }

        public DroidNetworkLinkInfo LinkInfo { get; }

        public DroidNetworkCapabilitiesInfo Capabilities { get; }
    }
}
