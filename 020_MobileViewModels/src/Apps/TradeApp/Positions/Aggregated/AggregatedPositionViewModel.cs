/*
 * Presents an aggregated position as an expandable row whose children are view models of its
 * source positions. It follows the aggregate through event subscriptions. Recalculated refreshes
 * only the profit fields, Updated rebuilds the size text and re-announces every property, and
 * symbol status invalidation re-checks whether Close may run. Closing asks for confirmation and
 * then sends one close request per source position. Dispose detaches these handlers and releases
 * the value source, collection, command and size view model it holds.
 */
using System;
using System.Collections.Generic;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Common.Domain;
using Common.Domain.Trading;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Positions.Aggregation;
using Common.Domain.Trading.TradingQueue;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.Symbols.SymbolStatus.Factories;
using Common.Domain.ValueSources;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;
using Common.ViewModels.Collections;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Commands;
using Common.ViewModels.Threading;
using Core.Framework.Extension.Cancellation;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated
{
    [Export(InstanceKind.PerDependency, typeof(IAggregatedPositionViewModel), typeof(AggregatedPositionViewModel))]
    public class AggregatedPositionViewModel : ExpandableViewModelBase<IPositionViewModel>, IAggregatedPositionViewModel
    {
        private readonly ICloseAggregatedPositionsParametersFactory _closeAggregatedPositionsParametersFactory;
        private readonly IClosePositionsService _closePositionsService;
        private readonly IDialogService _dialogService;
        private readonly IFormattedSizeValueSourceViewModelFactory _formattedSizeValueSourceViewModelFactory;
        private readonly IViewModelCollection<IPositionViewModel> _itemsViewModelsCollection;
        private readonly ICalculatedField<decimal?> _netProfit;
        private readonly ICalculatedField<ProfitSign> _netProfitSign;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly IValueSourcePerDependency<ISymbolStatus> _symbolStatusValueSource;
        /// <summary>
        /// Token of the confirmation dialog currently shown, if any. It is replaced on each Close
        /// and cancelled on Dispose.
        /// </summary>
        private IPrivateCancellationToken? _dialogCancellationToken;

        public AggregatedPositionViewModel(IAggregatedPosition aggregatedPosition,
                                           IClosePositionsService closePositionsService,
                                           IFactory<IPosition, IPositionViewModel> positionsViewModelFactory,
                                           IViewModelCollectionFactory viewModelCollectionFactory,
                                           IDialogService dialogService,
                                           ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
                                           IFormattedSizeValueSourceViewModelFactory formattedSizeValueSourceViewModelFactory,
                                           ICloseAggregatedPositionsParametersFactory closeAggregatedPositionsParametersFactory,
                                           IMobileRelayCommandFactory mobileRelayCommandFactory,
                                           IPrivateCancellationTokenFactory privateCancellationTokenFactory)
            : base(mobileRelayCommandFactory)
        {
            _closePositionsService = closePositionsService;
            _dialogService = dialogService;
            _formattedSizeValueSourceViewModelFactory = formattedSizeValueSourceViewModelFactory;
            _closeAggregatedPositionsParametersFactory = closeAggregatedPositionsParametersFactory;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            AggregatedPosition = aggregatedPosition;

            // The symbol status value source feeds CanClose. Its Invalidated event is the only
            // trigger for re-checking whether the close command can run.
            _symbolStatusValueSource = symbolStatusValueSourceFactory.CreateValueSource(AggregatedPosition.Symbol);
            _symbolStatusValueSource.Invalidated += OnSymbolStatusValueSourceInvalidated;

            SymbolName = aggregatedPosition.Symbol.Name;
            // These calculated fields read the aggregate's profit values under the given property
            // names and are refreshed only from AggregatedPositionRecalculated.
            _netProfit = CalculatedFields.CreateCalculatedField(this, nameof(NetProfit), () => AggregatedPosition.NetProfit);
            _netProfitSign = CalculatedFields.CreateCalculatedField(this, nameof(NetProfitSign), () => AggregatedPosition.NetProfitSign);

            AggregatedPosition.Updated += AggregatedPositionUpdated;
            AggregatedPosition.Recalculated += AggregatedPositionRecalculated;

            // Child view models follow AggregatedPosition.SourcePositions. The comparer matches a
            // source position to the child view model whose Position equals it by ==.
            _itemsViewModelsCollection = viewModelCollectionFactory
                .Create(
                    AggregatedPosition.SourcePositions,
                    positionsViewModelFactory.Create,
                    (model, viewModel) => model == viewModel.Position);

            CloseCommand = new MobileRelayCommand(Close, CanClose);

            UpdateFormattedSize();
        }

        public IAggregatedPosition AggregatedPosition { get; }

        public string SymbolName { get; }

        /// <summary>
        /// Rounded to the symbol's price precision through its DigitsInfo.
        /// </summary>
        public decimal? Price => AggregatedPosition.Symbol.DigitsInfo.RoundPrice(AggregatedPosition.EntryPrice);

        public decimal? NetProfit => _netProfit.Value;

        public TradeSide Side => AggregatedPosition.TradeSide;

        public ProfitSign NetProfitSign => _netProfitSign.Value;

        public DateTime? EntryTime => AggregatedPosition.OpenTime;

        public override IEnumerable<IPositionViewModel> Items => _itemsViewModelsCollection;
        public IMobileCommand CloseCommand { get; }

        public IThreadSafeValueSourceViewModel<string>? FormattedSize { get; private set; }

        private void UpdateFormattedSize()
        {
            // The previous size view model is disposed before its replacement is created, so
            // repeated Updated events do not leave earlier ones alive.
            FormattedSize?.Dispose();
            FormattedSize = _formattedSizeValueSourceViewModelFactory.Create(AggregatedPosition.Symbol, AggregatedPosition.Size);
        }
        
        /// <summary>
        /// This is async void because it runs as a command action. Cancellation of the dialog is
        /// caught here, and positions are closed only after the user confirms.
        /// </summary>
        private async void Close()
        {
            // Cancelling the previous token first means a dialog still open from an earlier tap is
            // cancelled before the new one is shown.
            RecreateDialogCancellationToken();

            try
            {
                var dialogResult = await _dialogService.ShowModalConfirmationAsync(
                    MobileStrings.Positions_CloseAllConfirmationTitle,
                    string.Format(MobileStrings.Positions_CloseAllSymbolNameTradeSideConfirmationText, SymbolName, Converters.TradeSideToStringConverter.Convert(Side)),
                    MobileStrings.Yes,
                    MobileStrings.Cancel,
                    _dialogCancellationToken?.PublicToken);

                // Any result other than a successful true, such as Cancel or a failed dialog,
                // leaves the positions open.
                if (!dialogResult.SucceededWith(true))
                {
                    return;
                }
            }
            catch (OperationCanceledException)
            {
                // Reached when the token is cancelled while the dialog waits, either by a newer
                // Close or by Dispose. Nothing is closed.
                return;
            }

            // The method name tradeWatch goes into every close parameter the factory builds for
            // the source positions.
            var closePositionParameters = _closeAggregatedPositionsParametersFactory.Create(AggregatedPosition, "tradeWatch");

            _closePositionsService.ClosePositions(closePositionParameters);
        }

        private void RecreateDialogCancellationToken()
        {
            _dialogCancellationToken?.Cancel();
            _dialogCancellationToken = _privateCancellationTokenFactory.Create();
        }

        private bool CanClose()
        {
            // Close is allowed only while the symbol's current status permits closing with a
            // market order.
            return _symbolStatusValueSource.Value.IsMarketOrderCloseAllowed;
        }

        private void OnSymbolStatusValueSourceInvalidated()
        {
            CloseCommand.RaiseCanExecuteChanged();
        }

        private void AggregatedPositionRecalculated()
        {
            _netProfit.Refresh();
            _netProfitSign.Refresh();
        }

        /// <summary>
        /// The size may have changed, so the size view model is rebuilt before every property is
        /// re-announced.
        /// </summary>
        private void AggregatedPositionUpdated()
        {
            UpdateFormattedSize();
            RaiseAllPropertiesChanged();
        }

        public override void Dispose()
        {
            // Handlers are detached before the value source and collections are disposed, so no
            // event reaches this view model while it is torn down.
            AggregatedPosition.Updated -= AggregatedPositionUpdated;
            AggregatedPosition.Recalculated -= AggregatedPositionRecalculated;
            _symbolStatusValueSource.Invalidated -= OnSymbolStatusValueSourceInvalidated;
            _symbolStatusValueSource.Dispose();
            _dialogCancellationToken?.Cancel();
            _itemsViewModelsCollection.Dispose();
            CloseCommand.Dispose();
            FormattedSize?.Dispose();
            
            base.Dispose();
        }
    }
}
