/*
 * Logs in to the trade account named by a link's acc query parameter at startup. HandleAsync
 * returns quietly when no valid login is found or it equals the last logged-in user's login.
 * Otherwise it waits for the cloud credentials repository, finds the matching stored credentials
 * and logs in to the server with password authentication. A missing account or a failed login
 * throws AccountNotFoundStartupException.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.Connection;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.Repositories.Account;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.Infrastructure.Http;
using Mobile.ViewModels.Services;

namespace Mobile.Infrastructure.DeepLinks
{
    [Export(InstanceKind.Single, typeof(IStartupDeeplinkAccountHandler))]
    public class StartupDeeplinkAccountHandler : IStartupDeeplinkAccountHandler
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("StartupDeeplinkAccountHandler");
        /// <summary>
        /// The dependencies are lazy, so the repository and connection manager are resolved only
        /// when a different account needs a login.
        /// </summary>
        private readonly Lazy<ICloudCredentialsRepository> _cloudCredentialsRepository;
        private readonly Lazy<IConnectionManager> _connectionManager;
        private readonly Lazy<ILastLoggedInUserInformationService> _lastLoggedInUserInformationService;

        public StartupDeeplinkAccountHandler(Lazy<IConnectionManager> connectionManager,
            Lazy<ICloudCredentialsRepository> cloudCredentialsRepository,
            Lazy<ILastLoggedInUserInformationService> lastLoggedInUserInformationService)
        {
            _connectionManager = connectionManager;
            _cloudCredentialsRepository = cloudCredentialsRepository;
            _lastLoggedInUserInformationService = lastLoggedInUserInformationService;
        }

        public async Task HandleAsync(string link, IPublicCancellationToken cancellationToken)
        {
            if (!TryParseLogin(link, out var accountLogin)) return;

            if (accountLogin == _lastLoggedInUserInformationService.Value.Login) return;

            await LoginAsync(accountLogin, cancellationToken);
        }

        private async Task LoginAsync(long accountLogin, IPublicCancellationToken cancellationToken)
        {
            // Awaited before Credentials is read, so the lookup runs only after the repository
            // reports ready.
            await _cloudCredentialsRepository.Value.ReadyAsync(cancellationToken);

            var login = _cloudCredentialsRepository.Value.Credentials.FirstOrDefault(c => c.Login == accountLogin);

            if (login == null)
                throw new AccountNotFoundStartupException($"Trade account {accountLogin} not found");

            _logger.Info("LoginAsync with PellaRo");

            // AsTaskWithoutException reports failure through the result rather than by throwing.
            // The Succeed check turns that failure into the startup exception, using the result's
            // text.
            var result = await _connectionManager.Value
                .LoginToServer(login, AuthenticationMethod.Password)
                .AsTaskWithoutException(cancellationToken);
            if (!result.Succeed) throw new AccountNotFoundStartupException($"{result}");
        }

        /// <summary>
        /// Any exception from building the Uri or parsing the value yields false. For example,
        /// "acc=12345" gives 12345 and true, and "acc=0" or "acc=-3" gives false. "acc=99999999999"
        /// overflows int, is caught, and also gives false.
        /// </summary>
        private static bool TryParseLogin(string link, out int accountLogin)
        {
            accountLogin = 0;
            try
            {
                var query = PclHttpUtility.ParseQueryString(new Uri(link));
                accountLogin = int.Parse(query["acc"]);
                return accountLogin > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
