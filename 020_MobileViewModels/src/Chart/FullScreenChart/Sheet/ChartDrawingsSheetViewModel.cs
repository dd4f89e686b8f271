/*
 * Backs the sheet that adds drawings to one symbol's chart and opens that symbol's drawing list
 * for editing. The seven add commands differ only in the DrawingType they pass to AddDrawing.
 * AddDrawing closes the sheet, counts the symbol's drawings in the repository, and then either
 * shows a limit dialog or adds the drawing and tracks an analytic event. Initialize supplies the
 * symbol name that counting, adding, tracking and the Edit navigation all read, so it has to run
 * before any command executes.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Drawings;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Dialogs;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    [Export(InstanceKind.PerDependency, typeof(IChartDrawingsSheetViewModel))]
    public class ChartDrawingsSheetViewModel : Base.ViewModel, IChartDrawingsSheetViewModel
    {
        /// <summary>
        /// Cap on drawings per symbol; AddDrawing checks against it and the limit message inserts
        /// it into the text.
        /// </summary>
        private const int MaximumDrawingsAvailable = 30;

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
        public IAsyncMobileCommand AddHorizontalLineCommand { get; }
        public IAsyncMobileCommand AddVerticalLineCommand { get; }
        public IAsyncMobileCommand AddTrendLineCommand { get; }
        public IAsyncMobileCommand AddRayCommand { get; }
        public IAsyncMobileCommand AddFibonacciRetracementCommand { get; }
        public IAsyncMobileCommand AddEquidistantPriceChannelCommand { get; }
        public IAsyncMobileCommand AddRectangleCommand { get; }
        public IMobileCommand Edit { get; }

        private readonly Common.Domain.Analytic.IAnalyticService _analyticService;
        private readonly Mobile.AlgoModel.Chart.IChartFramePeriodContext _chartFramePeriodContext;
        private readonly Settings.IMainThreadChartSettingsService _chartSettingsService;
        private readonly IDialogService _dialogService;
        private readonly IMainThreadDrawingRepository _drawingRepository;
        private readonly INavigationService _navigationService;
        private readonly IThreadSafeChartContext _threadSafeChartContext;
        /// <summary>
        /// Stays null until Initialize runs.
        /// </summary>
        private string _symbolName;

        public ChartDrawingsSheetViewModel(
            IThreadSafeChartContext threadSafeChartContext,
            IFactory<ChartSize, IThreadSafeChartContext, IMainThreadChartColorsViewModel> mainThreadChartColorsViewModelFactory,
            IAsyncMobileRelayCommandFactory mobileRelayCommandFactory,
            IMainThreadDrawingRepository drawingRepository,
            AlgoModel.Chart.IChartFramePeriodContext chartFramePeriodContext,
            Settings.IMainThreadChartSettingsService chartSettingsService,
            Common.Domain.Analytic.IAnalyticService analyticService,
            IDialogService dialogService,
            INavigationService navigationService)
        {
            _threadSafeChartContext = threadSafeChartContext;
            _drawingRepository = drawingRepository;
            _chartFramePeriodContext = chartFramePeriodContext;
            _chartSettingsService = chartSettingsService;
            _analyticService = analyticService;
            _dialogService = dialogService;
            _navigationService = navigationService;

            // Each add command wraps AddDrawing with a fixed DrawingType.
            AddHorizontalLineCommand = mobileRelayCommandFactory.Create(
                async () => await AddDrawing(DrawingType.HorizontalLine));
            AddVerticalLineCommand = mobileRelayCommandFactory.Create(
                async () => await AddDrawing(DrawingType.VerticalLine));
            AddTrendLineCommand = mobileRelayCommandFactory.Create(
                async () => await AddDrawing(DrawingType.TrendLine));
            AddRayCommand = mobileRelayCommandFactory.Create(
                async () => await AddDrawing(DrawingType.Ray));
            AddFibonacciRetracementCommand = mobileRelayCommandFactory.Create(
                async () => await AddDrawing(DrawingType.FibonacciRetracement));
            AddEquidistantPriceChannelCommand = mobileRelayCommandFactory.Create(
                async () => await AddDrawing(DrawingType.EquidistantPriceChannel));
            AddRectangleCommand = mobileRelayCommandFactory.Create(
                async () => await AddDrawing(DrawingType.Rectangle));
            // Edit is synchronous, so it is built directly rather than through the async command
            // factory.
            Edit = new MobileRelayCommand(ExecuteEditCommand);

            // Created here for the full-screen size, so this view model owns it and disposes it in
            // Dispose.
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModelFactory.Create(
                ChartSize.FullScreen, threadSafeChartContext);
        }

        public void Initialize(string symbolName)
        {
            _symbolName = symbolName;
        }

        private async Task AddDrawing(DrawingType drawingType)
        {
            // Runs before the limit check, so the sheet closes whether the drawing is added or the
            // limit dialog appears.
            _threadSafeChartContext.SelectedSheetContext.SetValue(SelectedSheet.None);

            // Only drawings of the current symbol count: 30 drawings on one symbol do not block
            // adding to another symbol.
            var drawingsCount = _drawingRepository.Items.Count(d => d.SymbolName == _symbolName);
            // With 29 drawings the count is below 30 and a 30th is added; the next attempt counts
            // 30 and shows the dialog instead.
            if (drawingsCount >= MaximumDrawingsAvailable)
            {
                await ShowDrawingsLimitMessage();
                return;
            }

            _drawingRepository.AddDrawing(_symbolName, drawingType);

            // Reached only after a successful add, because the limit branch returns before
            // tracking.
            TrackAnalytic(drawingType);
        }

        private void TrackAnalytic(DrawingType drawingType)
        {
            var chartFramePeriod = _chartFramePeriodContext.ChartFramePeriod;
            var plotType = _chartSettingsService.PlotType;
            // The period and plot type are read when the event is built, so they reflect the chart
            // at the moment the drawing was added.
            var analyticEvent = new ToolAppliedEvent(drawingType.ToString(), _symbolName, chartFramePeriod, plotType);
            _analyticService.Track(analyticEvent);
        }

        private async Task ShowDrawingsLimitMessage()
        {
            // The formatted sentence with the limit inserted comes first, then a line break, then
            // the request to remove drawings.
            var message = string.Format(MobileStrings.Drawings_DueToMobileVersionPerformanceLimitationsYouCanOnlyUseUpTo__0__DrawingsInOneChart, MaximumDrawingsAvailable)
                + Environment.NewLine + MobileStrings.Drawings_PleaseRemoveSomeDrawingsBeforeAddingNewOnes;

            // Awaited, so the add command's task completes only once the dialog task does; no
            // cancellation is passed.
            await _dialogService.ShowMessageBoxAsync(MobileStrings.AddNewDrawing, message, MobileStrings.OK, PublicCancellationToken.None);
        }

        private void ExecuteEditCommand()
        {
            // Navigation to the drawing list carries only the symbol name.
            var parameter = new DrawingCollectionViewModelParameter { SymbolName = _symbolName };
            _threadSafeChartContext.SelectedSheetContext.SetValue(SelectedSheet.None);
            _navigationService.Push(typeof(DrawingCollectionViewModel), parameter);
        }

        /// <summary>
        /// Disposes every command plus the colors view model created in the constructor.
        /// </summary>
        public void Dispose()
        {
            AddHorizontalLineCommand.Dispose();
            AddVerticalLineCommand.Dispose();
            AddTrendLineCommand.Dispose();
            AddRayCommand.Dispose();
            AddFibonacciRetracementCommand.Dispose();
            AddEquidistantPriceChannelCommand.Dispose();
            AddRectangleCommand.Dispose();
            MainThreadChartColorsViewModel.Dispose();
            Edit.Dispose();
        }
    }
}
