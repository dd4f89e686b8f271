/*
 * Keeps the latest proxy and server latencies and clamps them so that, once both are known, the
 * proxy latency never exceeds the server latency. Either value may be null.
 */
using System;
using Common.Container.Helpers.Attributes;
using Common.Domain.Connection;
using Core.Container.Attributes;
using Core.Container.Lifetime;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Connection.Ping
{
	[Export(InstanceKind.PerDependency, typeof(ILatencyAggregatorService))]
	public class LatencyAggregatorService :  ILatencyAggregatorService
	{
		public double? ProxyLatency { get; private set; }
		public double? ServerLatency { get; private set; }

		public void PushProxyLatency(double? proxyLatency)
		{
			ProxyLatency = proxyLatency;
			if (ServerLatency.HasValue && ProxyLatency.HasValue)
			{
				// Raising the server value keeps proxy <= server. For example, with server 30 and
				// proxy 50 pushed, server becomes 50.
				ServerLatency = Math.Max(ProxyLatency.Value, ServerLatency.Value);
			}
		}

		public void PushServerLatency(double? serverLatency)
		{
			ServerLatency = serverLatency;
			if (ServerLatency.HasValue && ProxyLatency.HasValue)
			{
				// Lowering the proxy value keeps the same ordering. For example, with proxy 50 and
				// server 30 pushed, proxy becomes 30.
				ProxyLatency = Math.Min(ProxyLatency.Value, ServerLatency.Value);
			}
		}
	}
}
