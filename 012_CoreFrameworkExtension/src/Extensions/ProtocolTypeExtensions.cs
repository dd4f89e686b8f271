/*
 * Maps the framework's ProtocolType enum onto System.Net.Sockets.ProtocolType one named member at
 * a time. Every listed member returns the system member of the same name, and any other value
 * throws.
 */
using System;
using SystemType = System.Net.Sockets.ProtocolType;

namespace Core.Framework.Extension.Extensions {
    using Framework = Core.Framework.Extension.Sockets;

    public static class ProtocolTypeExtensions {
        /// <summary>
        /// The mapping goes by member name, not numeric value, so the two enums may number their
        /// members differently without changing the result.
        /// </summary>
        public static SystemType ToSystemType(this Framework.ProtocolType protocolType) {
            // Each case returns directly, so control reaches the throw below only when no case
            // matched.
            switch (protocolType) {
                // Unknown maps to the system Unknown member rather than being rejected.
                case Framework.ProtocolType.Unknown:
                    return SystemType.Unknown;
                // In System.Net.Sockets.ProtocolType, IP shares the value 0 with
                // IPv6HopByHopOptions, so the returned value compares equal to both.
                case Framework.ProtocolType.IP:
                    return SystemType.IP;
                case Framework.ProtocolType.Icmp:
                    return SystemType.Icmp;
                case Framework.ProtocolType.Igmp:
                    return SystemType.Igmp;
                case Framework.ProtocolType.Ggp:
                    return SystemType.Ggp;
                case Framework.ProtocolType.IPv4:
                    return SystemType.IPv4;
                case Framework.ProtocolType.Tcp:
                    return SystemType.Tcp;
                case Framework.ProtocolType.Pup:
                    return SystemType.Pup;
                case Framework.ProtocolType.Udp:
                    return SystemType.Udp;
                case Framework.ProtocolType.Idp:
                    return SystemType.Idp;
                case Framework.ProtocolType.IPv6:
                    return SystemType.IPv6;
                case Framework.ProtocolType.IcmpV6:
                    return SystemType.IcmpV6;
                case Framework.ProtocolType.IPv6NoNextHeader:
                    return SystemType.IPv6NoNextHeader;
                case Framework.ProtocolType.IPv6DestinationOptions:
                    return SystemType.IPv6DestinationOptions;
                case Framework.ProtocolType.ND:
                    return SystemType.ND;
                case Framework.ProtocolType.Raw:
                    return SystemType.Raw;
                case Framework.ProtocolType.Ipx:
                    return SystemType.Ipx;
                case Framework.ProtocolType.Spx:
                    return SystemType.Spx;
                case Framework.ProtocolType.SpxII:
                    return SystemType.SpxII;
                case Framework.ProtocolType.IPv6RoutingHeader:
                    return SystemType.IPv6RoutingHeader;
                case Framework.ProtocolType.IPv6FragmentHeader:
                    return SystemType.IPv6FragmentHeader;
                case Framework.ProtocolType.IPSecEncapsulatingSecurityPayload:
                    return SystemType.IPSecEncapsulatingSecurityPayload;
                case Framework.ProtocolType.IPSecAuthenticationHeader:
                    return SystemType.IPSecAuthenticationHeader;
            }
            
            // Any value without a case, such as an integer cast to the enum, ends here and throws
            // ArgumentOutOfRangeException carrying that value.
            throw new ArgumentOutOfRangeException(nameof(protocolType), protocolType, null);
        }
    }
}
