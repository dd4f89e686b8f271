/*
 * Base for a small chart embedded in another screen. It builds a chart context, requests the chart
 * view model asynchronously and publishes it on the UI thread once it has been created. A short
 * tap on the timeframe control runs either an externally set quick-switch command or the favourite
 * chart frames dialog, and a long tap opens the period selector. Another command navigates to a
 * full-screen chart with the same symbol and order settings, plus two flags supplied by
 * subclasses. Dispose releases the commands and the context persistence behaviour, and disposes
 * the chart view model once its creation task finishes.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using dorlaTor.API;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Tasks;
using Core.Framework.Extension.Threading.Asserts;
using JetBrains.Annotations;
using Common.ViewModels;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Chart.EmbeddedChart
{
	public abstract class EmbeddedChartViewModel : TabOrScreenViewModel, IEmbeddedChartViewModel
	{
		protected EmbeddedChartViewModel(
			string symbolName,
			long? positionId,
			ScaleToFitMode scaleToFitMode,
			PendingOrdersVisibilityMode pendingOrdersVisibilityMode,
			IChartViewModelFactory chartViewModelFactory,
			IFactory<IShowFavoriteChartFramesDialogCommand> showFavoriteChartFramePeriodDialogCommandFactory,
			IFactory<IChartFramePeriodViewModel> chartFramePeriodViewModelFactory,
			ITaskSchedulersProvider taskSchedulersProvider,
			INavigationCommandFactory navigationCommandFactory,
			INavigationService navigationService,
			IThreadSafeChartContextFactory threadSafeChartContextFactory,
			IChartSettingsPersistenceService chartSettingsPersistenceService,
			Domain.Chart.IFavoriteChartFramePeriodPersistenceService favoriteChartFramePeriodPersistenceService,
			IFactory<IThreadSafeChartContext, IThreadSafeChartContextPersistenceBehavior> threadSafeChartContextPersistenceBehaviorFactory,
			IMobileRelayCommandFactory mobileRelayCommandFactory)
		{
			_symbolName = symbolName;
			_pendingOrdersVisibilityMode = pendingOrdersVisibilityMode;
			_taskSchedulersProvider = taskSchedulersProvider;
			_navigationService = navigationService;
			_favoriteChartFramePeriodPersistenceService = favoriteChartFramePeriodPersistenceService;

			ChartFramePeriodViewModel = chartFramePeriodViewModelFactory.Create();
			_internalSwitchChartFrameCommand = showFavoriteChartFramePeriodDialogCommandFactory.Create();

			SwitchTimeFrameShortTapCommand = mobileRelayCommandFactory.Create(SwitchTimeframe);
			SwitchTimeFrameLongTapCommand = mobileRelayCommandFactory.Create(ShowPeriodSelector);

			// The context starts with no sheet selected, the main tools panel, a null argument,
			// and the persisted plot type and options.
			IThreadSafeChartContext threadSafeChartContext = threadSafeChartContextFactory.Create(
				SelectedSheet.None,
				SelectedToolsPanel.Main,
				null,
				chartSettingsPersistenceService.ChartPlotType,
				chartSettingsPersistenceService.Options);

			var parameters = new ChartViewModelFactoryParameters(
				threadSafeChartContext,
				_symbolName,
				positionId,
				_pendingOrdersVisibilityMode,
				ChartSize.Embedded,
				scaleToFitMode);

			// This behaviour is created from the same context instance that is passed to the chart
			// factory.
			_threadSafeChartContextPersistenceBehavior = threadSafeChartContextPersistenceBehaviorFactory.Create(threadSafeChartContext);

			_createChartViewModelTask = chartViewModelFactory.CreateAsyncInUiThread(parameters);
			// Only a successfully completed task sets ChartViewModel, and the continuation runs on
			// the UI scheduler. If creation is faulted or cancelled, ChartViewModel stays null and
			// ChartViewModelCreated is not raised.
			_createChartViewModelTask.ContinueWith(
				OnChartViewModelCreated,
				null,
				System.Threading.CancellationToken.None,
				TaskContinuationOptions.OnlyOnRanToCompletion,
				_taskSchedulersProvider.UIThread);

			_showFullScreenChartCommand = navigationCommandFactory.Create(ShowFullScreenChart);

			// QuickSwitchTimeFrameCommand is stored in this field, which is created with
			// OnQuickSwitchCommandChanged as its change callback.
			_quickSwitchTimeFrameCommandField = MobileThreadSafeFields.CreateMutable<IMobileCommand>(this, OnQuickSwitchCommandChanged);
		}

		public IMobileCommand QuickSwitchTimeFrameCommand
		{
			get => _quickSwitchTimeFrameCommandField.Get();
			set => _quickSwitchTimeFrameCommandField.Set(value, nameof(QuickSwitchTimeFrameCommand));
		}

		public IChartViewModel ChartViewModel
		{
			get => _chartViewModel;

			// ChartViewModel is normally assigned by OnChartViewModelCreated, which raises
			// property change notification through this setter.
			[UsedImplicitly]
			set
			{
				_chartViewModel = value;
				RaisePropertyChanged();
			}
		}

		public ICommand ShowFullScreenChartCommand => _showFullScreenChartCommand;

		public IMobileCommand SwitchTimeFrameShortTapCommand { get; }
		public IMobileCommand SwitchTimeFrameLongTapCommand { get; }

		public IChartFramePeriodViewModel ChartFramePeriodViewModel { get; }
		public event Action ChartViewModelCreated;

		protected abstract bool IsSymbolTradeAvailable { get; }
		protected abstract bool ShowPositionsAndOrdersOptions { get; }

		/// <summary>
		/// When a non-null quick-switch command is set, listeners are notified about
		/// SwitchTimeFrameShortTapCommand, because what a short tap does depends on it.
		/// </summary>
		private void OnQuickSwitchCommandChanged(IMobileCommand value)
		{
			if (value != null)
			{
				RaisePropertyChanged(nameof(SwitchTimeFrameShortTapCommand));
			}
		}

		private void ShowPeriodSelector()
		{
			_navigationService.Push(typeof(PeriodSelectorTabbedViewModel), null);
		}

		/// <summary>
		/// Short-tap handler: when at least one favourite chart frame period exists and a
		/// quick-switch command is set, that command runs. In every other case the favourites
		/// dialog command runs.
		/// </summary>
		private void SwitchTimeframe()
		{
			if (_favoriteChartFramePeriodPersistenceService.Items.Any())
			{
				if (QuickSwitchTimeFrameCommand != null)
				{
					QuickSwitchTimeFrameCommand?.Execute();
					return;
				}
				_internalSwitchChartFrameCommand.Execute();
				return;
			}

			_internalSwitchChartFrameCommand.Execute();
		}

		/// <summary>
		/// Passes the symbol, the pending orders mode and the subclass's two flags to the
		/// full-screen chart. The position id and scale mode are not carried over.
		/// </summary>
		private void ShowFullScreenChart()
		{
			var fullScreenInitialSettings = new FullScreenChartViewModelParameters
			{
				SymbolName = _symbolName,
				PendingOrdersVisibilityMode = _pendingOrdersVisibilityMode,
				IsSymbolTradeAvailable = IsSymbolTradeAvailable,
				ShowPositionsAndOrdersOptions = ShowPositionsAndOrdersOptions,
			};

			Type navigatableViewModelType = typeof(FullScreenChartViewModel);
			_navigationService.Push(navigatableViewModelType, fullScreenInitialSettings);
		}

		/// <summary>
		/// Scheduled only for successful completion; it asserts it is on the UI thread before
		/// reading Result and raising ChartViewModelCreated.
		/// </summary>
		private void OnChartViewModelCreated(Task<IChartViewModel> task, [UsedImplicitly] object state)
		{
			ThreadAssert.IsUI();

			ChartViewModel = task.Result;
			ChartViewModelCreated.Raise();
		}

		private static void DisposeChartViewModel(Task<IChartViewModel> task)
		{
			task.Result.Dispose();
		}

		/// <summary>
		/// Dispose does not wait for the chart creation task. The chart view model is disposed in a
		/// UI-thread continuation once that task finishes, so disposing before creation completes
		/// still releases it later.
		/// </summary>
		public void Dispose()
		{
			_showFullScreenChartCommand.Dispose();

			_internalSwitchChartFrameCommand.Dispose();
			QuickSwitchTimeFrameCommand?.Dispose();
			ChartFramePeriodViewModel.Dispose();

			SwitchTimeFrameShortTapCommand.Dispose();
			SwitchTimeFrameLongTapCommand.Dispose();

			_quickSwitchTimeFrameCommandField.Dispose();
			_threadSafeChartContextPersistenceBehavior.Dispose();

			_createChartViewModelTask.ContinueWith(DisposeChartViewModel, _taskSchedulersProvider.UIThread);
		}

		private readonly Task<IChartViewModel> _createChartViewModelTask;
		private readonly Domain.Chart.IFavoriteChartFramePeriodPersistenceService _favoriteChartFramePeriodPersistenceService;
		private readonly IShowFavoriteChartFramesDialogCommand _internalSwitchChartFrameCommand;
		private readonly INavigationService _navigationService;
		private readonly PendingOrdersVisibilityMode _pendingOrdersVisibilityMode;

		private readonly IMobileThreadSafeField<IMobileCommand> _quickSwitchTimeFrameCommandField;
		private readonly IMobileCommand _showFullScreenChartCommand;
		private readonly string _symbolName;
		private readonly ITaskSchedulersProvider _taskSchedulersProvider;
		private IChartViewModel _chartViewModel;
		private readonly IThreadSafeChartContextPersistenceBehavior _threadSafeChartContextPersistenceBehavior;
	}
}
