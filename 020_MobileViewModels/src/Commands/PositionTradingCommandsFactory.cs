/*
 * Builds the position trading commands. It holds the services they need and combines them with the
 * position, execution context and method string given on each call. Each kind has a plain variant
 * and a confirmation variant, and only the confirmation variants receive the dialog service. Only
 * the close commands take a VwapCalculationMode from the caller. Passing the same execution
 * context to several commands makes them lock one another while any of them has a trade
 * outstanding.
 */
using Common.Domain.Connection;
using Common.Domain.Symbols.SymbolStatus.Factories;
using Common.Domain.Trading;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Positions.Modification;
using Core.Container.Attributes;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.QuickTrade;

namespace Mobile.ViewModels.Commands
{
    [Export(InstanceKind.Single, typeof(IPositionTradingCommandsFactory))]
    public class PositionTradingCommandsFactory : IPositionTradingCommandsFactory
    {
        /// <summary>
        /// Injected once and shared by every command this factory creates; the fields are readonly
        /// and never replaced.
        /// </summary>
        private readonly ITradingCommandService _tradingCommandService;
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
        private readonly IModifyPositionCommandFactory _modifyPositionCommandFactory;
        private readonly ISymbolStatusValueSourceFactory _symbolStatusValueSourceFactory;
        private readonly IQuickTradeCheckToleranceSettingsService _quickTradeCheckToleranceSettingsService;
        private readonly IChangePositionConfirmationDialogService _changePositionConfirmationDialogService;

        public PositionTradingCommandsFactory(
            ITradingCommandService tradingCommandService,
            IServerConnectionStatusProvider serverConnectionStatusProvider,
            IModifyPositionCommandFactory modifyPositionCommandFactory,
            ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
            IQuickTradeCheckToleranceSettingsService quickTradeCheckToleranceSettingsService,
            IChangePositionConfirmationDialogService changePositionConfirmationDialogService)
        {
            _tradingCommandService = tradingCommandService;
            _serverConnectionStatusProvider = serverConnectionStatusProvider;
            _modifyPositionCommandFactory = modifyPositionCommandFactory;
            _symbolStatusValueSourceFactory = symbolStatusValueSourceFactory;
            _quickTradeCheckToleranceSettingsService = quickTradeCheckToleranceSettingsService;
            _changePositionConfirmationDialogService = changePositionConfirmationDialogService;
        }

        public IClosePositionCommand CreateClosePositionCommand(
            IPosition position,
            IPositionCommandExecutionContext executionContext,
            string method,
            Common.Domain.Trading.Parameters.VwapCalculationMode vwapCalculationMode)
        {
            // Receives every held service except the confirmation dialog service, which this
            // variant does not take.
            return new ClosePositionCommand(
                position,
                executionContext,
                method,
                vwapCalculationMode,
                _tradingCommandService,
                _serverConnectionStatusProvider,
                _modifyPositionCommandFactory,
                _symbolStatusValueSourceFactory,
                _quickTradeCheckToleranceSettingsService);
        }

        /// <summary>
        /// Takes the same arguments as CreateClosePositionCommand, plus the confirmation dialog
        /// service appended last.
        /// </summary>
        public IClosePositionConfirmationCommand CreateClosePositionConfirmationCommand(
            IPosition position,
            IPositionCommandExecutionContext executionContext,
            string method,
            Common.Domain.Trading.Parameters.VwapCalculationMode vwapCalculationMode)
        {
            // The caller's vwapCalculationMode is passed on, as for the plain close command.
            return new ClosePositionConfirmationCommand(
                position,
                executionContext,
                method, vwapCalculationMode,
                _tradingCommandService,
                _serverConnectionStatusProvider,
                _modifyPositionCommandFactory,
                _symbolStatusValueSourceFactory,
                _quickTradeCheckToleranceSettingsService,
                _changePositionConfirmationDialogService);
        }

        public IDoublePositionCommand CreateDoublePositionCommand(
            IPosition position,
            IPositionCommandExecutionContext executionContext,
            string method)
        {
            // DoublePositionCommand takes method before executionContext, unlike the close and
            // reverse constructors; keep this order when editing the call.
            return new DoublePositionCommand(
                position,
                method,
                executionContext,
                _tradingCommandService,
                _serverConnectionStatusProvider,
                _modifyPositionCommandFactory,
                _symbolStatusValueSourceFactory,
                _quickTradeCheckToleranceSettingsService);
        }

        public IDoublePositionConfirmationCommand CreateDoublePositionConfirmationCommand(
                IPosition position,
                IPositionCommandExecutionContext executionContext,
                string method)
        {
            // Uses the same argument order as the plain double command, with the dialog service
            // appended last.
            return new DoublePositionConfirmationCommand(
                position,
                method,
                executionContext,
                _tradingCommandService,
                _serverConnectionStatusProvider,
                _modifyPositionCommandFactory,
                _symbolStatusValueSourceFactory,
                _quickTradeCheckToleranceSettingsService,
                _changePositionConfirmationDialogService);
        }

        public IReversePositionCommand CreateReversePositionCommand(
                IPosition position,
                IPositionCommandExecutionContext executionContext,
                string method)
        {
            // Returns a new ReversePositionCommand on every call. It subscribes to several
            // services in its constructor, so the caller should dispose it to release those
            // subscriptions. No vwap mode comes from the caller here.
            return new ReversePositionCommand(
                position,
                executionContext,
                method,
                _tradingCommandService,
                _serverConnectionStatusProvider,
                _modifyPositionCommandFactory,
                _symbolStatusValueSourceFactory,
                _quickTradeCheckToleranceSettingsService);
        }

        public IReversePositionConfirmationCommand CreateReversePositionConfirmationCommand(
            IPosition position,
            IPositionCommandExecutionContext executionContext,
            string method)
        {
            // The created command shows a confirmation dialog first and re-checks availability
            // after the user confirms.
            return new ReversePositionConfirmationCommand(
                position,
                executionContext,
                method,
                _tradingCommandService,
                _serverConnectionStatusProvider,
                _modifyPositionCommandFactory,
                _symbolStatusValueSourceFactory,
                _quickTradeCheckToleranceSettingsService,
                _changePositionConfirmationDialogService);
        }
    }
}
