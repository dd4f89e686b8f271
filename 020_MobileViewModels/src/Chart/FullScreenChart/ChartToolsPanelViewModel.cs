/*
 * Chooses which tools panel the full-screen chart shows and owns the panel view models. Two
 * handlers on the shared chart context drive it. A change of the selected trade is mapped to a
 * panel value and written into SelectedToolsPanelContext. That write, like any other change of
 * that context, raises ChangedInMainThread, which refreshes the calculated SelectedToolsPanel
 * property. Only the main tools panel receives the screen parameters through Initialize, and
 * Dispose removes both handlers before disposing each child.
 */
using Common.Domain.Trading.Orders;
using Common.Domain.Trading.Positions;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;

namespace Mobile.ViewModels.Chart.FullScreenChart {
  [Export(InstanceKind.PerDependency, "Chart",
    typeof (IChartToolsPanelViewModel))]
  public sealed class ChartToolsPanelViewModel : ViewModel, IChartToolsPanelViewModel {
    private readonly ICalculatedField<SelectedToolsPanel> _selectedToolsPanelField;
    private readonly IThreadSafeChartContext _threadSafeChartContext;

    public ChartToolsPanelViewModel(IThreadSafeChartContext threadSafeChartContext,
                                    IFactory<IThreadSafeChartContext, IChartCrosshairToolsPanelViewModel> chartCrosshairToolsPanelViewModelFactory,
                                    IFactory<IThreadSafeChartContext, IChartPositionToolsPanelViewModel> chartPositionToolsPanelViewModelFactory,
                                    IFactory<IThreadSafeChartContext, IChartOrderToolsPanelViewModel> chartOrderToolsPanelViewModelFactory,
                                    IFactory<IThreadSafeChartContext, IChartMainToolsPanelViewModel> chartMainToolsPanelViewModelFactory,
                                    IFactory<ChartSize, IThreadSafeChartContext, IMainThreadChartColorsViewModel> mainThreadChartColorsViewModelFactory) {
      _threadSafeChartContext = threadSafeChartContext;
      // The lambda reads the panel context's main-thread value; no initial value is passed here,
      // and the value is re-read on each Refresh.
      _selectedToolsPanelField = CalculatedFields.CreateCalculatedField(this, nameof(SelectedToolsPanel), () => threadSafeChartContext.SelectedToolsPanelContext.MainThreadValue);
      ChartCrosshairToolsPanelViewModel = chartCrosshairToolsPanelViewModelFactory.Create(threadSafeChartContext);
      ChartMainToolsPanelViewModel = chartMainToolsPanelViewModelFactory.Create(threadSafeChartContext);
      ChartPositionToolsPanelViewModel = chartPositionToolsPanelViewModelFactory.Create(threadSafeChartContext);
      ChartOrderToolsPanelViewModel = chartOrderToolsPanelViewModelFactory.Create(threadSafeChartContext);
      MainThreadChartColorsViewModel = mainThreadChartColorsViewModelFactory.Create(ChartSize.FullScreen, _threadSafeChartContext);
      // Both handlers are attached only after every child exists, and Dispose removes them before
      // disposing the children.
      _threadSafeChartContext.SelectedToolsPanelContext.ChangedInMainThread += OnSelectedToolsPanelContextValueChanged;
      _threadSafeChartContext.SelectedTradeContext.ChangedInMainThread += OnSelectedTradeContextValueChanged;
    }

    public SelectedToolsPanel SelectedToolsPanel =>
      _selectedToolsPanelField.Value;

    public IChartCrosshairToolsPanelViewModel ChartCrosshairToolsPanelViewModel { get; }
    public IChartMainToolsPanelViewModel ChartMainToolsPanelViewModel { get; }
    public IChartPositionToolsPanelViewModel ChartPositionToolsPanelViewModel { get; }
    public IChartOrderToolsPanelViewModel ChartOrderToolsPanelViewModel { get; }
    public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

    public void Initialize(FullScreenChartViewModelParameters fullScreenChartViewModelParameters) {
      ChartMainToolsPanelViewModel.Initialize(fullScreenChartViewModelParameters);
    }

    private void OnSelectedTradeContextValueChanged() {
      // Maps the selected trade to a panel: null shows Main, a position shows Position and an
      // order shows Order. Any other object leaves the panel unchanged. Case order matters, so an
      // object implementing both IPosition and IOrder selects Position.
      switch (_threadSafeChartContext.SelectedTradeContext.MainThreadValue) {
        case null:
          _threadSafeChartContext.SelectedToolsPanelContext.SetValue(SelectedToolsPanel.Main);
          return;
        case IPosition _:
          _threadSafeChartContext.SelectedToolsPanelContext.SetValue(SelectedToolsPanel.Position);
          return;
        case IOrder _:
          _threadSafeChartContext.SelectedToolsPanelContext.SetValue(SelectedToolsPanel.Order);
          return;
        default:
          return;
      }
    }

    private void OnSelectedToolsPanelContextValueChanged() {
      _selectedToolsPanelField.Refresh();
    }

    public void Dispose() {
      _threadSafeChartContext.SelectedToolsPanelContext.ChangedInMainThread -= OnSelectedToolsPanelContextValueChanged;
      _threadSafeChartContext.SelectedTradeContext.ChangedInMainThread -= OnSelectedTradeContextValueChanged;
      ChartCrosshairToolsPanelViewModel.Dispose();
      ChartMainToolsPanelViewModel.Dispose();
      ChartPositionToolsPanelViewModel.Dispose();
      ChartOrderToolsPanelViewModel.Dispose();
      MainThreadChartColorsViewModel.Dispose();
    }
  }
}
