/*
 * Exposes whether following is enabled in the group for the selected account, or null when no
 * account is resolved. A change of selected account clears the cached account and invalidates the
 * value, so the next calculation resolves the account again.
 */
using Common.Domain.CId.Account;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;

namespace Mobile.Infrastructure.Copy.Followers.CopyingManagement.StartCopying {
    [Export(InstanceKind.PerDependency, "Copy", typeof(ISelectedAccountCopyingEnabledValueSource))]
    public partial class SelectedAccountCopyingEnabledValueSource
        : ValueSourcePerDependency<bool?>, ISelectedAccountCopyingEnabledValueSource {
        private readonly ICopyAccountsRepository _copyAccountsRepository;
        private readonly ISelectedAccountProvider _selectedAccountProvider;
        /// <summary>
        /// Cached account, cleared whenever the selection changes. While it is null, CalculateValue
        /// returns null.
        /// </summary>
        private ICIdTraderAccount _account;

        protected override bool? CalculateValue() {
            UpdateAccountIfNeeded();
            return _account?.IsFollowingEnabledInGroup;
        }

        private void OnSelectedAccountChanged() {
            ClearInternalAccount();
            Invalidate();
        }

        private bool AccountIsSelected(ICIdTraderAccount account) {
            // Accounts are matched to the selection by TraderLogin alone.
            return account.TraderLogin == _selectedAccountProvider.SelectedAccount.TraderLogin;
        }
    }
}
