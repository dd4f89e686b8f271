namespace Core.Framework.Extension.Extensions
{
    using global::System;
    using global::System.Net.Sockets;

    public static class AddressFamilyExtensions
    {
        /// <summary> Converts a value to a system type. </summary>
        ///
        /// <param name="addressFamily">  The addressFamily to convert. </param>
        ///
        /// <returns> The given data converted to a AddressFamily. </returns>
        public static AddressFamily ToSystemType(this Framework.Extension.Sockets.AddressFamily addressFamily)
        {
            // Each case pairs a domain member with the system member of the same name, so the
            // mapping holds even if the two enums give their members different numbers.
            switch (addressFamily)
            {
                case Framework.Extension.Sockets.AddressFamily.Unknown: return AddressFamily.Unknown;
                case Framework.Extension.Sockets.AddressFamily.Unspecified: return AddressFamily.Unspecified;
                case Framework.Extension.Sockets.AddressFamily.Unix: return AddressFamily.Unix;
                // InterNetwork and InterNetworkV6 are the IPv4 and IPv6 families used by ordinary
                // socket code. The other families are carried over as well, so every listed name
                // survives the conversion.
                case Framework.Extension.Sockets.AddressFamily.InterNetwork: return AddressFamily.InterNetwork;
                case Framework.Extension.Sockets.AddressFamily.ImpLink: return AddressFamily.ImpLink;
                case Framework.Extension.Sockets.AddressFamily.Pup: return AddressFamily.Pup;
                case Framework.Extension.Sockets.AddressFamily.Chaos: return AddressFamily.Chaos;
                case Framework.Extension.Sockets.AddressFamily.Ipx: return AddressFamily.Ipx;
                case Framework.Extension.Sockets.AddressFamily.Iso: return AddressFamily.Iso;
                case Framework.Extension.Sockets.AddressFamily.Ecma: return AddressFamily.Ecma;
                case Framework.Extension.Sockets.AddressFamily.DataKit: return AddressFamily.DataKit;
                case Framework.Extension.Sockets.AddressFamily.Ccitt: return AddressFamily.Ccitt;
                case Framework.Extension.Sockets.AddressFamily.Sna: return AddressFamily.Sna;
                case Framework.Extension.Sockets.AddressFamily.DecNet: return AddressFamily.DecNet;
                case Framework.Extension.Sockets.AddressFamily.DataLink: return AddressFamily.DataLink;
                case Framework.Extension.Sockets.AddressFamily.Lat: return AddressFamily.Lat;
                case Framework.Extension.Sockets.AddressFamily.HyperChannel: return AddressFamily.HyperChannel;
                case Framework.Extension.Sockets.AddressFamily.AppleTalk: return AddressFamily.AppleTalk;
                case Framework.Extension.Sockets.AddressFamily.NetBios: return AddressFamily.NetBios;
                case Framework.Extension.Sockets.AddressFamily.VoiceView: return AddressFamily.VoiceView;
                case Framework.Extension.Sockets.AddressFamily.FireFox: return AddressFamily.FireFox;
                case Framework.Extension.Sockets.AddressFamily.Banyan: return AddressFamily.Banyan;
                case Framework.Extension.Sockets.AddressFamily.Atm: return AddressFamily.Atm;
                case Framework.Extension.Sockets.AddressFamily.InterNetworkV6: return AddressFamily.InterNetworkV6;
                case Framework.Extension.Sockets.AddressFamily.Cluster: return AddressFamily.Cluster;
                case Framework.Extension.Sockets.AddressFamily.Ieee12844: return AddressFamily.Ieee12844;
                case Framework.Extension.Sockets.AddressFamily.Irda: return AddressFamily.Irda;
                case Framework.Extension.Sockets.AddressFamily.NetworkDesigners: return AddressFamily.NetworkDesigners;
                // Max is mapped like any other member, so it passes through as a value and is not
                // used as a bound.
                case Framework.Extension.Sockets.AddressFamily.Max: return AddressFamily.Max;
                // A domain value that matches none of the 29 cases, such as an integer cast to the
                // enum, throws ArgumentOutOfRangeException, and the exception carries the
                // offending value.
                default: throw new ArgumentOutOfRangeException(nameof(addressFamily), addressFamily, null);
            }
        }

        /// <summary> Converts a value to a domain type. </summary>
        ///
        /// <param name="addressFamily">  The addressFamily to convert. </param>
        ///
        /// <returns> The given data converted to a AddressFamily. </returns>
        public static Framework.Extension.Sockets.AddressFamily ToDomain(this AddressFamily addressFamily)
        {
            // The switch compares numeric values. A system member that shares its number with a
            // listed one, such as Osi with Iso or NS with Ipx, therefore takes that listed case.
            switch (addressFamily)
            {
                // Unknown and Unspecified are separate system members and stay separate here, so
                // neither collapses into the other.
                case AddressFamily.Unknown: return Framework.Extension.Sockets.AddressFamily.Unknown;
                case AddressFamily.Unspecified: return Framework.Extension.Sockets.AddressFamily.Unspecified;
                case AddressFamily.Unix: return Framework.Extension.Sockets.AddressFamily.Unix;
                case AddressFamily.InterNetwork: return Framework.Extension.Sockets.AddressFamily.InterNetwork;
                case AddressFamily.ImpLink: return Framework.Extension.Sockets.AddressFamily.ImpLink;
                case AddressFamily.Pup: return Framework.Extension.Sockets.AddressFamily.Pup;
                case AddressFamily.Chaos: return Framework.Extension.Sockets.AddressFamily.Chaos;
                case AddressFamily.Ipx: return Framework.Extension.Sockets.AddressFamily.Ipx;
                case AddressFamily.Iso: return Framework.Extension.Sockets.AddressFamily.Iso;
                case AddressFamily.Ecma: return Framework.Extension.Sockets.AddressFamily.Ecma;
                case AddressFamily.DataKit: return Framework.Extension.Sockets.AddressFamily.DataKit;
                case AddressFamily.Ccitt: return Framework.Extension.Sockets.AddressFamily.Ccitt;
                case AddressFamily.Sna: return Framework.Extension.Sockets.AddressFamily.Sna;
                case AddressFamily.DecNet: return Framework.Extension.Sockets.AddressFamily.DecNet;
                case AddressFamily.DataLink: return Framework.Extension.Sockets.AddressFamily.DataLink;
                case AddressFamily.Lat: return Framework.Extension.Sockets.AddressFamily.Lat;
                case AddressFamily.HyperChannel: return Framework.Extension.Sockets.AddressFamily.HyperChannel;
                case AddressFamily.AppleTalk: return Framework.Extension.Sockets.AddressFamily.AppleTalk;
                case AddressFamily.NetBios: return Framework.Extension.Sockets.AddressFamily.NetBios;
                case AddressFamily.VoiceView: return Framework.Extension.Sockets.AddressFamily.VoiceView;
                case AddressFamily.FireFox: return Framework.Extension.Sockets.AddressFamily.FireFox;
                case AddressFamily.Banyan: return Framework.Extension.Sockets.AddressFamily.Banyan;
                case AddressFamily.Atm: return Framework.Extension.Sockets.AddressFamily.Atm;
                case AddressFamily.InterNetworkV6: return Framework.Extension.Sockets.AddressFamily.InterNetworkV6;
                case AddressFamily.Cluster: return Framework.Extension.Sockets.AddressFamily.Cluster;
                case AddressFamily.Ieee12844: return Framework.Extension.Sockets.AddressFamily.Ieee12844;
                case AddressFamily.Irda: return Framework.Extension.Sockets.AddressFamily.Irda;
                case AddressFamily.NetworkDesigners: return Framework.Extension.Sockets.AddressFamily.NetworkDesigners;
                case AddressFamily.Max: return Framework.Extension.Sockets.AddressFamily.Max;
                // System members not named above, including any further ones the platform enum
                // defines, throw ArgumentOutOfRangeException instead of mapping to a default
                // domain value.
                default: throw new ArgumentOutOfRangeException(nameof(addressFamily), addressFamily, null);
            }
        }
    }
}
