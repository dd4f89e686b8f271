/*
 * Backs the tool panel for a selected open position on the full-screen chart. On each change of
 * the selected trade it disposes and rebuilds three confirmation commands (double, reverse and
 * close) for that position, or clears them to null when the selection is not an IPosition. All
 * three share one execution context created with the panel. The edit command pushes the tabbed
 * modify screen and can execute only while the server connection is ready, with can-execute
 * re-raised on each ready change. Construction and disposal assert the main thread.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Positions;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    [Export(InstanceKind.PerDependency, typeof(IChartPositionToolsPanelViewModel))]
    public sealed class ChartPositionToolsPanelViewModel : ViewModel, IChartPositionToolsPanelViewModel
    {
        /// <summary>
        /// The same instance is passed to all three commands on every rebuild, so they share it for
        /// the whole life of this panel rather than getting a new one per selection.
        /// </summary>
        private readonly PositionCommandExecutionContext _positionCommandExecutionContext =
            new PositionCommandExecutionContext();

        private readonly INavigationService _navigationService;
        private readonly IPositionTradingCommandsFactory _positionTradingCommandsFactory;
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;

        private readonly IThreadSafeChartContext _threadSafeChartContext;
        private IMobileCommand _closeCommand;
        private IMobileCommand _doubleCommand;
        private IMobileCommand _reverseCommand;

        public ChartPositionToolsPanelViewModel(IThreadSafeChartContext threadSafeChartContext,
            INavigationService navigationService, INavigationCommandFactory navigationCommandFactory,
            IPositionTradingCommandsFactory positionTradingCommandsFactory,
            IFactory<ChartSize, IThreadSafeChartContext, IMainThreadChartColorsViewModel>
                mainThreadChartColorsViewModelFactory, IServerConnectionStatusProvider serverConnectionStatusProvider)
        {
            ThreadAssert.IsMain();

            _threadSafeChartContext = threadSafeChartContext;
            _navigationService = navigationService;
            _positionTradingCommandsFactory = positionTradingCommandsFactory;
            _serverConnectionStatusProvider = serverConnectionStatusProvider;

            MainThreadChartColorsViewModel = mainThreadChartColorsViewModelFactory.Create(ChartSize.FullScreen,
                                                 _threadSafeChartContext);

            // The can-execute lambda reads IsReady live, and OnServerConnectionIsReadyChanged
            // raises the change notification.
            EditCommand = navigationCommandFactory.Create(Edit, () => _serverConnectionStatusProvider.IsReady);

            _threadSafeChartContext.SelectedTradeContext.ChangedInMainThread += OnSelectedTradeChanged;
            _serverConnectionStatusProvider.IsReadyChanged += OnServerConnectionIsReadyChanged;
            // The initial build covers a panel opened while a position is already selected.
            UpdateStandaloneCommands();
        }

        public INavigationCommand EditCommand { get; }

        /// <summary>
        /// Each of the three command setters raises its own change notification so the view picks
        /// up the new instance or null.
        /// </summary>
        public IMobileCommand DoubleCommand
        {
            get => _doubleCommand;
            private set
            {
                _doubleCommand = value;
                RaisePropertyChanged(nameof(DoubleCommand));
            }
        }

        public IMobileCommand ReverseCommand
        {
            get => _reverseCommand;
            private set
            {
                _reverseCommand = value;
                RaisePropertyChanged(nameof(ReverseCommand));
            }
        }

        public IMobileCommand CloseCommand
        {
            get => _closeCommand;
            private set
            {
                _closeCommand = value;
                RaisePropertyChanged(nameof(CloseCommand));
            }
        }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        private IPosition GetPosition()
        {
            return _threadSafeChartContext.SelectedTradeContext.MainThreadValue as IPosition;
        }

        /// <summary>
        /// The id and symbol name are taken from the position selected at tap time. Nothing is
        /// pushed if the selection is not a position.
        /// </summary>
        private void Edit()
        {
            var position = GetPosition();

            if (position == null)
            {
                return;
            }

            var parameters = new ModifyPositionTabbedViewModelParameters
            {
                PositionId = position.Id,
                SymbolName = position.SymbolName
            };

            _navigationService.Push(typeof(ModifyPositionTabbedViewModel), parameters);
        }

        private void OnServerConnectionIsReadyChanged()
        {
            EditCommand.RaiseCanExecuteChanged();
        }

        private void OnSelectedTradeChanged()
        {
            UpdateStandaloneCommands();
        }

        /// <summary>
        /// All three old commands are disposed before any new one is created, so at most one set is
        /// alive at a time. Each string argument is passed to the factory unchanged, one per
        /// command. Only the close command also gets VwapCalculationMode.CacheData.
        /// </summary>
        private void UpdateStandaloneCommands()
        {
            DoubleCommand?.Dispose();
            ReverseCommand?.Dispose();
            CloseCommand?.Dispose();

            var position = GetPosition();

            if (position == null)
            {
                DoubleCommand = null;
                ReverseCommand = null;
                CloseCommand = null;
                return;
            }

            DoubleCommand = _positionTradingCommandsFactory.CreateDoublePositionConfirmationCommand(position,
                _positionCommandExecutionContext, "modifyPositionOnChart_Double");

            ReverseCommand = _positionTradingCommandsFactory.CreateReversePositionConfirmationCommand(position,
                _positionCommandExecutionContext, "modifyPositionOnChart_Reverse");

            CloseCommand = _positionTradingCommandsFactory.CreateClosePositionConfirmationCommand(position,
                _positionCommandExecutionContext, "modifyPositionOnChart_Close", VwapCalculationMode.CacheData);
        }

        /// <summary>
        /// Unsubscribes before disposing the commands, so a late selection change cannot rebuild
        /// commands during disposal. The null checks cover the case where no position was selected.
        /// </summary>
        public void Dispose()
        {
            ThreadAssert.IsMain();

            _threadSafeChartContext.SelectedTradeContext.ChangedInMainThread -= OnSelectedTradeChanged;
            _serverConnectionStatusProvider.IsReadyChanged -= OnServerConnectionIsReadyChanged;

            EditCommand.Dispose();
            DoubleCommand?.Dispose();
            ReverseCommand?.Dispose();
            CloseCommand?.Dispose();

            MainThreadChartColorsViewModel.Dispose();
        }
    }
}
