/*
 * Concrete position command for reversing a position. On top of the base checks, it requires the
 * symbol status to allow a market-order reverse for the position's trade side. Each execution
 * builds a new trade command through IModifyPositionCommandFactory.
 */
using Common.Domain.Symbols.SymbolStatus.Factories;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Positions.Modification;
using Mobile.ViewModels.Services.QuickTrade;
using Common.Domain.Connection;

namespace Mobile.ViewModels.Commands
{
    /// <summary>
    /// Reverses the position with VwapCalculationMode.LiveData and the current quick-trade
    /// tolerance setting.
    /// </summary>
    public class ReversePositionCommand : PositionCommandBase, IReversePositionCommand
    {
        /// <summary>
        /// Passed unchanged to the factory with every reverse request.
        /// </summary>
        private readonly string _method;

        public ReversePositionCommand(
            IPosition position,
            IPositionCommandExecutionContext executionContext,
            string method,
            ITradingCommandService tradingCommandService,
            IServerConnectionStatusProvider serverConnectionStatusProvider,
            IModifyPositionCommandFactory modifyPositionCommandFactory,
            ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
            IQuickTradeCheckToleranceSettingsService quickTradeCheckToleranceSettingsService)
            : base(
                position,
                executionContext,
                tradingCommandService,
                serverConnectionStatusProvider,
                modifyPositionCommandFactory,
                symbolStatusValueSourceFactory,
                quickTradeCheckToleranceSettingsService)
        {
            _method = method;
        }

        protected override bool CanExecutePositionCommand()
        {
            // Read from the current symbol status on every availability check. When that status is
            // invalidated, the base raises CanExecuteChanged, so this answer is re-evaluated.
            return SymbolStatusValueSource.Value.IsMarketOrderReverseAllowed(Position.TradeSide);
        }

        protected override ITradeCommand GetPositionCommand()
        {
            // A fresh trade command is built on every execution, and the tolerance setting is read
            // at that moment, so a settings change applies to the next reverse.
            return ModifyPositionCommandFactory.ReversePositionCommand(Position, _method, VwapCalculationMode.LiveData, QuickTradeCheckToleranceSettingsService.CheckTolerance);
        }
    }
}
