/*
 * Shows the drawings for one chart symbol and lets the user add more. Repository items pass
 * through a symbol filter into a filtered collection. That collection is mapped to item view
 * models, wrapped in an expandable adapter and exposed for the UI thread as DrawingCollection. The
 * filter reads _symbolName each time it is evaluated, so InitializeAsync must set the symbol and
 * refresh the collection before the list reflects it. Adding a drawing goes through the action
 * button in four steps: a limit check, a type dialog, a repository add and an analytics event.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.ChartFrames;
using Common.Domain.PopupNotifications;
using Common.Domain.Repositories.Collections.Filtering;
using Common.ViewModels.Collections;
using Mobile.LocalizedStrings;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Chart;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Main.ActionButton;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Chart.Drawings
{
	[Export(InstanceKind.PerDependency, "Chart", typeof(DrawingCollectionViewModel))]
	public class DrawingCollectionViewModel : PageViewModel<DrawingCollectionViewModelParameter>, IDrawingCollectionViewModel
	{
		/// <summary>
		/// Per-symbol cap: AddDrawing counts the repository drawings whose symbol matches and
		/// refuses once the count reaches this value, so 30 existing drawings block the 31st. The
		/// same number is also formatted into the limit message.
		/// </summary>
		private const int MaxDrawings = 30;

		public DrawingCollectionViewModel(
			IMainThreadDrawingRepository drawingRepository,
			IViewModelCollectionFactory viewModelCollectionFactory,
			IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
			IFactory<IMainThreadDrawing, IDrawingViewModel> drawingViewModelFactory,
			IMainThreadDispatcher mainThreadDispatcher,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			ISelectDrawingTypeDialogService selectDrawingTypeDialogService,
			IDrawingFilterFactory drawingFilterFactory,
			ISingleStatePopupNotificationFactory notificationFactory,
			IExpandableCollectionAdapterFactory expandableCollectionAdapterFactory,
			IDialogService dialogService,
			IMainThreadChartSettingsService chartSettingsService,
			Mobile.AlgoModel.Chart.IChartFramePeriodContext chartFramePeriodContext,
			IAnalyticService analyticService)
			: base(mainThreadDispatcher, privateCancellationTokenFactory, EmptyValidator.Instance)
		{
			_drawingRepository = drawingRepository;
			_selectDrawingTypeDialogService = selectDrawingTypeDialogService;
			_notificationFactory = notificationFactory;
			_dialogService = dialogService;
			_chartSettingsService = chartSettingsService;
			_chartFramePeriodContext = chartFramePeriodContext;
			_analyticService = analyticService;

			// The lambda captures the field, not its current value, so the filter sees whatever
			// _symbolName holds when it runs. At construction time the field is still null.
			var drawingFilter = drawingFilterFactory.Create(() => _symbolName);
			_filteredRepositoryItemCollection = filteredRepositoryItemsCollectionFactory
				.Create<IMainThreadDrawing>(_drawingRepository.Items, drawingFilter);

			// Each drawing that passes the filter is turned into an item view model through the
			// injected factory.
			IViewModelCollection<IDrawingViewModel> viewModelCollection = viewModelCollectionFactory
				.Create<IMainThreadDrawing, IDrawingViewModel>(_filteredRepositoryItemCollection, drawingViewModelFactory.Create);

			IExpandableCollectionAdapter expandableCollectionAdapter = expandableCollectionAdapterFactory.Create<object>(viewModelCollection);
			DrawingCollection = expandableCollectionAdapter.AsUIThreadCollection();

			// The floating action button runs AddDrawing asynchronously.
			ActionButtonCommand = new ActionButtonCommand(new AsyncMobileRelayCommand(AddDrawing), ActionButtonType.AddDrawing);
		}

		public IExpandableCollectionAdapter DrawingCollection { get; }
		public ActionButtonCommand ActionButtonCommand { get; }
		public override string AnalyticScreenId => nameof(DrawingCollectionViewModel);
		public override string Title => MobileStrings.Drawings;

		/// <summary>
		/// Adds one drawing of a user-chosen type for the current symbol. Nothing is added if the
		/// per-symbol limit has been reached or the dialog is cancelled.
		/// </summary>
		private async Task AddDrawing()
		{
			// A second tap while the dialog or message box is still being awaited returns at once,
			// so only one add flow runs at a time.
			if (_isAddDrawingCommandExecuting)
			{
				return;
			}

			_isAddDrawingCommandExecuting = true;
			try
			{
				// The count runs over the whole repository, matching symbol names directly, rather
				// than over the filtered collection.
				if (_drawingRepository.Items.Count(d => d.SymbolName == _symbolName) >= MaxDrawings)
				{
					await ShowDrawingsLimitMessage();
					return;
				}

				DialogResult<DrawingType> dialogResult = await _selectDrawingTypeDialogService.Show();
				// If the dialog is cancelled or fails, nothing is added and no analytics event is
				// sent.
				if (!dialogResult.IsSuccess)
				{
					return;
				}

				DrawingType drawingType = dialogResult.Value;

				_drawingRepository.AddDrawing(_symbolName, drawingType);

				// Tracking happens only after the add call returns. If the add throws, the finally
				// block still clears the guard flag.
				TrackAnalytic(drawingType);
			}
			finally
			{
				// The flag is reset on every exit path, including the early returns above, so the
				// button works again after a limit message or a cancelled dialog.
				_isAddDrawingCommandExecuting = false;
			}
		}

		/// <summary>
		/// Reports the chosen tool together with the symbol, and with the chart frame period and
		/// plot type as they are at the moment of the add.
		/// </summary>
		private void TrackAnalytic(DrawingType drawingType)
		{
			ChartFramePeriod chartFramePeriod = _chartFramePeriodContext.ChartFramePeriod;
			ChartPlotType plotType = _chartSettingsService.PlotType;

			_analyticService.Track(
				new ToolAppliedEvent(
					drawingType.ToString(),
					_symbolName,
					chartFramePeriod,
					plotType));
		}

		private async Task ShowDrawingsLimitMessage()
		{
			// Builds two localized sentences on separate lines. MaxDrawings is substituted into
			// the first one using invariant formatting.
			string message = $"{MobileStrings.Drawings_DueToMobileVersionPerformanceLimitationsYouCanOnlyUseUpTo__0__DrawingsInOneChart.InvariantFormat(MaxDrawings)}" +
							 $"{Environment.NewLine}" +
							 $"{MobileStrings.Drawings_PleaseRemoveSomeDrawingsBeforeAddingNewOnes}";
			await _dialogService.ShowMessageBoxAsync(MobileStrings.AddNewDrawing, message, MobileStrings.OK, PublicCancellationToken.None);
		}

		protected override async Task InitializeAsync(DrawingCollectionViewModelParameter parameters, IPublicCancellationToken cancellationToken)
		{
			await base.InitializeAsync(parameters, cancellationToken);

			// The symbol must be assigned before Refresh, because the filter reads _symbolName
			// when the collection re-evaluates its items.
			_symbolName = parameters.SymbolName;
			_filteredRepositoryItemCollection.Refresh();

			// When the list for this symbol is empty, a popup hint tells the user to tap the plus
			// button.
			if (_filteredRepositoryItemCollection.Count == 0)
			{
				_notificationFactory.CreateInformation(MobileStrings.AddNewDrawing, MobileStrings.TapPlusbuttonToAddANewDrawingToTheChart).Show();
			}
		}

		/// <summary>
		/// Disposes the command and each collection layer built in the constructor, then the base
		/// page.
		/// </summary>
		public override void Dispose()
		{
			ActionButtonCommand.Dispose();

			DrawingCollection.Dispose();
			_filteredRepositoryItemCollection.Dispose();

			base.Dispose();
		}

		private readonly ISelectDrawingTypeDialogService _selectDrawingTypeDialogService;
		private readonly Mobile.Domain.Drawings.IMainThreadDrawingRepository _drawingRepository;
		private readonly IFilteredRepositoryItemsCollection<Mobile.Domain.Drawings.IMainThreadDrawing> _filteredRepositoryItemCollection;
		private readonly ISingleStatePopupNotificationFactory _notificationFactory;
		private readonly IDialogService _dialogService;
		private readonly IMainThreadChartSettingsService _chartSettingsService;
		private readonly Mobile.AlgoModel.Chart.IChartFramePeriodContext _chartFramePeriodContext;
		private readonly IAnalyticService _analyticService;
		private string _symbolName;
		private bool _isAddDrawingCommandExecuting;
	}

	public class DrawingCollectionViewModelParameter
	{
		public string SymbolName { get; set; }
	}
}
