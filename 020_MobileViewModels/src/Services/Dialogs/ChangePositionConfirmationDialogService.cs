/*
 * Formats a confirmation message for a trading position and shows it in an OK/Cancel dialog,
 * returning true only when the dialog succeeds with the value true. The side, formatted size and
 * translated symbol name are computed first and substituted, with the position id, into the
 * caller's format string.
 */
using System.Threading.Tasks;
using Common.Domain.Trading.Positions;
using Common.ViewModels.Formatting;
using Common.ViewModels.Positions;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.LocalizedStrings;
using Mobile.LocalizedStrings.Symbols;

namespace Mobile.ViewModels.Services.Dialogs
{
    [Export(InstanceKind.Single, typeof(IChangePositionConfirmationDialogService))]
    public class ChangePositionConfirmationDialogService : IChangePositionConfirmationDialogService
    {
        private readonly IDialogService _dialogService;
        private readonly ISizeFormatter _sizeFormatter;
        private readonly ISymbolNameTranslatorService _symbolNameTranslatorService;

        public ChangePositionConfirmationDialogService(IDialogService dialogService,
            ISizeFormatter sizeFormatter,
            ISymbolNameTranslatorService symbolNameTranslatorService)
        {
            _dialogService = dialogService;
            _sizeFormatter = sizeFormatter;
            _symbolNameTranslatorService = symbolNameTranslatorService;
        }

        public async Task<bool> ShowDialogAsync(IPosition position, string title, string messageStringFormat)
        {
            // Asserts the main thread before any formatting or dialog work, so callers must invoke
            // this from the main thread.
            ThreadAssert.IsMain();

            var tradeSide = position.TradeSide.ToLocalizedString();
            var size = _sizeFormatter.Format(position.Size, position.Symbol);
            var displaySymbol = _symbolNameTranslatorService.Translate(position.SymbolName, true);
            
            // The caller's format receives {0} as the localized side, {1} as the formatted size,
            // {2} as the display symbol and {3} as the position id, in that order.
            var confirmationMessage = string.Format(messageStringFormat, tradeSide, size, displaySymbol, position.Id);
            
            // A cancelled or failed dialog and an answer of false both map to false through
            // SucceededWith.
            return (await _dialogService.ShowConfirmationAsync(title, confirmationMessage, MobileStrings.OK,
                    MobileStrings.Cancel,
                    PublicCancellationToken.None)
                ).SucceededWith(true);
        }
    }
}
