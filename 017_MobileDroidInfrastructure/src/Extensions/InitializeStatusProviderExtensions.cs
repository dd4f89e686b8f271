/*
 * Runs an action on the main thread once a provider reports that it has initialized, logging the
 * start and end of the wait with the provider's type name.
 */
using System;
using System.Threading;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.InitializeStatus;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading;

namespace Mobile.Droid.Infrastructure.Extensions
{
	public static class InitializeStatusProviderExtensions
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(InitializeStatusProviderExtensions));

		/// <summary>
		/// Being async void, this gives callers no task. The token affects only the main-thread
		/// dispatch, not the wait for Initialized, and a cancellation there is logged as a warning
		/// instead of thrown.
		/// </summary>
		public static async void ExecuteInMainThreadWhenInitialized(
			this IInitializedStatusProvider initializedStatusProvider,
			Action action,
			CancellationToken cancellationToken)
		{
			var typeName = initializedStatusProvider.GetType().Name;
			_logger.Info($"Begin waiting for initialization of {typeName}");
			await initializedStatusProvider.Initialized;
			_logger.Info($"End waiting for initialization of {typeName}");
			var mainThreadDispatcher = Resolver.Instance.Resolve<IMainThreadDispatcher>();
			try
			{
				await mainThreadDispatcher.ExecuteAsync(action, DispatcherPriority.Middle, cancellationToken);
			}
			catch (OperationCanceledException)
			{
				_logger.Warn("Task has been canceled");
			}
		}
	}
}
