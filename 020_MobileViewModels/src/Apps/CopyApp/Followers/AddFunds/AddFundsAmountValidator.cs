/*
 * Validates the Amount entered on an add-funds screen against four rules registered on Amount in
 * the constructor. Amount must be at least one smallest currency unit, must stay below the
 * copy-operation maximum, must not exceed the available funds, and the available funds must
 * themselves reach that minimum. A zero Amount passes every rule except the maximum check. Error
 * texts format money with the model's currency digit count, or 0 digits when no digits view model
 * is set. AvailableFunds is registered as a dependent property of these rules.
 */
using System;
using Common.ViewModels.Formatting;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds
{
	[Export(InstanceKind.Single, "Copy", typeof(IAddFundsAmountValidator))]
	public class AddFundsAmountValidator : MobileValidatorBase<IAddFundsViewModel>, IAddFundsAmountValidator
	{
		private readonly IMoneyFormatter _moneyFormatter;

		public AddFundsAmountValidator(IMoneyFormatter moneyFormatter)
		{
			_moneyFormatter = moneyFormatter;
			AddRule(nameof(IAddFundsViewModel.Amount), CheckThatAmountGreaterThanMinRequired);
			AddRule(nameof(IAddFundsViewModel.Amount), CheckThatAmountIsLessThenMaximumValue);
			AddRule(nameof(IAddFundsViewModel.Amount), CheckThatAvailableFundsGreaterThanMinimumRequired);
			AddRule(nameof(IAddFundsViewModel.Amount), CheckThatAmountGreaterThanAvailableFunds);
			AddDependentProperty(nameof(IAddFundsViewModel.AvailableFunds));
		}

		private string CheckThatAmountGreaterThanMinRequired(IAddFundsViewModel model)
		{
			// Zero counts as "nothing entered yet", so no minimum error is shown.
			if (model.Amount == decimal.Zero)
				return null;

			var minRequiredAmount = GetMinRequiredAmount(model);
			if (model.Amount >= minRequiredAmount)
				return null;

			var formattedMin = _moneyFormatter.FormatWithPrecision(minRequiredAmount, model.CurrencyDigitsViewModel?.Value ?? 0);
			return string.Format(MobileStrings.TheAmountMustBeEqualOrGreaterThan_0_, formattedMin);
		}

		private string CheckThatAmountGreaterThanAvailableFunds(IAddFundsViewModel model)
		{
			if (model.Amount == decimal.Zero)
				return null;

			// A missing or negative AvailableFunds skips this check, so an unknown balance never
			// blocks the amount.
			if (model.AvailableFunds == null
			    || model.AvailableFunds < decimal.Zero
			    || model.Amount <= model.AvailableFunds.Value)
			{
				return null;
			}

			var formattedMin = _moneyFormatter.FormatWithPrecision(model.AvailableFunds.Value, model.CurrencyDigitsViewModel?.Value ?? 0);
			return string.Format(MobileStrings.TheAmountMustBeLessOrEqualThan_0_, formattedMin);
		}

		private string CheckThatAvailableFundsGreaterThanMinimumRequired(IAddFundsViewModel model)
		{
			if (model.Amount == decimal.Zero)
				return null;

			if (model.AvailableFunds == null)
				return null;

			var minRequiredAmount = GetMinRequiredAmount(model);
			if (model.AvailableFunds >= minRequiredAmount)
				return null;

			var formattedMin = _moneyFormatter.FormatWithPrecision(minRequiredAmount, model.CurrencyDigitsViewModel?.Value ?? 0);
			return string.Format(MobileStrings.NotEnoughFundsTheAmountMustBeEqualOrGreaterThan_0_, formattedMin);
		}

		private static string CheckThatAmountIsLessThenMaximumValue(IAddFundsViewModel model)
		{
			// The bound is exclusive, so an Amount equal to the maximum already fails.
			if (model.Amount < CopyAppConstants.MaximumAllowedAmountOfCopyOperations)
				return null;

			return MobileStrings.Copy_TheAmountExceedsTheMaxAllowedValue;
		}

		private static decimal GetMinRequiredAmount(IAddFundsViewModel model)
		{
			var currencyDigits = model.CurrencyDigitsViewModel?.Value ?? 0;

			// Example: 2 currency digits give 10^-2 = 0.01, and 0 digits give 1. The negation is
			// checked, so int.MinValue digits throws OverflowException.
			return (decimal) (Math.Pow(10, checked(0 - currencyDigits)));
		}
	}
}
