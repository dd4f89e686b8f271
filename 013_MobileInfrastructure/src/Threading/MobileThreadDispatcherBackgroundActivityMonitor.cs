/*
 * Logs at debug level each action the main-thread dispatcher starts while the application is not
 * active, naming the action's target so background work can be traced. The constructor attaches
 * the handler to the dispatcher's Started event, and Dispose removes it.
 */
using System;
using Common.Infrastructure.Application;
using Core.Framework.Extension.Application.Instrumentation;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Threading;

namespace Mobile.Infrastructure.Threading
{
	public class MobileThreadDispatcherBackgroundActivityMonitor : IDisposable
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("MobileThreadDispatcherBackgroundActivityMonitor");
		private readonly IActiveApplicationState _activeApplicationState;
		private readonly IMobileMainThreadDispatcher _mainThreadDispatcher;

		public MobileThreadDispatcherBackgroundActivityMonitor(IMobileMainThreadDispatcher mainThreadDispatcher, IActiveApplicationState activeApplicationState)
		{
			_mainThreadDispatcher = mainThreadDispatcher;
			_activeApplicationState = activeApplicationState;

			_mainThreadDispatcher.Started += OnActionScheduled;
		}

		/// <summary>
		/// Attached to Started, so it runs as each action begins. A static method's Target is null
		/// and prints as empty.
		/// </summary>
		private void OnActionScheduled(DispatcherPriority priority, Action action)
		{
			if (!_activeApplicationState.IsActive)
			{
				_logger.Debug($"Background activity in {nameof(IMobileMainThreadDispatcher)}, action target: {action.Target}");
			}
		}

		public void Dispose()
		{
			_mainThreadDispatcher.Started -= OnActionScheduled;
		}
	}
}
