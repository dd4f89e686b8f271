using Common.Domain.Account;

namespace Common.Domain.Connection
{
    /// <summary>
    /// Passed when a trading account has been authenticated on the server.
    /// </summary>
    public class AuthenticatedArgs
    {
        public AuthenticatedArgs(ITraderCredentials credentials)
        {
            Credentials = credentials;
        }

        public ITraderCredentials Credentials { get; }
    }
}
