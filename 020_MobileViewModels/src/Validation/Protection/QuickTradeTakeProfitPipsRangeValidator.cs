/*
 * Checks quick-trade take-profit pips. The bounds come from the opposite classes to stop loss: the
 * maximum from MobileConstants and the minimum from the shared Constants. It returns a localized
 * message naming the broken limit, or an empty string.
 */
using Common.Domain;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.Base;

namespace Mobile.ViewModels.Validation.Protection
{
	[Export(InstanceKind.Single, typeof(IQuickTradeTakeProfitPipsRangeValidator))]
	public class QuickTradeTakeProfitPipsRangeValidator : IQuickTradeTakeProfitPipsRangeValidator
	{
		public string GetErrorFor(IProtectionViewModel viewModel)
		{
			if (viewModel.PipsValue > MobileConstants.MaximumPipsForTakeProfit)
			{
				return string.Format(MobileStrings.TheMaximumValueIs_0, MobileConstants.MaximumPipsForTakeProfit.ToString());
			}

			if (viewModel.PipsValue < Constants.MinimumPipsForTakeProfit)
			{
				return string.Format(MobileStrings.TheMinimumValueIs_0, Constants.MinimumPipsForTakeProfit);
			}

			return string.Empty;
		}
	}
}
