/*
 * Checks stop-loss pips against fixed bounds for one form whose trade side and market or pending
 * kind are set at construction. Going over the maximum delegates the message to the protection
 * message provider, so its wording depends on the build configuration. Falling below the minimum
 * always gives the plain minimum text. An empty string means the value is in range.
 */
using Common.Domain;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.Base;

namespace Mobile.ViewModels.Validation.Protection
{
	[Export(InstanceKind.PerDependency, typeof(IStopLossPipsRangeValidator))]
	public class StopLossPipsRangeValidator : IStopLossPipsRangeValidator
	{
		private readonly IContext<TradeSide> _tradeSideContext;
		private readonly bool _isMarket;
		private readonly IProtectionValidationMessageProvider _protectionValidationMessageProvider;

		public StopLossPipsRangeValidator(IContext<TradeSide> tradeSideContext, bool isMarket, IProtectionValidationMessageProvider protectionValidationMessageProvider)
		{
			_tradeSideContext = tradeSideContext;
			_isMarket = isMarket;
			_protectionValidationMessageProvider = protectionValidationMessageProvider;
		}

		public string GetErrorFor(IProtectionViewModel viewModel)
		{
			if (viewModel.PipsValue > Constants.MaximumPipsForStopLoss)
			{
				// The trade side is read from the context on each call, so a side change after
				// construction is reflected.
				return _protectionValidationMessageProvider.GetStopLossMaximumValueErrorMessage(_tradeSideContext.Value, _isMarket);
			}

			if (viewModel.PipsValue < MobileConstants.MinimumPipsForStopLoss)
			{
				return string.Format(MobileStrings.TheMinimumValueIs_0, MobileConstants.MinimumPipsForStopLoss);
			}

			return string.Empty;
		}
	}
}
