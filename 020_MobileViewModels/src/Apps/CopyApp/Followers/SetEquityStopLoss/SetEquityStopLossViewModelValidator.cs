/*
 * Checks the entered equity level against the follower's maximum allowed stop loss. One rule on
 * EquityLevel reports no error while the maximum is unknown (null). Otherwise an inactive stop
 * loss always passes, and an active one must lie between 0 and the maximum inclusive. Failing
 * levels get a localized range message showing the maximum with the screen's currency digits.
 * Rules are re-raised whenever the maximum source is invalidated, and Dispose unsubscribes from
 * and disposes that source.
 */
using Common.Domain;
using Common.ViewModels.Formatting;
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss;
using Mobile.Domain.Repositories;
using Mobile.ViewModels.Validation;


namespace Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(ISetEquityStopLossViewModelValidator))]
    public class SetEquityStopLossViewModelValidator : MobileValidatorBase<ISetEquityStopLossViewModel>, ISetEquityStopLossViewModelValidator
    {
        private readonly IMaxEquityStopLossValueSource _maxEquityStopLossValueSource;
        private readonly IMoneyFormatter _moneyFormatter;

        public SetEquityStopLossViewModelValidator(IRepositoryItemProvider<IFollower> followerProvider,
            IMaxEquityStopLossValueSourceFactory maxEquityStopLossValueSourceFactory, IMoneyFormatter moneyFormatter)
        {
            _moneyFormatter = moneyFormatter;
            // Creates its own maximum source from the follower provider, separate from the view
            // model's instance, so it must dispose it itself.
            _maxEquityStopLossValueSource = maxEquityStopLossValueSourceFactory.Create(followerProvider);
            _maxEquityStopLossValueSource.Invalidated += OnMaxEquityStopLossValueSourceInvalidated;
            AddRule(nameof(ISetEquityStopLossViewModel.EquityLevel), GetEquityLevelError);
        }


        /// <summary>
        /// Returns null for "no error". For example, with a maximum of 1000 and the switch on, 0
        /// and 1000 pass, while -1 and 1500 return the range message.
        /// </summary>
        private string GetEquityLevelError(ISetEquityStopLossViewModel viewModel)
        {
            var hasMaxEquityLevel = _maxEquityStopLossValueSource.Value != null;
            if (!hasMaxEquityLevel)
                return null;

            var isEquityLevelValid = IsEquityLevelValid(viewModel);
            if (isEquityLevelValid)
                return null;

            var maxEquityStopLošs = _maxEquityStopLossValueSource.Value.Value;
            // Uses the screen's current digit count, falling back to 0 when the currency view
            // model is absent, so a maximum of 1000 with 2 digits is shown to two decimals.
            string currencyDigtsValue = _moneyFormatter.FormatWithPrecision(maxEquityStopLošs, viewModel.CurrencyDigitsViewModel?.Value ?? 0);
            return string.Format(Mobile.LocalizedStrings.MobileStrings.TheValueMustBeWithinTheRangeOfZeroTo_0, currencyDigtsValue);
        }

        private bool IsEquityLevelValid(ISetEquityStopLossViewModel viewModel)
        {
            // An inactive stop loss means removal, so the entered level is irrelevant and never an
            // error.
            if (!viewModel.IsStopLossActive)
                return true;

            if (viewModel.EquityLevel < 0)
                return false;

            var equityLevel = viewModel.EquityLevel;
            var maxEquityStopLoss = _maxEquityStopLossValueSource.Value;
            var isLevelValid = equityLevel <= maxEquityStopLoss && maxEquityStopLoss != null;
            return isLevelValid;
        }

        /// <summary>
        /// When the maximum changes, rules are re-raised so the current level is revalidated
        /// against the new bound.
        /// </summary>
        private void OnMaxEquityStopLossValueSourceInvalidated()
        {
            RaiseRulesChanged();
        }

        public void Dispose()
        {
            // Mirrors the constructor by unsubscribing from and disposing the source this
            // validator created.
            _maxEquityStopLossValueSource.Invalidated -= OnMaxEquityStopLossValueSourceInvalidated;
            _maxEquityStopLossValueSource.Dispose();
        }
    }
}
