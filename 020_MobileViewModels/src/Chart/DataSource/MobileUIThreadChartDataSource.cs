/*
 * Exposes to the UI thread a chart data source whose real work runs on the main thread. The
 * constructor builds a synchronization container for the UI data manager and asks it for a
 * main-thread data manager. When that arrives, a main-thread chart data source is built from it,
 * its loading and error events are wired, and IsReady is raised on the UI thread. Load, reload and
 * history requests are queued to the main thread. Error and HasMoreHistory are copied back through
 * queued UI-thread actions. Dispose tears down on the UI thread first, then on the main thread.
 */
using System;
using Common.Domain.Application.Events;
using Common.Domain.Application.Ready;
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartFrames;
using Common.ViewModels.Charts.LazyLoading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.DataManager;

namespace Mobile.ViewModels.Chart.DataSource
{
	[Export(InstanceKind.PerDependency, "Chart", typeof(IMobileUIThreadChartDataSource))]
	public class MobileUIThreadChartDataSource : IMobileUIThreadChartDataSource
	{
		private readonly Lazy<IMainThreadChartDataSourceFactory> _mainChartDataSourceFactory;
		private readonly IMainThreadDispatcher _mainThreadDispatcher;
		private readonly IUIThreadReadOnlyDataManager _uiThreadDataManager;

		private readonly IUIThreadDataManagerSynchronizationContainer _uiThreadDataManagerSynchronizationContainer;
		private readonly IUIThreadDispatcher _uiThreadDispatcher;
		/// <summary>
		/// Backing field for Error; the setter compares against it to suppress repeated
		/// ErrorUpdated raises.
		/// </summary>
		private IChartSourceError _error;
		private readonly Event<IIsReadyChangedListener> _isReadyChangedEvent = new Event<IIsReadyChangedListener>();
		/// <summary>
		/// Forwards subscriptions straight to the UI data manager, so handlers are attached there
		/// and not stored here.
		/// </summary>
		public event Action IsHistoryLoadedChanged
		{
			add => _uiThreadDataManager.IsHistoryLoadedChanged += value;
			remove => _uiThreadDataManager.IsHistoryLoadedChanged -= value;
		}

		public MobileUIThreadChartDataSource(
			IUIThreadDataManager uiThreadDataManager,
			Lazy<IMainThreadChartDataSourceFactory> mainChartDataSourceFactory,
			IMainThreadDispatcher mainThreadDispatcher,
			IUIThreadDispatcher uiThreadDispatcher,
			IFactory<IUIThreadDataManager, IUIThreadDataManagerSynchronizationContainer>
				uiThreadDataManagerSynchronizationContainerFactory)
		{
			ThreadAssert.IsUI();

			_uiThreadDataManager = uiThreadDataManager;
			_mainChartDataSourceFactory = mainChartDataSourceFactory;
			_mainThreadDispatcher = mainThreadDispatcher;
			_uiThreadDispatcher = uiThreadDispatcher;

			_uiThreadDataManagerSynchronizationContainer =
				uiThreadDataManagerSynchronizationContainerFactory.Create(uiThreadDataManager);

			// Subscribing before CreateMainThreadValue means the callback is caught even if the
			// container raises it during that call.
			_uiThreadDataManagerSynchronizationContainer.MainThreadValueCreated += OnMainThreadValueCreated;
			_uiThreadDataManagerSynchronizationContainer.CreateMainThreadValue();
		}

		/// <summary>
		/// Stays null until OnMainThreadValueCreated runs, which is why every queued call uses a
		/// null-conditional access.
		/// </summary>
		public IMainThreadChartDataSource MainThreadChartDataSource { get; private set; }
		public bool IsHistoryLoaded => _uiThreadDataManager.IsHistoryLoaded;
		public bool IsReady { get; private set; }

		public event Action IsReadyChanged;

		public bool HasMoreHistory { get; private set; }

