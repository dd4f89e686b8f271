/*
 * Exposes the login-capable linked accounts as trader credentials. It projects each account
 * through the translator into a selected collection. When the account repository reports an
 * updated account, that account's projected credentials are invalidated. Readiness follows the
 * linked-account repository, and each readiness change is logged. Dispose unsubscribes before
 * disposing the projection, so no invalidation reaches a disposed collection.
 */
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Account;
using Common.Domain.Repositories.Collections;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using System.Linq;

namespace Common.Infrastructure.Server.Connection.CId
{
    [Export(InstanceKind.Single, typeof(ICloudCredentialsRepository))]
    public class CloudCredentialsRepository : ReadyStatusWrapper, ICloudCredentialsRepository
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(typeof(CloudCredentialsRepository).Name);

        /// <summary>
        /// Keyed by source account. Each item is built by the translator passed to AsSelected.
        /// </summary>
        private readonly ISelectedRepositoryItemsCollection<ICIdTraderAccount, ITraderCredentials> _credentials;
        private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;

        public CloudCredentialsRepository(ILoginableLinkedAccountRepository loginableLinkedAccountRepository,
            ICIdTraderAccountToTraderCredentialsTranslator credentialsTranslator)
            : base(loginableLinkedAccountRepository)
        {
            _loginableLinkedAccountRepository = loginableLinkedAccountRepository;
            _credentials = _loginableLinkedAccountRepository.Accounts.AsSelected<ICIdTraderAccount, ITraderCredentials>(credentialsTranslator.Translate);
            _loginableLinkedAccountRepository.AccountUpdated += OnAccountUpdated;
        }

        public IRepositoryItems<ITraderCredentials> Credentials => _credentials;

        /// <summary>
        /// Linear search over the projected credentials. It returns the first whose Login equals
        /// id, or null when none match.
        /// </summary>
        public ITraderCredentials GetTraderCredentialsByAccountLogin(long id)
        {
            return _credentials.FirstOrDefault(c => c.Login == id);
        }

        protected override void OnBeforeIsReadyChangedRaised()
        {
            base.OnBeforeIsReadyChangedRaised();

            _logger.Info($"CloudCredentialsRepository Ready: {IsReady}");
        }

        /// <summary>
        /// Only the entry for this account is invalidated. The rest of the projection is left as it
        /// is.
        /// </summary>
        private void OnAccountUpdated(ICIdTraderAccount account)
        {
            _credentials.Invalidate(account);
        }

        public override void Dispose()
        {
            _loginableLinkedAccountRepository.AccountUpdated -= OnAccountUpdated;
            _credentials.Dispose();
            base.Dispose();
        }
    }
}
