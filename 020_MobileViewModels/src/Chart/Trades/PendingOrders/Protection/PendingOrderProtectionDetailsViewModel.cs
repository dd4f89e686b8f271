/*
 * Protection details for a pending order. All behavior comes from the shared protection details
 * base, and only the text shown when removal is confirmed is changed.
 */
using Common.Domain.Trade.Calculations;
using Mobile.Domain.Protection;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Trades.Positions.Protection;
using Mobile.ViewModels.Chart.Trades.Positions.Protection.Details;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.Protection
{
	public class PendingOrderProtectionDetailsViewModel : ProtectionDetailsViewModel
	{
		public PendingOrderProtectionDetailsViewModel(
			IProtection protection,
			IProtectionProfitFormattedWithPrefixValueSourceFactory formattedProtectionProfitValueSourceFactory,
			IDialogService dialogService,
			IProtectionPriceValueSource protectionPriceValueSource,
			IPipsCalculationService pipsCalculationService,
			IPipsFormatService pipsFormatService)
			: base(protection,
				  formattedProtectionProfitValueSourceFactory,
				  dialogService,
				  protectionPriceValueSource,
				  pipsCalculationService,
				  pipsFormatService)
		{
		}
		
		/// <summary>
		/// Supplies the pending-order wording for the confirmation dialog raised by the base class
		/// before a protection is removed.
		/// </summary>
		protected override string GetRemoveProtectionConfirmationMessage()
		{
			return MobileStrings.PendingOrderProtection_RemoveProtectionConfirmationMessage;
		}
	}
}
