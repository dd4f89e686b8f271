/*
 * Closes an open position by building a close command from the modify-position factory.
 * PositionCommandBase runs the shared checks and execution, and this class supplies only the
 * symbol-status condition and the command to send. The method string and VWAP mode are fixed at
 * construction and passed through unchanged.
 */
using Common.Domain.Connection;
using Common.Domain.Symbols;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.Symbols.SymbolStatus.Factories;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Positions.Modification;
using Common.Domain.ValueSources;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.QuickTrade;

namespace Mobile.ViewModels.Commands
{
    public class ClosePositionCommand : PositionCommandBase, IClosePositionCommand
    {
        private readonly string _method;
        private readonly VwapCalculationMode _vwapCalculationMode;

        public ClosePositionCommand(IPosition position,
                                    IPositionCommandExecutionContext executionContext,
                                    string method,
                                    VwapCalculationMode vwapCalculationMode,
                                    ITradingCommandService tradingCommandService,
                                    IServerConnectionStatusProvider serverConnectionStatusProvider,
                                    IModifyPositionCommandFactory modifyPositionCommandFactory,
                                    ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
                                    IQuickTradeCheckToleranceSettingsService quickTradeCheckToleranceSettingsService)
            : base(position, executionContext, tradingCommandService, serverConnectionStatusProvider, modifyPositionCommandFactory, symbolStatusValueSourceFactory, quickTradeCheckToleranceSettingsService)
        {
            _method = method;
            _vwapCalculationMode = vwapCalculationMode;
        }

        protected override bool CanExecutePositionCommand()
        {
            // The close is sent as a market order, so it is allowed only while the symbol status
            // permits market-order closes.
            return SymbolStatusValueSource.Value.IsMarketOrderCloseAllowed;
        }

        protected override ITradeCommand GetPositionCommand()
        {
            // The check tolerance is read on each call, so the latest quick-trade tolerance
            // setting applies at the moment of execution.
            return ModifyPositionCommandFactory.ClosePositionCommand(Position, _method, QuickTradeCheckToleranceSettingsService.CheckTolerance, _vwapCalculationMode);
        }
    }
}
