/*
 * Checks quick-trade stop-loss pips against a maximum from Constants and a minimum from
 * MobileConstants. It returns a localized message naming the broken limit, or an empty string. The
 * maximum is tested first.
 */
using Common.Domain;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.Base;

namespace Mobile.ViewModels.Validation.Protection
{
	[Export(InstanceKind.Single, typeof(IQuickTradeStopLossPipsRangeValidator))]
	public class QuickTradeStopLossPipsRangeValidator : IQuickTradeStopLossPipsRangeValidator
	{
		public string GetErrorFor(IProtectionViewModel viewModel)
		{
			if (viewModel.PipsValue > Constants.MaximumPipsForStopLoss)
			{
				return string.Format(MobileStrings.TheMaximumValueIs_0, Constants.MaximumPipsForStopLoss);
			}

			if (viewModel.PipsValue < MobileConstants.MinimumPipsForStopLoss)
			{
				return string.Format(MobileStrings.TheMinimumValueIs_0, MobileConstants.MinimumPipsForStopLoss);
			}

			return string.Empty;
		}
	}
}
