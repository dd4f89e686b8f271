/*
 * A start-copy rule that blocks copying a live-only strategy onto a selected account that is not
 * live. It raises Updated when the strategy provider updates or the selected account changes.
 * Result is Valid when there are no strategy details, Unknown when no account is selected, and
 * Error only for a live-only strategy paired with a non-live account.
 */
using System;
using Common.Domain.Equality;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    public class CopyLiveStrategyOnDemoAccountIsForbiddenRule : IStartCopyRule
    {
        private readonly ISelectedAccountProvider _selectedAccountProvider;
        private readonly IStrategyProvider _strategyProvider;

        public StartCopyRuleKind RuleKind { get; } = StartCopyRuleKind
            .CopyLiveStrategyOnDemoAccountIsForbidden;

        public CopyLiveStrategyOnDemoAccountIsForbiddenRule(IStrategyProvider strategyProvider,
            ISelectedAccountProvider selectedAccountProvider)
        {
            _strategyProvider = strategyProvider;
            _selectedAccountProvider = selectedAccountProvider;
            _strategyProvider.Updated += RaiseUpdated;
            _selectedAccountProvider.SelectedAccountChanged += RaiseUpdated;
        }

        public RuleResult Result
        {
            get
            {
                // Missing strategy details count as Valid here, not Unknown, so this check runs
                // before the selected-account check.
                if (_strategyProvider?.Details == null)
                {
                    return RuleResult.Valid;
                }

                if (_selectedAccountProvider.SelectedAccount == null)
                {
                    return RuleResult.Unknown;
                }

                // A live account passes for any strategy, while a non-live account passes only
                // when the strategy is not LiveOnly; a non-live account with a LiveOnly strategy
                // reaches Error.
                if (_selectedAccountProvider.SelectedAccount.IsLive || !_strategyProvider.Details.LiveOnly)
                {
                    return RuleResult.Valid;
                }

                return RuleResult.Error;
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
