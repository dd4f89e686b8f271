/*
 * A start-copy rule that rejects a selected account whose AccountType is Netted or SpreadBetting.
 * Because the type can change on the account itself, the rule keeps the current selection in a
 * field and listens to that account's Updated. The subscription moves whenever the provider
 * reports a new selection. Result is Unknown while no account is selected.
 */
using System;
using Common.Domain.CId.Account;
using Common.Domain.Equality;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    public class NettedOrSpreadBettingAccountsAreNotAllowedRule : IStartCopyRule
    {
        private readonly ISelectedAccountProvider _selectedAccountProvider;
        /// <summary>
        /// Holds the account whose Updated handler is attached, so that the handler can be removed
        /// from that same object on a selection change or on Dispose.
        /// </summary>
        private ICIdTraderAccount _selectedAccount;

        public NettedOrSpreadBettingAccountsAreNotAllowedRule(ISelectedAccountProvider selectedAccountProvider)
        {
            _selectedAccountProvider = selectedAccountProvider;
            _selectedAccount = _selectedAccountProvider.SelectedAccount;
            _selectedAccountProvider.SelectedAccountChanged += UpdateSelectedAccount;
            // Runs once at construction to attach to the initially selected account and raise
            // Updated.
            UpdateSelectedAccount();
        }

        public StartCopyRuleKind RuleKind { get; } = StartCopyRuleKind
            .NettedOrSpreadBettingAccountsAreNotAllowed;

        public RuleResult Result
        {
            get
            {
                if (_selectedAccount == null)
                {
                    return RuleResult.Unknown;
                }

                var accountType = _selectedAccount.AccountType;

                if (accountType == Common.Domain.Account.AccountType.Netted ||
                    accountType == Common.Domain.Account.AccountType.SpreadBetting)
                {
                    return RuleResult.Error;
                }

                return RuleResult.Valid;
            }
        }

        public event Action Updated;

        private void UpdateSelectedAccount()
        {
            // The previous account is detached before the field is replaced, which keeps this
            // rule's handler on at most one account.
            if (_selectedAccount != null)
            {
                _selectedAccount.Updated -= RaiseUpdated;
            }

            _selectedAccount = _selectedAccountProvider.SelectedAccount;

            if (_selectedAccount != null)
            {
                _selectedAccount.Updated += RaiseUpdated;
            }

            // Raised on every selection change, including a change to or from null, because Result
            // depends on the selected account.
            RaiseUpdated();
        }

        private void RaiseUpdated()
        {
            Updated.Raise();
        }

        /// <summary>
        /// Mirrors the constructor by detaching from the provider and from whichever account is
        /// currently tracked.
        /// </summary>
        public void Dispose()
        {
            _selectedAccountProvider.SelectedAccountChanged -= UpdateSelectedAccount;

            if (_selectedAccount != null)
            {
                _selectedAccount.Updated -= RaiseUpdated;
            }
        }
    }
}
