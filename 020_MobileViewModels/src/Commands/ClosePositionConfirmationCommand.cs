/*
 * Puts a confirmation dialog in front of closing a position. The dialog shows the position with a
 * localized title and message template. Only when the user confirms, and the command can still
 * run, does execution pass to ClosePositionCommand, which builds and sends the close command.
 */
using Common.Domain.Connection;
using Common.Domain.Symbols.SymbolStatus.Factories;
using Common.Domain.Trading;
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Positions.Modification;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.QuickTrade;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Commands
{
    public class ClosePositionConfirmationCommand : ClosePositionCommand, IClosePositionConfirmationCommand
    {
        private readonly IChangePositionConfirmationDialogService _changePositionConfirmationDialogService;

        public ClosePositionConfirmationCommand(IPosition position,
                                                IPositionCommandExecutionContext executionContext,
                                                string method,
                                                VwapCalculationMode vwapCalculationMode,
                                                ITradingCommandService tradingCommandService,
                                                IServerConnectionStatusProvider serverConnectionStatusProvider,
                                                IModifyPositionCommandFactory modifyPositionCommandFactory,
                                                ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
                                                IQuickTradeCheckToleranceSettingsService quickTradeCheckToleranceSettingsService,
                                                IChangePositionConfirmationDialogService changePositionConfirmationDialogService)
            : base(position, executionContext, method, vwapCalculationMode, tradingCommandService, serverConnectionStatusProvider, modifyPositionCommandFactory, symbolStatusValueSourceFactory, quickTradeCheckToleranceSettingsService)
        {
            // This dialog service is the only dependency added on top of ClosePositionCommand's
            // inputs.
            _changePositionConfirmationDialogService = changePositionConfirmationDialogService;
        }

        protected async override Task ExecuteForMainThread()
        {
            var isConfirmed = await _changePositionConfirmationDialogService.ShowDialogAsync(Position, LocalizedStrings.MobileStrings.Positions_CloseOneConfirmationTitle, LocalizedStrings.MobileStrings.ClosePosition_0_1_of_2_PID_3);
            // CanExecuteForMainThread is checked again after the awaited dialog because the
            // connection or symbol status may have changed while the dialog was open; without it,
            // a confirmed but no-longer-allowed close would still be sent.
            if (isConfirmed && CanExecuteForMainThread())
            {
                await base.ExecuteForMainThread();
            }
        }
    }
}
