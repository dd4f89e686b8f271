/*
 * Shows a message box explaining that a stop-loss or take-profit price was adjusted, naming both
 * the corrected price and the rejected one.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;
using Core.Framework.Extension.Cancellation;

namespace Mobile.ViewModels.Targets.Trade
{
	[Export(InstanceKind.Single, "Chart", typeof(ITargetProtectionPopupService))]
	public class TargetProtectionPopupService : ITargetProtectionPopupService
	{
		private readonly IDialogService _dialogService;

		public TargetProtectionPopupService(IDialogService dialogService)
		{
			_dialogService = dialogService;
		}

		/// <summary>
		/// A guaranteed stop loss swaps both the full title and the short label for their
		/// guaranteed variants.
		/// </summary>
		public void ShowStopLossPopup(bool isGuaranteedStopLossChecked, decimal? correctedPrice, decimal? invalidPrice)
		{
			var protectionTitle = isGuaranteedStopLossChecked
				? MobileStrings.GuaranteedStopLoss
				: MobileStrings.StopLoss;
			var shortProtectionString = isGuaranteedStopLossChecked
				? MobileStrings.GSL
				: MobileStrings.SL;

			ShowDialog(protectionTitle, shortProtectionString, correctedPrice, invalidPrice);
		}

		public void ShowTakeProfitPopup(decimal? availablePrice, decimal? invalidPrice)
		{
			ShowDialog(MobileStrings.TakeProfit, MobileStrings.TP, availablePrice, invalidPrice);
		}

		private void ShowDialog(string protectionTitle, string shortProtectionString, decimal? correctedPrice, decimal? invalidPrice)
		{
			// The placeholders map as 0 for the title, 1 for the corrected price, 2 for the short
			// label and 3 for the rejected price; a null price formats as an empty string.
			var dialogMessage = string.Format(
				MobileStrings._0_Price_1_WasSetInOrderToKeepMin_2_Distance_0_ProvidedByTradingCentral_3, 
				protectionTitle,
				correctedPrice,
				shortProtectionString,
				invalidPrice);

			// The title doubles as the dialog caption, and the dialog has a single acknowledge
			// button and no cancellation.
			_dialogService.ShowMessageBoxAsync(
				protectionTitle,
				dialogMessage,
				MobileStrings.GotIt,
				PublicCancellationToken.None);
		}
	}
}
