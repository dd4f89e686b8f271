/*
 * Adds each newly sent push token to the analytics profile. The constructor subscribes to the
 * sender's TokenSent event, and on each event the handler reads the sender's LastSentToken and
 * passes it to Identify as a one-item list under the Android devices key. Dispose removes the
 * subscription, so no Identify calls follow it.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Analytic;
using Mobile.Infrastructure.Analytic.Monitors;
using Mobile.Infrastructure.Pushes.Token.Sender;

namespace Mobile.Droid.Infrastructure.Analytic.Monitors
{
	public class DroidAnalyticServiceDeviceTokenSender : IAnalyticServiceDeviceTokenSender, IDisposable
	{
		private readonly IAnalyticService _analyticService;
		private readonly IPushTokenSender _pushTokenSender;

		public DroidAnalyticServiceDeviceTokenSender(IPushTokenSender pushTokenSender, IAnalyticService analyticService)
		{
			_pushTokenSender = pushTokenSender;
			_analyticService = analyticService;
			_pushTokenSender.TokenSent += OnPushTokenSendingCompleted;
		}

		private void OnPushTokenSendingCompleted()
		{
			var property = new Dictionary<string, object>
			{
				{"$android_devices", new List<string> {_pushTokenSender.LastSentToken}},
			};
			_analyticService.Identify(property);
		}

		public void Dispose()
		{
			_pushTokenSender.TokenSent -= OnPushTokenSendingCompleted;
		}
	}
}
