/*
 * Asks the user to confirm cancelling one pending order and, only on a yes, sends a cancel trade
 * command through the trading command service. Whether the command may run depends on two live
 * inputs, the server connection being ready and the order's symbol status allowing pending-order
 * cancellation, and a change in either raises CanExecuteChanged. The constructor subscribes to
 * both sources and Dispose removes those subscriptions and disposes the symbol status source, so
 * each instance must be disposed.
 */
using Common.Domain.Connection;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.Symbols.SymbolStatus.Factories;
using Common.Domain.Trading;
using Common.Domain.Trading.Delete;
using Common.Domain.Trading.Orders;
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Async;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Services.Dialogs;
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Mobile.ViewModels.Commands
{
    [Export(InstanceKind.PerDependency, typeof(ICancelPendingOrderCommand))]
    public class CancelPendingOrderCommand : AsyncMobileCommandWithBusyBase, ICancelPendingOrderCommand
    {
        private readonly IDialogService _dialogService;
        private readonly IOrder _order;
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
        private readonly ISizeFormatter _sizeFormatter;
        private readonly IValueSourcePerDependency<ISymbolStatus> _symbolStatusValueSource;
        private readonly ITradeCommandFactory _tradeCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;

        public CancelPendingOrderCommand(IOrder order,
                                         IDialogService dialogService,
                                         ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
                                         ITradeCommandFactory tradeCommandFactory,
                                         ITradingCommandService tradingCommandService,
                                         ISizeFormatter sizeFormatter,
                                         IBusyAsyncOperationFactory busyAsyncOperationFactory,
                                         IServerConnectionStatusProvider serverConnectionStatusProvider)
            : base(busyAsyncOperationFactory, true)
        {
            _order = order;
            _dialogService = dialogService;
            _tradeCommandFactory = tradeCommandFactory;
            _tradingCommandService = tradingCommandService;
            _sizeFormatter = sizeFormatter;
            _serverConnectionStatusProvider = serverConnectionStatusProvider;
            // The symbol status source is created for this order's symbol and owned by this
            // command, which is why Dispose disposes it.
            _symbolStatusValueSource = symbolStatusValueSourceFactory.CreateValueSource(_order.SymbolModel);
            // Wiring Invalidated to RaiseCanExecuteChanged makes bound controls query
            // CanExecuteImpl again when the symbol's trading status changes.
            _symbolStatusValueSource.Invalidated += RaiseCanExecuteChanged;
            _serverConnectionStatusProvider.IsReadyChanged += OnServerConnectionStatusProviderIsReadyChanged;
        }

        private void OnServerConnectionStatusProviderIsReadyChanged()
        {
            RaiseCanExecuteChanged();
        }

        protected async override Task ExecuteImpl()
        {
            // Size is formatted against the order's symbol so the confirmation text shows it with
            // that symbol's size rules.
            var formattedSize = _sizeFormatter.Format(_order.SubmittedSize, _order.SymbolModel);
            var message = string.Format(LocalizedStrings.MobileStrings.CancelOrder_0_1_of_2_at_3_OID_4,
                _order.TypeString, formattedSize, _order.SymbolName, _order.EntryPrice, _order.Id);
            // The dialog is shown with no cancellation token, so it stays open until the user
            // answers.
            var confirmResult = await _dialogService.ShowConfirmationAsync(LocalizedStrings.MobileStrings.Orders_CancelOneConfirmationTitle, message, LocalizedStrings.MobileStrings.YesCancelOrder, LocalizedStrings.MobileStrings.NoKeepIt, PublicCancellationToken.None);

            // Any result other than success with true, such as a "keep it" answer or a failed
            // dialog, ends here without sending anything.
            if (!confirmResult.SucceededWith(true))
            {
                return;
            }

            var command = _tradeCommandFactory.CancelOrderCommand(_order);
            // The cancel command is handed to the trading service and not awaited here.
            _tradingCommandService.ExecuteCommandWithNotification(command);
        }

        protected override bool CanExecuteImpl()
        {
            // Both conditions must hold; losing the connection or a symbol status that forbids
            // cancellation makes the command unavailable.
            return _serverConnectionStatusProvider.IsReady && _symbolStatusValueSource.Value.IsPendingOrderCancelAllowed;
        }

        public override void Dispose()
        {
            // Unsubscribing comes before disposing the source so no late Invalidated event reaches
            // this command.
            _serverConnectionStatusProvider.IsReadyChanged -= OnServerConnectionStatusProviderIsReadyChanged;
            _symbolStatusValueSource.Invalidated -= RaiseCanExecuteChanged;
            _symbolStatusValueSource.Dispose();
            base.Dispose();
        }
    }
}
