/*
 * Immutable event data that pairs the credentials used in a failed automatic authentication with
 * the reason it failed.
 */
using Common.Domain.Account;

namespace Common.Domain.Connection
{
    public class AutoAuthenticationFailedArgs
    {
        public ITraderCredentials TraderCredentials { get; }

        public ConnectionFailedResult ConnectionFailedResult { get; }

        public AutoAuthenticationFailedArgs(ITraderCredentials traderCredentials, ConnectionFailedResult connectionFailedResult)
        {
            TraderCredentials = traderCredentials;
            ConnectionFailedResult = connectionFailedResult;
        }
    }
}
