/*
 * Converts a ProxyConfigurationWithFixInfo to and from its persisted memento form, copying each
 * proxy and each proxy environment field by field. ToMemento and FromMemento mirror each other.
 * The main proxy list is always mapped. The FIX proxy list is mapped only when present, and
 * otherwise stays null in both directions.
 */
using Common.Domain.Connection;
using Common.Domain.Persistence;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Extensions
{
	public static class ProxyConfigurationExtensions
	{
		/// <summary>
		/// Mirror of CreateEnvironmentMemento. It passes type, name, range start and range end to
		/// the ProxyEnvironment constructor in that order.
		/// </summary>
		private static ProxyEnvironment CreateEnvironmentFromMemento(ProxyEnvironmentMemento memento)
		{
			return new ProxyEnvironment(memento.EnvironmentType, memento.EnvironmentName, memento.RangeStart, memento.RangeEnd);
		}

		/// <summary>
		/// The null-conditional keeps a missing FIX list as null, not as an empty array, so
		/// FromMemento gets back the same null.
		/// </summary>
		public static ProxyConfigurationMemento ToMemento(this ProxyConfigurationWithFixInfo configuration)
		{
			return new ProxyConfigurationMemento
			{
				GenerationTime = configuration.GenerationTime,
				Proxies = configuration.ProxyInfos.SelectArray(CreateProxyInfoMemento),
				FixProxies = configuration.FixProxyInfos?.SelectArray(CreateProxyInfoMemento)
			};
		}

		/// <summary>
		/// IPAddress is stored as ServerIpAddress, which is where CreateServerProxyInfoFromMemento
		/// reads it back.
		/// </summary>
		private static ServerProxyInfoMemento CreateProxyInfoMemento(ProxyInfo proxyInfo)
		{
			return new ServerProxyInfoMemento
			{
				ProxyToServerLatency = proxyInfo.ProxyToServerLatency,
				UserToProxyLatency = proxyInfo.UserToProxyLatency,
				FriendlyName = proxyInfo.FriendlyName,
				HostName = proxyInfo.HostName,
				ServerIpAddress = proxyInfo.IPAddress,
				ProxyEnvironments = proxyInfo.ProxyEnvironments.SelectArray(CreateEnvironmentMemento),
			};
		}

		private static ProxyEnvironmentMemento CreateEnvironmentMemento(ProxyEnvironment proxyEnvironment)
		{
			return new ProxyEnvironmentMemento
			{
				RangeStart = proxyEnvironment.RangeStart,
				EnvironmentName = proxyEnvironment.EnvironmentName,
				RangeEnd = proxyEnvironment.RangeEnd,
				EnvironmentType = proxyEnvironment.EnvironmentType
			};
		}

		/// <summary>
		/// FixProxies may be null and then stays null. Proxies is mapped without a null check.
		/// </summary>
		public static ProxyConfigurationWithFixInfo FromMemento(this ProxyConfigurationMemento memento)
		{
			var proxyInfos = memento.Proxies.SelectArray(CreateServerProxyInfoFromMemento);
			var fixProxyInfos = memento.FixProxies?.SelectArray(CreateServerProxyInfoFromMemento);
			return new ProxyConfigurationWithFixInfo(memento.GenerationTime, proxyInfos, fixProxyInfos);
		}

		/// <summary>
		/// Constructor order: IP address, user-to-proxy latency, proxy-to-server latency, friendly
		/// name, host name, environments.
		/// </summary>
		public static ProxyInfo CreateServerProxyInfoFromMemento(ServerProxyInfoMemento memento)
		{
			var proxyEnvironments = memento.ProxyEnvironments.SelectArray(CreateEnvironmentFromMemento);
			return new ProxyInfo(memento.ServerIpAddress, memento.UserToProxyLatency, memento.ProxyToServerLatency, memento.FriendlyName, memento.HostName, proxyEnvironments);
		}
	}
}
