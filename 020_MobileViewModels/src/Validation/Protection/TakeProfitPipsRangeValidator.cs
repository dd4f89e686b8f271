/*
 * Checks take-profit pips for one form whose trade side and market or pending kind are set at
 * construction. It mirrors the stop-loss validator with the roles swapped. Going over the maximum
 * gives the plain numeric message. Falling below the minimum delegates to the message provider,
 * whose wording depends on the build configuration. An empty string means in range.
 */
using Common.Domain;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.Base;

namespace Mobile.ViewModels.Validation.Protection
{
	[Export(InstanceKind.PerDependency, typeof(ITakeProfitPipsRangeValidator))]
	public class TakeProfitPipsRangeValidator : ITakeProfitPipsRangeValidator
	{
		private readonly IContext<TradeSide> _tradeSideContext;
		private readonly bool _isMarket;
		private readonly IProtectionValidationMessageProvider _protectionValidationMessageProvider;

		public TakeProfitPipsRangeValidator(IContext<TradeSide> tradeSideContext, bool isMarket, IProtectionValidationMessageProvider protectionValidationMessageProvider)
		{
			_tradeSideContext = tradeSideContext;
			_isMarket = isMarket;
			_protectionValidationMessageProvider = protectionValidationMessageProvider;
		}

		public string GetErrorFor(IProtectionViewModel viewModel)
		{
			if (viewModel.PipsValue > MobileConstants.MaximumPipsForTakeProfit)
			{
				return string.Format(MobileStrings.TheMaximumValueIs_0, MobileConstants.MaximumPipsForTakeProfit.ToString());
			}

			if (viewModel.PipsValue < Constants.MinimumPipsForTakeProfit)
			{
				// The trade side is read from the context on each call rather than stored when the
				// validator is built.
				return _protectionValidationMessageProvider.GetTakeProfitMinimumValueErrorMessage(_tradeSideContext.Value, _isMarket);
			}

			return string.Empty;
		}
	}
}
