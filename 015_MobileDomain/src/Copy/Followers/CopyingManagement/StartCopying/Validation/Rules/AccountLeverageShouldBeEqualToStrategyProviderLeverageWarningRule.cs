/*
 * Start-copy rule that warns when the selected account's leverage is lower than the strategy's
 * leverage. It forwards strategy updates and selected-account changes as its own Updated event, so
 * a validator re-reads Result. Dispose removes both handlers.
 */
using System;
using Common.Domain.Equality;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.StrategyProviders;
using Core.Framework.Extension.Extensions;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    public class AccountLeverageShouldBeEqualToStrategyProviderLeverageWarningRule : IStartCopyRule
    {
        private readonly ISelectedAccountProvider _selectedAccountProvider;
        private readonly IStrategyProvider _strategyProvider;

        public StartCopyRuleKind RuleKind { get; } =
            StartCopyRuleKind.AccountLeverageShouldBeEqualToStrategyProviderLeverageWarning;

        public AccountLeverageShouldBeEqualToStrategyProviderLeverageWarningRule(IStrategyProvider strategyProvider,
            ISelectedAccountProvider selectedAccountProvider)
        {
            _strategyProvider = strategyProvider;
            _selectedAccountProvider = selectedAccountProvider;

            // Both handlers stay attached until Dispose, and until then the providers keep a
            // reference to this rule.
            _strategyProvider.Updated += RaiseUpdated;
            _selectedAccountProvider.SelectedAccountChanged += RaiseUpdated;
        }

        public RuleResult Result
        {
            get
            {
                // Missing strategy details give Error. This is checked before the account, so
                // Error wins even when no account is selected; no account gives Unknown.
                if (_strategyProvider.Details == null) return RuleResult.Error;

                if (_selectedAccountProvider.SelectedAccount == null)
                {
                    return RuleResult.Unknown;
                }

                // Higher or equal leverage passes: an account at 500 against a strategy at 200 is
                // Valid, while an account at 100 against 200 gives Warning.
                return _selectedAccountProvider.SelectedAccount.Leverage >= _strategyProvider.Details.Leverage
                    ? RuleResult.Valid
                    : RuleResult.Warning;
            }
        }

        public event Action Updated;

        private void RaiseUpdated()
        {
            Updated.Raise();
        }

        public void Dispose()
        {
            _strategyProvider.Updated -= RaiseUpdated;
            _selectedAccountProvider.SelectedAccountChanged -= RaiseUpdated;
        }
    }
}
