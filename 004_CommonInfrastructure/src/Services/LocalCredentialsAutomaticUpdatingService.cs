/*
 * Keeps the logged-in user's credentials in step with the trading account info and the deposit
 * asset name, and records the last login when the system becomes ready. Repository readiness
 * changes, account info updates and deposit asset name invalidations all lead to
 * UpdateCurrentLoggedInUser. It writes leverage, asset name, account type, swap-free flag,
 * environment type and balance into the credentials only when the logins match and some value
 * differs, then raises LocalCredentialsUpdated. The service's own ready state mirrors the
 * repository's readiness. The subscriptions made in the constructor are removed in Dispose, which
 * asserts that it runs on the main thread.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Application;
using Common.Domain.Extensions;
using Common.Domain.Listeners;
using Common.Domain.Application.Ready;
using Common.Domain.User;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Common.Infrastructure.Services
{
    [Export(InstanceKind.Single, typeof(ILocalCredentialsAutomaticUpdatingService))]
    public class LocalCredentialsAutomaticUpdatingService : ReadyStatusProviderBase, ILocalCredentialsAutomaticUpdatingService, IUpdatedEventListener
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(LocalCredentialsAutomaticUpdatingService));
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private readonly ICurrentFrontendCredentialsProvider _loggedInFrontendCredentialsProvider;
        private readonly ILastLoggedUserPersistenceService _lastLoggedUserPersistenceService;
        private readonly ISystemReadyMonitor _systemReadyMonitor;
        private readonly IDepositAssetNameEagerValueSource _depositAssetNameEagerValueSource;
        /// <summary>
        /// Kept in a field so that the same listener instance can be handed to RemoveListener in
        /// Dispose.
        /// </summary>
        private readonly InvalidatedEventListener _invalidatedEventListener;

        public LocalCredentialsAutomaticUpdatingService(
            ITradingAccountInfoRepository tradingAccountInfoRepository, 
            ICurrentFrontendCredentialsProvider loggedInFrontendCredentialsProvider, 
            ILastLoggedUserPersistenceService lastLoggedUserPersistenceService, 
            ISystemReadyMonitor systemReadyMonitor,
            IDepositAssetNameEagerValueSource depositAssetNameEagerValueSource)
            : base(ThreadKind.Main)
        {
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _loggedInFrontendCredentialsProvider = loggedInFrontendCredentialsProvider;
            _lastLoggedUserPersistenceService = lastLoggedUserPersistenceService;
            _systemReadyMonitor = systemReadyMonitor;
            _depositAssetNameEagerValueSource = depositAssetNameEagerValueSource;

            // Runs once at construction so state already present is applied before any event
            // arrives; the credential and login calls return early when data is not yet there.
            UpdateCurrentLoggedInUser();
            OnSystemReady();
            UpdateIsReady();

            _tradingAccountInfoRepository.IsReadyChanged += OnTradingAccountInfoRepositoryIsReadyChanged;
            _tradingAccountInfoRepository.TradingAccountInfo.UpdatedEvent.AddListener(this, true);
                
            _systemReadyMonitor.Ready += OnSystemReady;

            _invalidatedEventListener = new InvalidatedEventListener(DepositAssetNameChanged);
            _depositAssetNameEagerValueSource.InvalidatedEvent.AddListener(_invalidatedEventListener, true);
        }

        public event Action LocalCredentialsUpdated;

        private void DepositAssetNameChanged()
        {
            UpdateCurrentLoggedInUser();
        }

        public void OnUpdated()
        {
            UpdateCurrentLoggedInUser();
        }

        private void OnSystemReady()
        {
            // Needs only a current user; unlike the credential update, it does not wait for the
            // repository to be ready.
            var credentials = _loggedInFrontendCredentialsProvider.CurrentUser;

            if (credentials == null)
            {
                return;
            }

            _lastLoggedUserPersistenceService.LastLoggedLogin = credentials.Login;
            _logger.Info($"Updated login: {credentials.Login}");
        }

        private void OnTradingAccountInfoRepositoryIsReadyChanged()
        {
            UpdateCurrentLoggedInUser();
            UpdateIsReady();
        }

        private void UpdateIsReady()
        {
            // Mirrors the repository's readiness, so consumers waiting on this service wait for
            // the account info.
            IsReady = _tradingAccountInfoRepository.IsReady;
        }

        private void UpdateCurrentLoggedInUser()
        {
            // Account info is not read until the repository reports ready.
            if (!_tradingAccountInfoRepository.IsReady)
            {
                return;
            }

            var credentials = _loggedInFrontendCredentialsProvider.CurrentUser;

            // Credentials for a different login are left untouched, so one account's data is not
            // copied into another user's credentials.
            if (credentials == null || credentials.Login != _tradingAccountInfoRepository.TradingAccountInfo.Login)
            {
                return;
            }

            UpdateCredentials(credentials);
        }

        private void UpdateCredentials(ITraderCredentials credentials)
        {
            var accountInfo = _tradingAccountInfoRepository.TradingAccountInfo;

            var environmentType = accountInfo.Type;
            var depositAssetName = _depositAssetNameEagerValueSource.Value;

            // Returns without updating or raising the event when all six compared values already
            // match, so repeated notifications with unchanged data stay silent.
            if (credentials.EnvironmentType == environmentType
                && credentials.Leverage == accountInfo.Leverage
                && credentials.DepositAssetDisplayName == depositAssetName
                && credentials.Balance == accountInfo.Balance
                && credentials.IsSwapFree == accountInfo.IsSwapFree
                && credentials.AccountType == accountInfo.TraderAccountType
            )
            {
                return;
            }

            credentials.Update(
                accountInfo.Leverage,
                depositAssetName,
                accountInfo.TraderAccountType,
                accountInfo.IsSwapFree,
                environmentType,
                accountInfo.Balance);

            // Raised only after the credentials were actually changed.
            LocalCredentialsUpdated.Raise();
        }

        public void Dispose()
        {
            // Checks the main thread, matching the ThreadKind.Main given to the base class.
            Core.Framework.Extension.Threading.Asserts.ThreadAssert.IsMain();
            _tradingAccountInfoRepository.IsReadyChanged -= OnTradingAccountInfoRepositoryIsReadyChanged;
            _tradingAccountInfoRepository.TradingAccountInfo.UpdatedEvent.RemoveListener(this);
            _depositAssetNameEagerValueSource.InvalidatedEvent.RemoveListener(_invalidatedEventListener);
            _systemReadyMonitor.Ready -= OnSystemReady;
        }
    }
}
