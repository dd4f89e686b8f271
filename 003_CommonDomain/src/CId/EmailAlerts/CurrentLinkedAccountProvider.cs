/*
 * Publishes which linked trader account belongs to the logged-in user. Three events start a
 * recompute: a change to the repository's account list, a change of the current credentials, and a
 * change in the repository's readiness. Each recompute writes its result into a value source that
 * consumers observe. Dispose detaches the same three handlers.
 */
using System.Linq;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Account;
using Common.Domain.User;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Common.Domain.CId.EmailAlerts
{
    /// <summary>Provides the current trader account linked to the cId</summary>
    [Export(InstanceKind.Single, typeof(ICurrentLinkedAccountProvider))]
    public class CurrentLinkedAccountProvider : ICurrentLinkedAccountProvider
    {
        private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;
        private readonly ICurrentCredentialsProvider _currentCredentialsProvider;

        private readonly VariableValueSource<ICIdTraderAccount> _currentLinkedAccount =
            new VariableValueSource<ICIdTraderAccount>(null, ThreadKind.Main);

        /// <summary>
        /// UpdateState is not called here, so CurrentLinkedAccount stays null until one of the
        /// three events fires.
        /// </summary>
        public CurrentLinkedAccountProvider(
            ICurrentCredentialsProvider currentCredentialsProvider,
            ILoginableLinkedAccountRepository loginableLinkedAccountRepository)
        {
            _currentCredentialsProvider = currentCredentialsProvider;
            _loginableLinkedAccountRepository = loginableLinkedAccountRepository;

            _loginableLinkedAccountRepository.Accounts.Changed += UpdateState;
            _currentCredentialsProvider.CurrentCredentialsChanged += UpdateState;
            _loginableLinkedAccountRepository.IsReadyChanged += UpdateState;
        }

        public IValueSource<ICIdTraderAccount> CurrentLinkedAccount => _currentLinkedAccount;

        private void UpdateState()
        {
            // With no user, or with a repository that is not ready, the value is reset to null so
            // it never keeps a stale account.
            if (_currentCredentialsProvider.CurrentUser == null || !_loginableLinkedAccountRepository.IsReady)
            {
                _currentLinkedAccount.SetValue(null);
                return;
            }
            // Picks the first account whose TraderLogin equals the user's Login. If none match,
            // FirstOrDefault yields null, so a login with no linked account also publishes null.
            _currentLinkedAccount.SetValue(
                _loginableLinkedAccountRepository.Accounts.FirstOrDefault(
                    a =>
                        a.TraderLogin ==
                        _currentCredentialsProvider.CurrentUser.Login));
        }

        /// <summary>
        /// Removes the handlers added in the constructor. Without this, the repository and the
        /// credentials provider keep references to this instance and keep calling UpdateState.
        /// </summary>
        public void Dispose()
        {
            _loginableLinkedAccountRepository.Accounts.Changed -= UpdateState;
            _currentCredentialsProvider.CurrentCredentialsChanged -= UpdateState;
            _loginableLinkedAccountRepository.IsReadyChanged -= UpdateState;
        }
    }
}
