using System.Linq;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;

namespace Mobile.Infrastructure.Copy.Followers.CopyingManagement.StartCopying {
    public partial class SelectedAccountCopyingEnabledValueSource {
        public SelectedAccountCopyingEnabledValueSource(ICopyAccountsRepository copyAccountsRepository,
            ISelectedAccountProvider selectedAccountProvider) {
            _copyAccountsRepository = copyAccountsRepository;
            _selectedAccountProvider = selectedAccountProvider;
            // Both are detached in Dispose.
            _selectedAccountProvider.SelectedAccountChanged += OnSelectedAccountChanged;
            _copyAccountsRepository.Accounts.Changed += OnAccountsChanged;
        }

        /// <summary>
        /// Looks the selected account up among the copy accounts while none is cached.
        /// </summary>
        private void UpdateAccountIfNeeded() {
            if (_account != null || _selectedAccountProvider.SelectedAccount == null) {
                return;
            }

            _account = _copyAccountsRepository.Accounts.FirstOrDefault(AccountIsSelected);
        }

        private void ClearInternalAccount() {
            _account = null;
        }

        /// <summary>
        /// The accounts may have been loaded or replaced, so the cached one is looked up again.
        /// </summary>
        private void OnAccountsChanged() {
            ClearInternalAccount();
            Invalidate();
        }

        public override void Dispose() {
            _selectedAccountProvider.SelectedAccountChanged -= OnSelectedAccountChanged;
            _copyAccountsRepository.Accounts.Changed -= OnAccountsChanged;
            base.Dispose();
        }
    }
}
