/*
 * Validates the amount a user wants to remove from a copy follower by registering four rules on
 * the Amount property. Each rule returns null when it passes or a localized message when it fails.
 * Money values in the messages are formatted to the precision given by CurrencyDigitsViewModel,
 * which defaults to zero digits when absent. A zero amount passes all four rules: three return
 * early on zero, and zero is below the maximum.
 */
using System;
using Core.Container.Attributes;
using Common.ViewModels.Formatting;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds
{
    [Export(InstanceKind.Single, "Copy", typeof(IRemoveFundsAmountValidator))]
    public class RemoveFundsAmountValidator : MobileValidatorBase<IRemoveFundsViewModel>, IRemoveFundsAmountValidator
    {
        /// <summary>
        /// The upper bound is checked with a strict less-than, so an amount equal to this constant
        /// is rejected.
        /// </summary>
        private const decimal MaxAmount = 21474836;

        private readonly IMoneyFormatter _moneyFormatter;

        public RemoveFundsAmountValidator(IMoneyFormatter moneyFormatter)
        {
            _moneyFormatter = moneyFormatter;
            AddRule(nameof(IRemoveFundsViewModel.Amount), CheckThatAmountGreaterThanMinRequired);
            AddRule(nameof(IRemoveFundsViewModel.Amount), CheckThatAmountIsLessThenMaximumValue);
            AddRule(nameof(IRemoveFundsViewModel.Amount), CheckThatAvailableFundsGreaterThanMinimumRequired);
            AddRule(nameof(IRemoveFundsViewModel.Amount), CheckThatAmountGreaterThanAvailableFunds);

            // Registers AvailableToRemove as a dependency, since two of the Amount rules read it.
            AddDependentProperty(nameof(IRemoveFundsViewModel.AvailableToRemove));
        }

        private string CheckThatAmountGreaterThanMinRequired(IRemoveFundsViewModel model)
        {
            if (model.Amount == 0)
                return null;

            var minRequiredAmount = GetMinRequiredAmount(model);

            if (model.Amount >= minRequiredAmount)
                return null;

            var minRequiredAmountText = _moneyFormatter.FormatWithPrecision(minRequiredAmount, model.CurrencyDigitsViewModel?.Value ?? 0);
            return string.Format(MobileStrings.TheAmountMustBeEqualOrGreaterThan_0_, minRequiredAmountText);
        }

        private string CheckThatAmountGreaterThanAvailableFunds(IRemoveFundsViewModel model)
        {
            if (model.Amount == 0)
                return null;

            // A negative AvailableToRemove skips this upper-bound check entirely. Otherwise, an
            // amount equal to the available funds passes.
            if (model.AvailableToRemove < 0 || model.Amount <= model.AvailableToRemove)
                return null;

            var availableToRemoveText = _moneyFormatter.FormatWithPrecision(model.AvailableToRemove, model.CurrencyDigitsViewModel?.Value ?? 0);
            return string.Format(MobileStrings.TheAmountMustBeLessOrEqualThan_0_, availableToRemoveText);
        }

        private static string CheckThatAmountIsLessThenMaximumValue(IRemoveFundsViewModel model)
        {
            return model.Amount < MaxAmount ? null : MobileStrings.Copy_TheAmountExceedsTheMaxAllowedValue;
        }

        private string CheckThatAvailableFundsGreaterThanMinimumRequired(IRemoveFundsViewModel model)
        {
            if (model.Amount == 0)
                return null;

            var minRequiredAmount = GetMinRequiredAmount(model);

            // This rule tests the available funds rather than the amount, so even a well-formed
            // amount fails when less than one smallest currency unit can be removed.
            if (model.AvailableToRemove >= minRequiredAmount)
                return null;

            var minRequiredAmountText = _moneyFormatter.FormatWithPrecision(minRequiredAmount, model.CurrencyDigitsViewModel?.Value ?? 0);
            return string.Format(MobileStrings.NotEnoughFundsTheAmountMustBeEqualOrGreaterThan_0_, minRequiredAmountText);
        }

        private static decimal GetMinRequiredAmount(IRemoveFundsViewModel model)
        {
            // Gives the smallest step for the currency's digits: 2 digits gives 10^-2 = 0.01, and
            // a missing digits value gives 10^0 = 1. Math.Pow works in double, and the result is
            // cast to decimal.
            return (decimal)Math.Pow(10, 0 - (model.CurrencyDigitsViewModel?.Value ?? 0));
        }
    }
}
