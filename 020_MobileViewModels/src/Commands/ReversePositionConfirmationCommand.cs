/*
 * Puts a user confirmation in front of the reverse command. ExecuteForMainThread awaits the
 * change-position dialog for this position and only then runs the inherited reverse execution. The
 * availability rules and the trade command are therefore the same as ReversePositionCommand's.
 */
using System.Threading.Tasks;
using Common.Domain.Symbols.SymbolStatus.Factories;
using Common.Domain.Trading;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Positions.Modification;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.QuickTrade;
using Common.Domain.Connection;

namespace Mobile.ViewModels.Commands
{
    public class ReversePositionConfirmationCommand : ReversePositionCommand, IReversePositionConfirmationCommand
    {
        private readonly IChangePositionConfirmationDialogService _changePositionConfirmationDialogService;

        public ReversePositionConfirmationCommand(
            IPosition position,
            IPositionCommandExecutionContext executionContext,
            string method,
            ITradingCommandService tradingCommandService,
            IServerConnectionStatusProvider serverConnectionStatusProvider,
            IModifyPositionCommandFactory modifyPositionCommandFactory,
            ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
            IQuickTradeCheckToleranceSettingsService quickTradeCheckToleranceSettingsService,
            IChangePositionConfirmationDialogService changePositionConfirmationDialogService)
            : base(
                position,
                executionContext,
                method,
                tradingCommandService,
                serverConnectionStatusProvider,
                modifyPositionCommandFactory,
                symbolStatusValueSourceFactory,
                quickTradeCheckToleranceSettingsService)
        {
            _changePositionConfirmationDialogService = changePositionConfirmationDialogService;
        }

        protected override async Task ExecuteForMainThread()
        {
            // Two conditions must hold. The dialog must return true, and availability is checked
            // again because the context, connection or symbol status may have changed while the
            // dialog was open. Without the re-check, the base could try to lock an already locked
            // context, whose setter throws.
            if (await _changePositionConfirmationDialogService.ShowDialogAsync(Position, MobileStrings.ReversePosition, MobileStrings.ReversePosition_0_1_of_2_PID_3)
                && CanExecuteForMainThread())
            {
                // The base also returns without sending if the command was disposed while the
                // dialog was open.
                await base.ExecuteForMainThread();
            }
        }
    }
}
