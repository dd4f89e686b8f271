/*
 * Doubles an existing position by building a command from the modify-position factory.
 * PositionCommandBase runs the shared flow, and this class supplies only the availability check
 * and the command. Unlike ClosePositionCommand, the VWAP mode is not taken from the caller but is
 * always live data.
 */
using Common.Domain.Connection;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.Symbols.SymbolStatus.Factories;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Positions.Modification;
using Mobile.ViewModels.Services.QuickTrade;

namespace Mobile.ViewModels.Commands
{
    public class DoublePositionCommand : PositionCommandBase, IDoublePositionCommand
    {
        private readonly string _methodName;

        public DoublePositionCommand(IPosition position,
                                     string methodName,
                                     IPositionCommandExecutionContext executionContext,
                                     ITradingCommandService tradingCommandService,
                                     IServerConnectionStatusProvider serverConnectionStatusProvider,
                                     IModifyPositionCommandFactory modifyPositionCommandFactory,
                                     ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
                                     IQuickTradeCheckToleranceSettingsService quickTradeCheckToleranceSettingsService)
            : base(position, executionContext, tradingCommandService, serverConnectionStatusProvider, modifyPositionCommandFactory, symbolStatusValueSourceFactory, quickTradeCheckToleranceSettingsService)
        {
            _methodName = methodName;
        }

        protected override bool CanExecutePositionCommand()
        {
            // Doubling adds to the position in its own direction, so the symbol status is asked
            // whether market-order modification is allowed for that trade side.
            return SymbolStatusValueSource.Value.IsMarketOrderModificationAllowed(Position.TradeSide);
        }

        protected override ITradeCommand GetPositionCommand()
        {
            // The tolerance setting is read at execution time, so a change to the quick-trade
            // tolerance applies to the next double.
            return ModifyPositionCommandFactory.DoublePositionCommand(Position, _methodName, VwapCalculationMode.LiveData, QuickTradeCheckToleranceSettingsService.CheckTolerance);
        }
    }
}
