/*
 * Stores the account creation service, the auth token storage, the logger strategy and the
 * credentials translator that the rest of the partial class uses, and hands the ready status
 * providers to the base class.
 */
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.CId.Authentication;

namespace Common.Infrastructure.Connection.CreateAccount
{
    public abstract partial class CreateTraderAccountController
    {
        /// <summary>
        /// Ready while every given provider is ready; the subclasses pass their settings and
        /// services.
        /// </summary>
        protected CreateTraderAccountController(ICreateTraderAccountService createTraderAccountService,
                                                ICIdAuthTokenStorage cIdAuthTokenStorage,
                                                ICreateAccountLoggerStrategy loggerStrategy,
                                                IReadyStatusProvider[] readyStatusProviders,
                                                ICIdTraderAccountToTraderCredentialsTranslator credentialsTranslator)
            : base(readyStatusProviders)
        {
            // Apart from the base call, this constructor only assigns fields, so it starts no work
            // of its own.
            _createTraderAccountService = createTraderAccountService;
            _cIdAuthTokenStorage = cIdAuthTokenStorage;
            _loggerStrategy = loggerStrategy;
            _credentialsTranslator = credentialsTranslator;
        }
    }
}
