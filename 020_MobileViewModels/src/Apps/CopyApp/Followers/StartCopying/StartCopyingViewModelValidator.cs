/*
 * Validates the Amount on the start-copying page: each rule returns a localized message when it
 * fails, or null when it passes. All four rules are registered on Amount, and AvailableFunds is
 * added as a dependent property. A zero Amount counts as not entered, so every rule except the
 * maximum check returns null for it. The two funds rules wait until AvailableFunds is known, and
 * both minimum checks share GetMinRequiredAmount, which falls back to one smallest unit of the
 * deposit currency when no minimum investment is known. Amounts in messages are formatted with the
 * selected account's currency and AssetDigits.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Common.ViewModels.Formatting;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
    using LocalizedStrings = Mobile.LocalizedStrings.MobileStrings;
    [Export(InstanceKind.PerDependency, "Copy", typeof(IStartCopyingViewModelValidator))]
    public class StartCopyingViewModelValidator : MobileValidatorBase<IStartCopyingViewModel>, IStartCopyingViewModelValidator
    {
        private readonly IMoneyFormatter _moneyFormatter;

        public StartCopyingViewModelValidator(
            IMoneyFormatter moneyFormatter
        )
        {
            _moneyFormatter = moneyFormatter;

            AddRule(nameof(IStartCopyingViewModel.Amount), CheckThatAmountGreaterThanMinRequired);
            AddRule(nameof(IStartCopyingViewModel.Amount), CheckThatAmountIsLessThenMaximumValue);
            AddRule(nameof(IStartCopyingViewModel.Amount), CheckThatAvailableFundsGreaterThanMinimumRequired);
            AddRule(nameof(IStartCopyingViewModel.Amount), CheckThatAmountGreaterThanAvailableFunds);

            AddDependentProperty(nameof(IStartCopyingViewModel.AvailableFunds));
        }

        /// <summary>
        /// Example: minimum 100 and Amount 50 give the message with 100 formatted; Amount 100
        /// passes because the check is &gt;=.
        /// </summary>
        private string CheckThatAmountGreaterThanMinRequired(IStartCopyingViewModel model)
        {
            if (model.Amount == 0)
            {
                return null;
            }

            decimal minRequiredAmount = GetMinRequiredAmount(model);
            if (model.Amount >= minRequiredAmount)
            {
                return null;
            }

            string currency = model.SelectedAccountDepositCurrency;
            string minAmount = _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(
                minRequiredAmount, currency, model.AssetDigits);
            return string.Format(LocalizedStrings.TheAmountMustBeEqualOrGreaterThan_0_, minAmount);
        }

        private string CheckThatAmountGreaterThanAvailableFunds(IStartCopyingViewModel model)
        {
            if (model.Amount == 0)
            {
                return null;
            }

            // check it only if available funds for selected account are received.
            if (model.AvailableFunds is null)
            {
                return null;
            }

            // Negative available funds skip the check; otherwise, for example, funds 500 and
            // Amount 600 give the message with 500.
            if (model.AvailableFunds < 0 || model.Amount <= model.AvailableFunds)
            {
                return null;
            }

            string currency = model.SelectedAccountDepositCurrency;
            string amount = _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(model.AvailableFunds.Value, currency, model.AssetDigits);
            return string.Format(LocalizedStrings.TheAmountMustBeLessOrEqualThan_0_, amount);
        }

        /// <summary>
        /// Checks the funds, not the Amount: funds 80 against a minimum of 100 fail even when
        /// Amount is 50, telling the user the account cannot reach the minimum.
        /// </summary>
        private string CheckThatAvailableFundsGreaterThanMinimumRequired(IStartCopyingViewModel model)
        {
            if (model.Amount == 0)
            {
                return null;
            }

            // check it only if available funds for selected account are received.
            if (model.AvailableFunds is null)
            {
                return null;
            }


            decimal minRequiredAmount = GetMinRequiredAmount(model);
            if (model.AvailableFunds >= minRequiredAmount)
            {
                return null;
            }

            string currency = model.SelectedAccountDepositCurrency;
            string amount = _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(minRequiredAmount, currency, model.AssetDigits);
            return string.Format(
                LocalizedStrings.NotEnoughFundsTheAmountMustBeEqualOrGreaterThan_0_,
                amount
            );
        }

        /// <summary>
        /// Static because it needs no formatter; an Amount equal to the maximum also fails, since
        /// the check is &gt;=.
        /// </summary>
        private static string CheckThatAmountIsLessThenMaximumValue(IStartCopyingViewModel model)
        {
            // Validation for maximum "Amount" value, which backend could handle.
            if (model.Amount >= CopyAppConstants.MaximumAllowedAmountOfCopyOperations)
            {
                return LocalizedStrings.Copy_TheAmountExceedsTheMaxAllowedValue;
            }

            return null;
        }

        /// <summary>
        /// Example: with no minimum investment and AssetDigits 2, Math.Pow(10, -2) gives 0.01,
        /// which is cast from double to decimal; with 8 digits it gives 0.00000001.
        /// </summary>
        private static decimal GetMinRequiredAmount(IStartCopyingViewModel model)
        {
            if (model.MinInvestmentInAccountCurrency is null)
            {
                return (decimal)Math.Pow(10, -model.AssetDigits);
            }

            // Not null here, so GetValueOrDefault returns the minimum itself.
            return model.MinInvestmentInAccountCurrency.GetValueOrDefault();
        }
    }
}
