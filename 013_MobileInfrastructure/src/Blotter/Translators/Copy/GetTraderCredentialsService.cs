/*
 * Looks up a trader's credentials by login. It waits for the all-brokers accounts repository to be
 * ready, takes the first linked account with a matching login, and translates that account into
 * ITraderCredentials. When no account matches, it returns null.
 */
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.Domain.Extensions;
using Common.Domain.Repositories.Account;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Extensions;

namespace Mobile.Infrastructure.Blotter.Translators.Copy
{
    [Export(InstanceKind.Single, typeof(IGetTraderCredentialsService) /*important to export service interface if you want to resolve implementation by this interface*/)]
    public class GetTraderCredentialsService : IGetTraderCredentialsService
    {
        /// <summary>
        /// This repository is the only source searched. It is read through AllLinkedAccounts after
        /// ReadyAsync completes.
        /// </summary>
        private readonly IAccountsFromAllBrokersRepository _copyAccountsRepository;
        private readonly ICIdTraderAccountToTraderCredentialsTranslator _credentialsTranslator;

        public GetTraderCredentialsService(ICIdTraderAccountToTraderCredentialsTranslator credentialsTranslator,
            IAccountsFromAllBrokersRepository copyAccountsRepository)
        {
            _credentialsTranslator = credentialsTranslator;
            _copyAccountsRepository = copyAccountsRepository;
        }

        public async Task<ITraderCredentials> GetAsync(long traderLogin, IPublicCancellationToken cancellationToken)
        {
            // Awaiting this first means AllLinkedAccounts is read only once the repository reports
            // ready.
            await _copyAccountsRepository.ReadyAsync(cancellationToken);
            var account = _copyAccountsRepository.AllLinkedAccounts
                .FirstOrNull(a => a.TraderLogin == traderLogin);

            // A null result is a normal outcome, not an error. The following translators read it
            // through ?. and hand it on as it is.
            return account != null
                ? _credentialsTranslator.Translate(account)
                : null;
        }
    }
}
