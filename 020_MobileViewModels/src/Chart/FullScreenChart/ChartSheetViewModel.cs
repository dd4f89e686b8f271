/*
 * Builds and owns the full-screen chart's bottom sheets and tracks which one is open. The
 * constructor creates one view model per sheet from the shared chart context. It hands a single
 * close-screen service, already tied to the full-screen view, to the symbol trade and target
 * sheets. The open sheet lives in the context's SelectedSheetContext, and a calculated field
 * mirrors its main-thread value and is refreshed from ChangedInMainThread. HideCommand closes any
 * sheet by writing None back to that context. Initialize feeds the symbol into the sheets after
 * construction, and Dispose detaches the handler before disposing each child.
 */
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Chart.IndicatorList.Menu;
using Mobile.ViewModels.Chart.Targets.ActionSheet;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Main;
using System;

namespace Mobile.ViewModels.Chart.FullScreenChart {
  [Export(InstanceKind.PerDependency, "Chart",
    typeof (IChartSheetViewModel))]
  public sealed class ChartSheetViewModel : ViewModel, IChartSheetViewModel {
    private readonly IThreadSafeContext<SelectedSheet> _selectedSheetContext;
    private readonly ICalculatedField<SelectedSheet> _selectedSheetField;

    public ChartSheetViewModel(IFullScreenViewModel fullScreenViewModelToClose,
                               IThreadSafeChartContext threadSafeChartContext,
                               IMobileRelayCommandFactory mobileRelayCommandFactory,
                               IChartSymbolTradeSheetViewModelFactory chartSymbolTradeSheetViewModelFactory,
                               IFactory<IThreadSafeChartContext, ICloseScreenService, IChartTargetSheetViewModel> chartTargetSheetViewModelFactory,
                               IFactory<IThreadSafeChartContext, IChartPlotTypeSheetViewModel> chartPlotTypeSheetViewModelFactory,
                               IChartFramePeriodSheetViewModelFactory chartFramePeriodSheetViewModelFactory,
                               IFactory<IThreadSafeChartContext, IChartOptionsSheetViewModel> chartOptionsSheetViewModelFactory,
                               IChartIndicatorSheetViewModelFactory chartIndicatorSheetViewModelFactory,
                               IFactory<IThreadSafeChartContext, IChartDrawingsSheetViewModel> chartDrawingsSheetViewModelFactory,
                               IFactory<ChartSize, IThreadSafeChartContext, IMainThreadChartColorsViewModel> mainThreadChartColorsViewModelFactory,
                               IFactory<ICloseScreenService> closeScreenServiceFactory) {
      _selectedSheetContext = threadSafeChartContext.SelectedSheetContext;
      var closeScreenService = closeScreenServiceFactory.Create();
      // Initialized before the factories below receive it, so the trade and target sheets get a
      // service already bound to the full-screen view model.
      closeScreenService.Initialize(fullScreenViewModelToClose);
      // Seeded with the current main-thread value so SelectedSheet is correct before any change
      // notification arrives; the lambda re-reads the context each time Refresh is called.
      _selectedSheetField = CalculatedFields.CreateCalculatedField(this, nameof(SelectedSheet), () => _selectedSheetContext.MainThreadValue, _selectedSheetContext.MainThreadValue);

      ChartFramePeriodSheetViewModel = chartFramePeriodSheetViewModelFactory.Create(threadSafeChartContext);
      ChartPlotTypeSheetViewModel = chartPlotTypeSheetViewModelFactory.Create(threadSafeChartContext);
      ChartSymbolTradeSheetViewModel = chartSymbolTradeSheetViewModelFactory.Create(threadSafeChartContext, closeScreenService);
      ChartOptionsSheetViewModel = chartOptionsSheetViewModelFactory.Create(threadSafeChartContext);
      ChartIndicatorSheetViewModel = chartIndicatorSheetViewModelFactory.Create(threadSafeChartContext);
      ChartTargetSheetViewModel = chartTargetSheetViewModelFactory.Create(threadSafeChartContext, closeScreenService);
      ChartDrawingsSheetViewModel = chartDrawingsSheetViewModelFactory.Create(threadSafeChartContext);
      // Hiding only writes None to the shared context; the change comes back through
      // OnSelectedSheetContextValueChanged, and that is what updates SelectedSheet.
      HideCommand = mobileRelayCommandFactory.Create(() => _selectedSheetContext.SetValue(SelectedSheet.None));
      _selectedSheetContext.ChangedInMainThread += OnSelectedSheetContextValueChanged;
      MainThreadChartColorsViewModel = mainThreadChartColorsViewModelFactory.Create(ChartSize.FullScreen, threadSafeChartContext);
    }

    public IChartTargetSheetViewModel ChartTargetSheetViewModel { get; }
    public IChartSymbolTradeSheetViewModel ChartSymbolTradeSheetViewModel { get; }
    public IChartFramePeriodSheetViewModel ChartFramePeriodSheetViewModel { get; }
    public IChartPlotTypeSheetViewModel ChartPlotTypeSheetViewModel { get; }
    public IChartOptionsSheetViewModel ChartOptionsSheetViewModel { get; }
    public IChartIndicatorSheetViewModel ChartIndicatorSheetViewModel { get; }
    public IChartDrawingsSheetViewModel ChartDrawingsSheetViewModel { get; }
    public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    public IMobileCommand HideCommand { get; }

    public SelectedSheet SelectedSheet =>
      _selectedSheetField.Value;

    /// <summary>
    /// The symbol trade sheet is awaited first and the target sheet later, one after the other; the
    /// other sheets initialize synchronously around them. The options sheet receives the
    /// positions-and-orders flag instead of the symbol name.
    /// </summary>
    public async System.Threading.Tasks.Task Initialize(FullScreenChartViewModelParameters parameters) {
      await ChartSymbolTradeSheetViewModel.InitAsync(parameters.SymbolName);
      ChartPlotTypeSheetViewModel.Initialize(parameters.SymbolName);
      ChartOptionsSheetViewModel.Initialize(parameters.ShowPositionsAndOrdersOptions);
      ChartIndicatorSheetViewModel.Initialize(parameters.SymbolName);
      await ChartTargetSheetViewModel.InitAsync(parameters.SymbolName);
      ChartDrawingsSheetViewModel.Initialize(parameters.SymbolName);
    }

    private void OnSelectedSheetContextValueChanged() {
      _selectedSheetField.Refresh();
    }

    public void Dispose() {
      // The handler is removed before the children are disposed, so a main-thread change arriving
      // during teardown no longer refreshes this field.
      _selectedSheetContext.ChangedInMainThread -= OnSelectedSheetContextValueChanged;
      HideCommand.Dispose();
      ChartFramePeriodSheetViewModel.Dispose();
      ChartTargetSheetViewModel.Dispose();
      ChartSymbolTradeSheetViewModel.Dispose();
      ChartPlotTypeSheetViewModel.Dispose();
      ChartOptionsSheetViewModel.Dispose();
      ChartIndicatorSheetViewModel.Dispose();
      ChartDrawingsSheetViewModel.Dispose();
      MainThreadChartColorsViewModel.Dispose();
    }
  }
}
