/*
 * A start-copy rule that reports whether copying is enabled for the selected account, read from a
 * value source that a factory builds from the selected-account provider. Result maps a null value
 * to Unknown, true to Valid and anything else to Error. Each Invalidated of the source is
 * re-raised as Updated, so that callers read Result again. The rule creates the value source and
 * disposes it in Dispose.
 */
using System;
using Core.Container;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    public class CanCopyIfCopyingIsEnabledForParentAccountRule : IStartCopyRule
    {
        private readonly ISelectedAccountCopyingEnabledValueSource _selectedAccountCopyingEnabledValueSource;

        public StartCopyRuleKind RuleKind { get; } = StartCopyRuleKind.CanCopyIfCopyingIsEnabledForParentAccount;

        public CanCopyIfCopyingIsEnabledForParentAccountRule(
            ISelectedAccountProvider selectedAccountProvider,
            IFactory<ISelectedAccountProvider, ISelectedAccountCopyingEnabledValueSource>
                selectedAccountCopyingEnabledValueSourceFactory)
        {
            // The factory builds the source around the given provider, and because this rule
            // created it, Dispose both detaches from it and disposes it.
            _selectedAccountCopyingEnabledValueSource = selectedAccountCopyingEnabledValueSourceFactory.Create(selectedAccountProvider);
            _selectedAccountCopyingEnabledValueSource.Invalidated += RaiseUpdated;
        }

        public RuleResult Result
        {
            get
            {
                if (_selectedAccountCopyingEnabledValueSource.Value == null)
                {
                    return RuleResult.Unknown;
                }

                // After the null check, any value other than true, which for a nullable bool means
                // false, gives Error.
                if (_selectedAccountCopyingEnabledValueSource.Value != true)
                {
                    return RuleResult.Error;
                }

                return RuleResult.Valid;
            }
        }

        public event Action Updated;

        private void RaiseUpdated()
        {  
            Updated.Raise();
        }

        public void Dispose()
        {
            _selectedAccountCopyingEnabledValueSource.Invalidated -= RaiseUpdated;
            _selectedAccountCopyingEnabledValueSource.Dispose();
        }
    }
}
