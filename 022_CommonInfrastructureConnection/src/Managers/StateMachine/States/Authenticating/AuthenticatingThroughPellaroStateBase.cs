using Common.Domain.Account;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Repositories.Account;

namespace Common.Infrastructure.Connection.Managers.StateMachine.States.Authenticating
{
    /// <summary>
    /// Keeps the credentials and promise of an ongoing PELLARO login, so a repeated request for the
    /// same account joins it instead of starting a second one.
    /// </summary>
    public class AuthenticatingThroughPellaroStateBase : AuthenticatedToHubStateBase
    {
        protected readonly Promise<AuthenticationActionResult> Promise;
        protected readonly ITraderCredentials Credentials;

        public AuthenticatingThroughPellaroStateBase(string name, ICloudCredentialsRepository cloudCredentialsRepository, ITraderCredentials credentials, Promise<AuthenticationActionResult> promise)
            : base(name, cloudCredentialsRepository)
        {
            Credentials = credentials;
            Promise = promise;
        }

        public override IPromise<AuthenticationActionResult> LoginToServerWithPELLARO(ITraderCredentials credentials)
        {
            // A request for a different account falls back to the default handling, which may
            // reject it.
            if (!credentials.Matches(Credentials))
            {
                return base.LoginToServerWithPELLARO(credentials);
            }

            return Promise;
        }
    }
}
