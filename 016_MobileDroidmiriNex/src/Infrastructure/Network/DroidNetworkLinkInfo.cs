/*
 * Immutable holder for the interface name taken from a network's link properties.
 */
namespace Mobile.Droid.miriNex.Infrastructure.Network
{
    public class DroidNetworkLinkInfo
    {
        public DroidNetworkLinkInfo(string interfaceName)
        {
            InterfaceName = interfaceName;
        }

        public string InterfaceName { get; }
    }
}
