/*
 * Keeps a stored snapshot of the current user's account details. Authentication, local credential
 * updates and current credential changes all funnel into Update, which the constructor also runs
 * once, and Update copies the current user's fields into the memento. The public properties read
 * from the memento, not from the live user, so they keep returning the last stored values whenever
 * no user is current. LoginChanged fires only when the login differs from the stored one, and
 * Updated follows on every Update that finds a user.
 */
namespace Mobile.ViewModels.Services
{
    using System;

    using Common.Domain.Account;
    using Common.Domain.Connection;

    using Core.Container.Attributes;

    using global::Mobile.ViewModels.Persistence;

    [Export(InstanceKind.Single, typeof(ILastLoggedInUserInformationService))]
    public class LastLoggedInUserInformationService : ILastLoggedInUserInformationService
    {
        private readonly ILocalCredentialsAutomaticUpdatingService _localCredentialsAutomaticUpdatingService;
        /// <summary>
        /// Lazy, so the memento is only created on first access; an Update with no current user
        /// returns before touching it.
        /// </summary>
        private readonly Lazy<LastLoggedInUserInformationMemento> _mementoLazy;
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;

        public LastLoggedInUserInformationService(
            IServerConnectionStatusProvider serverConnectionStatusProvider,
            Lazy<LastLoggedInUserInformationMemento> mementoLazy,
            ILocalCredentialsAutomaticUpdatingService localCredentialsAutomaticUpdatingService)
        {
            _serverConnectionStatusProvider = serverConnectionStatusProvider;
            _mementoLazy = mementoLazy;
            _localCredentialsAutomaticUpdatingService = localCredentialsAutomaticUpdatingService;

            _serverConnectionStatusProvider.Authenticated += OnAuthenticated;
            _localCredentialsAutomaticUpdatingService.LocalCredentialsUpdated += OnLocalCredentialsUpdated;
            _serverConnectionStatusProvider.CurrentCredentialsChanged += OnCurrentCredentialsChanged;

            Update();
        }

        private LastLoggedInUserInformationMemento Memento => _mementoLazy.Value;

        public event Action Updated;

        public event Action LoginChanged;

        public string AccountName => Memento.AccountName;
        public long? Login => Memento.Login;
        public string DepositAssetClassName => Memento.DepositAssetClassName;
        public EnvironmentType? EnvironmentType => Memento.EnvironmentType;
        /// <summary>
        /// A swap-free flag that was never stored reads as false, whereas IsLimittedRisk passes its
        /// null through.
        /// </summary>
        public bool IsSwapFree => Memento.IsSwapFree ?? false;
        public AccountType? AccountType => Memento.AccountType;
        public bool? IsLimittedRisk => Memento.IsLimittedRisk;

        private void OnCurrentCredentialsChanged()
        {
            Update();
        }

        private void OnAuthenticated(AuthenticatedArgs obj)
        {
            Update();
        }

        private void OnLocalCredentialsUpdated()
        {
            Update();
        }

        private void Update()
        {
            var user = _serverConnectionStatusProvider.CurrentUser;
            // With no current user the stored values are kept and neither event fires.
            if (user == null)
            {
                return;
            }

            // For example, a stored null against a user login of 1001 differs and raises
            // LoginChanged, while the same login on a later Update does not.
            if (Memento.Login != user.Login)
            {
                // The login is written before LoginChanged fires so handlers already read the new
                // Login, but the remaining fields are written afterwards and still hold the
                // earlier values during that handler.
                Memento.Login = user.Login;
                LoginChanged?.Invoke();
            }

            Memento.AccountName = user.AccountName;
            Memento.DepositAssetClassName = user.DepositAssetDisplayName;
            Memento.IsSwapFree = user.IsSwapFree;
            Memento.EnvironmentType = user.EnvironmentType;
            Memento.IsLimittedRisk = user.IsLimitedRisk;
            Memento.AccountType = user.AccountType;

            // Raised on every Update that has a user, even when no field changed.
            Updated?.Invoke();
        }

        public void Dispose()
        {
            _serverConnectionStatusProvider.Authenticated -= OnAuthenticated;
            _localCredentialsAutomaticUpdatingService.LocalCredentialsUpdated -= OnLocalCredentialsUpdated;
            _serverConnectionStatusProvider.CurrentCredentialsChanged -= OnCurrentCredentialsChanged;
        }
    }
}
