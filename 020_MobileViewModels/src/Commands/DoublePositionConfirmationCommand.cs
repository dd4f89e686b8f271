/*
 * Puts a confirmation dialog in front of the double-position command. The constructor passes every
 * dependency except the dialog service to the base. Execution first awaits the dialog and only
 * then runs the base execution. If the user declines, or the base command can no longer execute
 * when the dialog closes, the method returns without calling the base.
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
    /// <summary>
    /// Asks the user to confirm before doubling the position.
    /// </summary>
    public class DoublePositionConfirmationCommand : DoublePositionCommand, IDoublePositionConfirmationCommand
    {
        /// <summary>
        /// Its awaited boolean result from ShowDialogAsync is the gate for the whole execution.
        /// </summary>
        private readonly IChangePositionConfirmationDialogService _changePositionConfirmationDialogService;

        public DoublePositionConfirmationCommand(
            IPosition position,
            string method,
            IPositionCommandExecutionContext executionContext,
            ITradingCommandService tradingCommandService,
            IServerConnectionStatusProvider serverConnectionStatusProvider,
            IModifyPositionCommandFactory modifyPositionCommandFactory,
            ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
            IQuickTradeCheckToleranceSettingsService quickTradeCheckToleranceSettingsService,
            IChangePositionConfirmationDialogService changePositionConfirmationDialogService)
            : base(
                position,
                method,
                executionContext,
                tradingCommandService,
                serverConnectionStatusProvider,
                modifyPositionCommandFactory,
                symbolStatusValueSourceFactory,
                quickTradeCheckToleranceSettingsService)
        {
            _changePositionConfirmationDialogService = changePositionConfirmationDialogService;
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so CanExecuteForMainThread runs only after a confirmed
        /// dialog. A declined dialog returns at once without touching the base.
        /// </summary>
        protected override async Task ExecuteForMainThread()
        {
            // CanExecute is checked again after the dialog closes, because the state may have
            // changed while it was open.
            if (await _changePositionConfirmationDialogService.ShowDialogAsync(Position, MobileStrings.DoublePosition, MobileStrings.DoublePosition_0_1_of_2_PID_3)
                && CanExecuteForMainThread())
            {
                // Awaited, so an exception from the base execution surfaces through this method's
                // task.
                await base.ExecuteForMainThread();
            }
        }
    }
}