		public void Load(string symbolCode, ChartFramePeriod chartFramePeriod)
		{
			ThreadAssert.IsUI();
			// If the main-thread source does not exist yet when this action runs, the
			// null-conditional skips the load; IsReady signals when it exists.
			ScheduleToMainThread(() => MainThreadChartDataSource?.Load(symbolCode, chartFramePeriod));
		}

		public void ReloadAsync()
		{
			ScheduleToMainThread(() => MainThreadChartDataSource?.ReloadAsync());
		}

		public void LoadHistoryAsync()
		{
			ThreadAssert.IsUI();
			
			ScheduleToMainThread(() => MainThreadChartDataSource?.LoadHistoryAsync());
		}
		
		public event Action ErrorUpdated;

		public IChartSourceError Error
		{
			get => _error;
			private set
			{
				// Interface values compare by reference here, so assigning the same error instance
				// again raises no ErrorUpdated.
				if (_error == value)
					return;

				_error = value;
				ErrorUpdated.Raise();
			}
		}

		public IEvent<IIsReadyChangedListener> IsReadyChangedEvent => _isReadyChangedEvent;

		/// <summary>
		/// Builds the main-thread source from the new data manager; NotNull rejects a null result
		/// before the events are wired.
		/// </summary>
		private void OnMainThreadValueCreated(IMainThreadDataManager mainThreadDataManager)
		{
			MainThreadChartDataSource =
				_mainChartDataSourceFactory.Value.Create(mainThreadDataManager).NotNull();

			MainThreadChartDataSource.IsLoadingChanged += OnMainThreadChartDataSourceIsLoadingChanged;
			MainThreadChartDataSource.ErrorHandled += UpdateError;
			// Read the error once now, because the source may already hold an error before
			// ErrorHandled is first raised.
			UpdateError();

			// IsReady flips only on the UI thread, after the source is assigned and wired, and
			// both the plain event and the listener event are raised.
			ScheduleToUIThread(() =>
			{
				IsReady = true;
				IsReadyChanged.Raise();
				_isReadyChangedEvent.ForEachListener(listener => listener.OnIsReadyChanged(this));
			});
		}

		private void UpdateError()
		{
			// Error is read inside the UI-thread action, so it reflects the source's value at that
			// moment, not at scheduling time.
			ScheduleToUIThread(() => { Error = MainThreadChartDataSource?.Error; });
		}

		private void OnMainThreadChartDataSourceIsLoadingChanged()
		{
			ThreadAssert.IsMain();

			// Falls back to false when the source is null.
			ScheduleToUIThread(() => { HasMoreHistory = MainThreadChartDataSource?.HasMoreHistory ?? false; });

			UpdateError();
		}

		/// <summary>
		/// Fire-and-forget: middle priority and no cancellation, so queued actions still run after
		/// Dispose has been called.
		/// </summary>
		private void ScheduleToMainThread(Action action) =>
			_mainThreadDispatcher.ExecuteAsync(action, DispatcherPriority.Middle, PublicCancellationToken.None);

		private void ScheduleToUIThread(Action action) =>
			_uiThreadDispatcher.ExecuteAsync(action, DispatcherPriority.Middle, PublicCancellationToken.None);

		public void Dispose()
		{
			ThreadAssert.IsUI();
			// The container is disposed immediately; unwiring and disposing the main-thread source
			// happen later on the main thread.
			_uiThreadDataManagerSynchronizationContainer.Dispose();

			ScheduleToMainThread(DisposeInMainThread);
		}
		private void DisposeInMainThread()
		{
			_uiThreadDataManagerSynchronizationContainer.MainThreadValueCreated -= OnMainThreadValueCreated;

			if (MainThreadChartDataSource != null)
			{
				MainThreadChartDataSource.IsLoadingChanged -= OnMainThreadChartDataSourceIsLoadingChanged;
				MainThreadChartDataSource.ErrorHandled -= UpdateError;

				MainThreadChartDataSource.Dispose();
			}
		}
	}
}
