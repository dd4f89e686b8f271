/*
 * Backs the full-screen chart options sheet. It builds one item view model per chart option, all
 * sharing the chart context and a full-screen colour view model, plus a command that closes the
 * sheet and starts the chart tutorial. Initialize decides whether the positions and orders items
 * are offered. Dispose cancels any tutorial still running, then tears down everything the
 * constructor created.
 */
using System;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.Application.Configuration;
using Common.Domain.Extensions;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Analytic.Events;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// PerDependency, so every opened options sheet builds its own option items and colour view
    /// model, and disposing one sheet leaves the others untouched.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IChartOptionsSheetViewModel))]
    public sealed class ChartOptionsSheetViewModel : ViewModel, IChartOptionsSheetViewModel
    {
        private readonly IBuildConfiguration _buildConfiguration;
        /// <summary>
        /// Cancelled in Dispose. Its public token is handed to the tutorial, so disposing the sheet
        /// stops a tutorial that is still being shown.
        /// </summary>
        private readonly IPrivateCancellationToken _privateCancellationToken;

        public ChartOptionsSheetViewModel(IShowChartTutorialService showChartTutorialService,
                                          IMobileRelayCommandFactory mobileRelayCommandFactory,
                                          IThreadSafeChartContext threadSafeChartContext,
                                          IBuildConfiguration buildConfiguration,
                                          IFactory<ChartSize, IThreadSafeChartContext, IMainThreadChartColorsViewModel> mainThreadChartColorsViewModelFactory,
                                          IOptionsSheetItemViewModelFactory optionsSheetItemViewModelFactory,
                                          IAnalyticService analyticService,
                                          IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _privateCancellationToken = privateCancellationTokenFactory.Create();
            _buildConfiguration = buildConfiguration;

            // Created before the items because every item receives this same colour view model.
            // The sheet owns it and disposes it.
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModelFactory.Create(ChartSize.FullScreen, threadSafeChartContext);
            var mainThreadChartColorsViewModel = MainThreadChartColorsViewModel;

            // Ten items are built from the same context and colours, and each is disposed in
            // Dispose, so any added item needs a matching Dispose call.
            AskOption = optionsSheetItemViewModelFactory.Create(ChartOption.Ask, threadSafeChartContext, mainThreadChartColorsViewModel);
            BidOption = optionsSheetItemViewModelFactory.Create(ChartOption.Bid, threadSafeChartContext, mainThreadChartColorsViewModel);
            GridOption = optionsSheetItemViewModelFactory.Create(ChartOption.Grid, threadSafeChartContext, mainThreadChartColorsViewModel);
            PeriodSeparatorsOption = optionsSheetItemViewModelFactory.Create(ChartOption.PeriodSeparators, threadSafeChartContext, mainThreadChartColorsViewModel);
            TickVolumeOption = optionsSheetItemViewModelFactory.Create(ChartOption.TickVolume, threadSafeChartContext, mainThreadChartColorsViewModel);
            DarkThemeOption = optionsSheetItemViewModelFactory.Create(ChartOption.DarkThemeForFullScreenChart, threadSafeChartContext, mainThreadChartColorsViewModel);
            TargetsOption = optionsSheetItemViewModelFactory.Create(ChartOption.Targets, threadSafeChartContext, mainThreadChartColorsViewModel);
            PositionsOption = optionsSheetItemViewModelFactory.Create(ChartOption.Positions, threadSafeChartContext, mainThreadChartColorsViewModel);
            OrdersOption = optionsSheetItemViewModelFactory.Create(ChartOption.Orders, threadSafeChartContext, mainThreadChartColorsViewModel);
            IndicatorTitlesOption = optionsSheetItemViewModelFactory.Create(ChartOption.IndicatorTitles, threadSafeChartContext, mainThreadChartColorsViewModel);

            // Records a manual tutorial start and closes the sheet by setting the selected sheet
            // to none, then awaits the tutorial. HandleCancellation deals with the cancellation
            // that Dispose triggers.
            ShowTutorialCommand = mobileRelayCommandFactory.Create(
                async () =>
                {
                    analyticService.Track(new ChartTutorialStarted(ChartTutorialStartedMethod.Manual));
                    threadSafeChartContext.SelectedSheetContext.SetValue(SelectedSheet.None);
                    await showChartTutorialService.ShowTutorial(_privateCancellationToken.PublicToken).HandleCancellation();
                });
        }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
        /// <summary>
        /// Read from the build configuration on every access; no property change is ever raised for
        /// it.
        /// </summary>
        public bool IsTargetsOptionEnabled => _buildConfiguration.ShowTradingCentral;
        /// <summary>
        /// False until Initialize runs, so the positions and orders items stay disabled if
        /// Initialize is never called.
        /// </summary>
        public bool ArePositionsAndOrdersOptionsEnabled { get; private set; }

        public IMobileCommand ShowTutorialCommand { get; set; }

        public IChartOptionSheetItemViewModel AskOption { get; }
        public IChartOptionSheetItemViewModel BidOption { get; }
        public IChartOptionSheetItemViewModel PositionsOption { get; }
        public IChartOptionSheetItemViewModel OrdersOption { get; }
        public IChartOptionSheetItemViewModel GridOption { get; }
        public IChartOptionSheetItemViewModel PeriodSeparatorsOption { get; }
        public IChartOptionSheetItemViewModel TickVolumeOption { get; }
        public IChartOptionSheetItemViewModel IndicatorTitlesOption { get; }
        public IChartOptionSheetItemViewModel TargetsOption { get; }
        public IChartOptionSheetItemViewModel DarkThemeOption { get; }

        /// <summary>
        /// Raises the change itself because the auto-property's private setter does not notify
        /// bindings.
        /// </summary>
        public void Initialize(bool showPositionsAndOrdersOptions)
        {
            ArePositionsAndOrdersOptionsEnabled = showPositionsAndOrdersOptions;

            RaisePropertyChanged(nameof(ArePositionsAndOrdersOptionsEnabled));
        }

        public void Dispose()
        {
            // Cancelling first lets a tutorial in progress stop before the items and the command
            // below are disposed.
            _privateCancellationToken.Cancel();
            MainThreadChartColorsViewModel.Dispose();
            TickVolumeOption.Dispose();
            PeriodSeparatorsOption.Dispose();
            GridOption.Dispose();
            BidOption.Dispose();
            AskOption.Dispose();
            DarkThemeOption.Dispose();
            TargetsOption.Dispose();
            PositionsOption.Dispose();
            OrdersOption.Dispose();
            IndicatorTitlesOption.Dispose();
            // The command has a public setter, so whichever command is assigned at disposal time
            // is the one disposed.
            ShowTutorialCommand.Dispose();
        }
    }
}
