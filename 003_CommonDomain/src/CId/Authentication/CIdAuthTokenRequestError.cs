/*
 * Reasons an auth token request can fail; Unknown is implicitly 0, so it is the default.
 */
namespace Common.Domain.CId.Authentication
{
    public enum CIdAuthTokenRequestError
    {
        Unknown,
        Timeout,
        AuthenticationFailure,
        TraderAccountNotFound,
        CServerIsNotReachable,
        NoInternetConnection,
        SslHandshakeFailed
    }
}
