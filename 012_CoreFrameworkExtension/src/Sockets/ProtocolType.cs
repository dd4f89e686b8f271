namespace Core.Framework.Extension.Sockets
{
	/// <summary>
	/// This library's own protocol type, mapped member by member to System.Net.Sockets.ProtocolType
	/// (see ProtocolTypeExtensions); the numbers follow the system enum.
	/// </summary>
	public enum ProtocolType
	{
		Unknown = -1,
		IP = 0,
		Icmp = 1,
		Igmp = 2,
		Ggp = 3,
		IPv4 = 4,
		Tcp = 6,
		Pup = 12,
		Udp = 17,
		Idp = 22,
		IPv6 = 41,
		IPv6RoutingHeader = 43,
		IPv6FragmentHeader = 44,
		IPSecEncapsulatingSecurityPayload = 50,
		IPSecAuthenticationHeader = 51,
		IcmpV6 = 58,
		IPv6NoNextHeader = 59,
		IPv6DestinationOptions = 60,
		ND = 77,
		Raw = 255,
		Ipx = 1000,
		Spx = 1256,
		SpxII = 1257,
	}
}
