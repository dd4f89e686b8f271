/*
 * Checks a market range value whenever Value or IsEnabled changes and returns a message or null; a
 * disabled range never has an error.
 */
using System;
using Common.ViewModels.Validation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Settings.QuickTrade.Validation
{
    public class QuickTradeMarketRangeViewModelValidator : MobileValidatorBase<IQuickTradeMarketRangeViewModel>, IMarketRangeViewModelValidator
    {
	    public static readonly QuickTradeMarketRangeViewModelValidator Instance = new QuickTradeMarketRangeViewModelValidator();
	    protected QuickTradeMarketRangeViewModelValidator()
		{
			AddRule("Value", ValidateValue);
			// Turning the range back on re-checks a value entered while it was disabled.
			AddRule("IsEnabled", ValidateValue);
		}

	    private string ValidateValue(IQuickTradeMarketRangeViewModel viewModel)
	    {
		    if (!viewModel.IsEnabled)
			    return null;

		    var value = viewModel.Value;
		    if (value < decimal.Zero)
			    return string.Format(MobileStrings.RangeValidationMessage_PleaseInputValueGreaterThanOrEqualTo_0, 0);

		    // Example: 2147.48 gives 2147480000, which passes; 2147.5 gives 2147500000, which is
		    // above int.MaxValue 2147483647, so it is rejected.
		    var valueInPips = value * (decimal) Math.Pow(10, 6);
		    if (valueInPips > int.MaxValue)
			    return MobileStrings.RangeValidationMessage_PleaseInputValidValue;

		    return null;
	    }
    }
}
