/*
 * Turns market ping traffic into a timeout signal. A sent ping starts the timer. A received ping
 * stops it and forwards the measured time. A change in the ping service's readiness also stops it.
 * If the timer elapses first, it stops itself and raises PingTimeout. Dispose must be called to
 * detach from the ping service and release the timer.
 */
using System;
using Common.Container.Helpers.Attributes;
using Common.Domain.Connection;
using Core.Container.Attributes;
using Core.Container.Lifetime;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Common.Infrastructure.Connection.Ping
{
	[Export(InstanceKind.PerDependency, typeof(IMarketDataConnectionPingTimeoutMonitor))]
	public class MarketDataConnectionPingTimeoutMonitor : IMarketDataConnectionPingTimeoutMonitor
	{
		public event Action PingTimeout;
		public event Action<TimeSpan> PingReceived;

		private readonly IMarketPingService _pingService;
		private readonly IPowerConsumingMainThreadTimer _timeoutTimer;

		public MarketDataConnectionPingTimeoutMonitor(IPowerConsumingMainThreadTimerFactory timerFactory, IMarketPingService pingService, TimeSpan timeout)
		{
			_pingService = pingService;
			// The factory is given OnTimeoutElapsed as the callback, which is why Dispose detaches
			// it from Tick.
			_timeoutTimer = timerFactory.Create(OnTimeoutElapsed, timeout);

			_pingService.PingReceived += OnPingReceived;
			_pingService.PingSent += OnPingSent;
			_pingService.IsReadyChanged += OnPingServiceIsReadyChanged;
		}

		public void Dispose()
		{
			_pingService.IsReadyChanged -= OnPingServiceIsReadyChanged;
			_pingService.PingReceived -= OnPingReceived;
			_pingService.PingSent -= OnPingSent;
			_timeoutTimer.Tick -= OnTimeoutElapsed;
			_timeoutTimer.Dispose();
		}

		private void OnPingServiceIsReadyChanged()
		{
			// Cancels any pending timeout so a ping sent before a readiness change cannot time out
			// afterwards.
			_timeoutTimer.Stop();
		}

		private void OnPingSent()
		{
			_timeoutTimer.Start();
		}

		private void OnTimeoutElapsed()
		{
			// Stopping first means one started wait raises PingTimeout at most once.
			_timeoutTimer.Stop();
			PingTimeout.Raise();
		}

		private void OnPingReceived(TimeSpan pingTime)
		{
			_timeoutTimer.Stop();
			PingReceived.Raise(pingTime);
		}

	}
}
