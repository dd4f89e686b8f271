using Common.Domain.Connection;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises.Strategies
{
    /// <summary>
    /// Builds results for authentication that completes through an auth event. The event's content
    /// is ignored: any non-null response produces a plain success, and an error is wrapped as a
    /// failed result.
    /// </summary>
    public class CIdAuthenticationByAuthEventPromiseStrategy : ICIdAuthenticationPromiseStrategy<CIdAuthenticationResult>
    {
        public CIdAuthenticationResult CreateSuccessfulResult(object authEvent)
        {
            return new CIdAuthenticationResult();
        }

        public CIdAuthenticationResult CreateFailedResult(Error error)
        {
            return new CIdAuthenticationResult(error);
        }
    }
}
