/*
 * Carries the outcome of an authentication attempt as a promise result: on success it holds the
 * trader credentials, on failure a ConnectionFailedResult. The extension class translates
 * AuthenticationError values into the matching ConnectionFailedResult so failures can be reported
 * in one shared vocabulary.
 */
using Common.Domain.Account;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;

namespace Common.Domain.Connection
{
    public class AuthenticationActionResult : PromiseResult
    {
        /// <summary>
        /// Shared failure instances that callers can reuse instead of allocating a new result for
        /// these common reasons.
        /// </summary>
        public static readonly AuthenticationActionResult AuthenticationFailed = new AuthenticationActionResult(ConnectionFailedResult.AuthenticationFailed);
        public static readonly AuthenticationActionResult AccountNotFound = new AuthenticationActionResult(ConnectionFailedResult.AccountNotFound);
        public static readonly AuthenticationActionResult Unknown = new AuthenticationActionResult(ConnectionFailedResult.Unknown);
        public static readonly AuthenticationActionResult DepositCurrencyInvalid = new AuthenticationActionResult(ConnectionFailedResult.DepositCurrencyInvalid);

        /// <summary>
        /// Success path: ConnectionFailedResult is still filled with Unknown here, so callers must
        /// check Succeed before treating ConnectionFailedResult as meaningful.
        /// </summary>
        public AuthenticationActionResult(ITraderCredentials credentials)
            : this(true, credentials, ConnectionFailedResult.Unknown)
        {
        }

        /// <summary>
        /// Failure path: Credentials stays null, so only ConnectionFailedResult describes the
        /// outcome.
        /// </summary>
        public AuthenticationActionResult(ConnectionFailedResult authenticationResult)
            : this(false, null, authenticationResult)
        {
        }

        AuthenticationActionResult(bool succeed, ITraderCredentials credentials, ConnectionFailedResult authenticationResult)
            : base(succeed)
        {
            Credentials = credentials;
            ConnectionFailedResult = authenticationResult;
        }

        public ITraderCredentials Credentials { get; }

        public ConnectionFailedResult ConnectionFailedResult { get; }
    }

    public static class AuthenticationErrorExtentions
    {
        /// <summary>
        /// Most values map to the ConnectionFailedResult of the same name, but Disconnected becomes
        /// ConnectionFailed. Any value not listed, including an out-of-range cast integer, falls
        /// through to the ArgumentOutOfRangeException below.
        /// </summary>
        public static ConnectionFailedResult ToConnectionFailedResult(this AuthenticationError authenticationError)
        {
            switch (authenticationError)
            {
                case AuthenticationError.Failed:
                    return ConnectionFailedResult.AuthenticationFailed;
                case AuthenticationError.Disconnected:
                    return ConnectionFailedResult.ConnectionFailed;
                case AuthenticationError.AccountDisabled:
                    return ConnectionFailedResult.AccountDisabled;
                case AuthenticationError.Unknown:
                    return ConnectionFailedResult.Unknown;
                case AuthenticationError.ProxyConnectionFailed:
                    return ConnectionFailedResult.ProxyConnectionFailed;
                case AuthenticationError.ProxyAuthenticationFailed:
                    return ConnectionFailedResult.ProxyAuthenticationFailed;
                case AuthenticationError.AccountNotFound:
                    return ConnectionFailedResult.AccountNotFound;
            }

            throw new System.ArgumentOutOfRangeException(nameof(authenticationError), authenticationError, null);
        }
    }
}
