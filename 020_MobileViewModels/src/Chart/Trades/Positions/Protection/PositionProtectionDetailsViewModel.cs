/*
 * A protection details view model for an open position. It passes all its services unchanged to
 * ProtectionDetailsViewModel and only supplies the position-specific text used to confirm removing
 * a protection.
 */
using Mobile.Domain.Protection;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Trades.Positions.Protection.Details;
using Mobile.ViewModels.Services.Dialogs;
using Common.Domain.Trade.Calculations;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    public class PositionProtectionDetailsViewModel : ProtectionDetailsViewModel
    {
        public PositionProtectionDetailsViewModel(IProtection protection,
                                                  IProtectionProfitFormattedWithPrefixValueSourceFactory formattedProtectionProfitValueSourceFactory,
                                                  IDialogService dialogService, IProtectionPriceValueSource protectionPriceValueSource,
                                                  IPipsCalculationService pipsCalculationService, IPipsFormatService pipsFormatService)
            : base(protection, formattedProtectionProfitValueSourceFactory, dialogService, protectionPriceValueSource, pipsCalculationService,
                   pipsFormatService) { }

        /// <summary>
        /// This is the base class's hook for the removal confirmation text. Here it returns the
        /// localized string for position protections.
        /// </summary>
        protected override string GetRemoveProtectionConfirmationMessage() => MobileStrings.PositionProtection_RemoveProtectionConfirmationMessage;
    }
}
