/*
 * Outcomes of a failed connection, covering authentication, proxy, account, deposit currency and
 * internal errors; IAutoConnectStrategy.ConnectionFailed carries one.
 */
namespace Common.Domain.Connection
{
    public enum ConnectionFailedResult
    {
        AuthenticationFailed,
        ProxyAuthenticationFailed,
        ProxyConnectionFailed,
        ConnectionFailed,
        AccountDisabled,
        Unknown,
        AccountNotFound,
        DepositCurrencyInvalid,
        InternalError
    }
}
