/*
 * Reasons an authentication attempt can fail, from a general failure and proxy problems to
 * disabled or missing accounts.
 */
namespace Common.Domain.Connection
{
    public enum AuthenticationError
    {
        Failed,
        Disconnected,
        AccountDisabled,
        Unknown,
        ProxyConnectionFailed,
        ProxyAuthenticationFailed,
        AccountNotFound
    }
}
