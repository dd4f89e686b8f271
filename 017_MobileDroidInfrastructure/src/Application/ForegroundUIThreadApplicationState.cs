/*
 * Tracks whether the app is in the foreground by listening to lifecycle events raised through the
 * UI-thread events source. Entering the foreground sets IsActive to true and entering the
 * background sets it to false, each with a log line. The constructor's subscriptions last until
 * Dispose, after which IsActive keeps its last value.
 */
using System;
using Common.Infrastructure.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Droid.Infrastructure.Application
{
	public class ForegroundUIThreadApplicationState : ApplicationStateBase, IForegroundUIThreadApplicationState, IDisposable
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ForegroundUIThreadApplicationState));
		private readonly IApplicationLifecycleUIThreadEventsSource _applicationLifecycleUIThreadEventsSource;

		public ForegroundUIThreadApplicationState(IApplicationLifecycleUIThreadEventsSource applicationLifecycleUIThreadEventsSource)
		{
			_applicationLifecycleUIThreadEventsSource = applicationLifecycleUIThreadEventsSource;
			_applicationLifecycleUIThreadEventsSource.EnterForeground += ApplicationOnEnterForeground;
			_applicationLifecycleUIThreadEventsSource.EnterBackground += ApplicationOnEnterBackground;
		}

		private void ApplicationOnEnterForeground()
		{
			_logger.Info("ForegroundUIThreadApplicationState Activated");
			IsActive = true;
		}

		private void ApplicationOnEnterBackground()
		{
			_logger.Info("ForegroundUIThreadApplicationState Deactivated");
			IsActive = false;
		}

		/// <summary>
		/// Both handlers must be removed here; otherwise the events source keeps this instance
		/// reachable and keeps updating it.
		/// </summary>
		public void Dispose()
		{
			_applicationLifecycleUIThreadEventsSource.EnterForeground -= ApplicationOnEnterForeground;
			_applicationLifecycleUIThreadEventsSource.EnterBackground -= ApplicationOnEnterBackground;
		}
	}
}
