/*
 * Forwards the container lazy-feature monitor's FeatureRequested notifications through the
 * main-thread dispatcher, and passes report queries straight through. The constructor subscribes
 * to the container event and creates a cancellation source. Dispose unsubscribes and cancels the
 * token handed to every queued dispatch.
 */
using System;
using System.Linq;
using System.Threading;
using Core.Container.Attributes;
using Core.Container.Features.Monitor;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Lazy
{
	[Export(InstanceKind.Single, "TestTools", typeof(IMainThreadLazyFeatureMonitor))]
	public class MainThreadLazyFeatureMonitor: IMainThreadLazyFeatureMonitor
	{
		public event Action<IFeatureReportItem> FeatureRequested;

		private readonly CancellationToken _cancellationToken;
		private readonly CancellationTokenSource _cancellationTokenSource;
		private readonly IContainerLazyFeatureMonitor _containerLazyFeatureMonitor;
		private readonly IMainThreadDispatcher _mainThreadDispatcher;

		public MainThreadLazyFeatureMonitor([NotNull] IContainerLazyFeatureMonitor containerLazyFeatureMonitor, [NotNull] IMainThreadDispatcher mainThreadDispatcher)
		{
			_containerLazyFeatureMonitor = containerLazyFeatureMonitor;
			_mainThreadDispatcher = mainThreadDispatcher;
			_containerLazyFeatureMonitor.FeatureRequested += OnFeatureRequested;
			_cancellationTokenSource = new CancellationTokenSource();
			// Captured once, so every dispatch shares one token and a single cancel in Dispose
			// covers them all.
			_cancellationToken = _cancellationTokenSource.Token;
		}

		public string[] GetLoadedFeatureKeys()
		{
			// Keys come from the same report GetReport returns, in report order.
			return GetReport().Select(r => r.FeatureKey).ToArray();
		}

		public IFeatureReportItem[] GetReport()
		{
			return _containerLazyFeatureMonitor.GetReport();
		}

		private void OnFeatureRequested(IFeatureReportItem featureReportItem)
		{
			// The event is raised later on the dispatcher at Middle priority, not on the thread
			// that raised the container event.
			_mainThreadDispatcher.ExecuteAsync(() => { FeatureRequested.Raise(featureReportItem); }, DispatcherPriority.Middle, _cancellationToken);
		}

		public void Dispose()
		{
			// Unsubscribes before cancelling so no new dispatch is queued after the token is
			// cancelled.
			_containerLazyFeatureMonitor.FeatureRequested -= OnFeatureRequested;
			_cancellationTokenSource.CancelAndDispose();
		}
	}
}
